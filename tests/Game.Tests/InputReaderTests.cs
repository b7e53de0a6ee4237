/*
 * Feeds a one-finger drag to GeneralInputReader through its drag recognizer and records the
 * interface messages two box colliders get. The camera and boxes are placed so that the finger
 * starts over one box and ends over the other; the expected moves, drop and release follow from
 * that layout.
 */
using System.Collections.Generic;
using FGComponent;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	[Collection("Engine")]
	public class InputReaderTests : EngineTest
	{
		/// <summary>
		/// Writes down the interface messages its object gets.
		/// </summary>
		private class MessageLog : MonoBehaviour
		{
			/// <summary>
			/// Messages in the order they arrive.
			/// </summary>
			public List<string> messages = new List<string>();

			void OnPress(bool isDown) { messages.Add("OnPress " + isDown); }

			void OnDrag(Vector2 delta) { messages.Add("OnDrag " + delta.x + "," + delta.y); }

			void OnDrop(GameObject dropped) { messages.Add("OnDrop " + dropped.name); }

			void onHasBeenDropped(GameObject target) { messages.Add("onHasBeenDropped " + target.name); }
		}

		private static MessageLog boxAt(string name, float x)
		{
			GameObject go = new GameObject(name);
			go.transform.position = new Vector3(x, 0f, 0f);
			// A 50x50 box centred on x, so "item" spans 975 to 1025 and "slot" 1075 to 1125.
			go.AddComponent<BoxCollider>().size = new Vector3(50f, 50f, 1f);
			return go.AddComponent<MessageLog>();
		}

		[Fact]
		public void OneFingerDragOnAnInterfaceObjectDragsItWithTheMoveDeltasAndDropsItOnTheObjectUnderTheFinger()
		{
			// 1024x768 screen, one world unit per pixel; the camera looks down +z from x=1000, so the
			// screen centre (512, 384) lies over x=1000 and (612, 384) over x=1100.
			GameObject cameraObject = new GameObject("ui camera");
			cameraObject.transform.position = new Vector3(1000f, 0f, -10f);
			Camera camera = cameraObject.AddComponent<Camera>();
			camera.orthographic = true;
			camera.orthographicSize = 384f;

			MessageLog item = boxAt("item", 1000f);
			MessageLog slot = boxAt("slot", 1100f);

			GameObject readerObject = new GameObject("input");
			GeneralInputReader reader = readerObject.AddComponent<GeneralInputReader>();
			reader.uiCamera = camera;
			reader.tapRecognizer = readerObject.AddComponent<TapWithFingerDownGestureRecognizer>();
			reader.longPressRecognizer = readerObject.AddComponent<MeltalorLongPressGestureRecognizer>();
			reader.pinchRecognizer = readerObject.AddComponent<PinchGestureRecognizer>();
			MeltalorDragGestureRecognizer drag = readerObject.AddComponent<MeltalorDragGestureRecognizer>();
			reader.dragRecognizers = new[] { drag };
			PlayerLoop.step();

			drag.feedDragBegin(new Vector2(512f, 384f));
			drag.feedDragMove(new Vector2(542f, 384f));
			drag.feedDragMove(new Vector2(612f, 374f));
			Assert.Equal(new Vector2(612f, 374f), UICamera.currentTouch.pos);
			drag.feedDragEnd();

			// Move deltas are 542-512 = 30, 0 and then 612-542 = 70, 374-384 = -10; the finger
			// ends over x 1100, inside "slot", so the item hears it was dropped there and the
			// release then sends OnPress False.
			Assert.Equal(new[] { "OnDrag 30,0", "OnDrag 70,-10", "onHasBeenDropped slot", "OnPress False" }, item.messages);
			Assert.Equal(new[] { "OnDrop item" }, slot.messages);
			Assert.Null(UICamera.currentTouch);
		}
	}
}
