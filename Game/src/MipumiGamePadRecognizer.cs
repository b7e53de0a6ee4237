/*
 * Turns gamepad input into the tap, drag and pinch gestures that the general input reader
 * receives. Each OnGUI pass moves a cursor with the left stick and takes the drag delta from that
 * move. It then feeds button state to the three gesture handlers and draws the cursor texture. The
 * pressed flags kept in the Joystick turn continuous button reads into press and release edges.
 * The cursor is stored in GUI coordinates (y down) and flipped to y up before being passed on.
 */
using UnityEngine;
using System;

public class MipumiGamePadRecognizer : MonoBehaviour
{
	/// <summary>
	/// Fraction of the screen moved per unit of stick per call: at full deflection on a 1920-wide
	/// screen the cursor moves 0.15 * 1920 = 288 pixels.
	/// </summary>
	public float cursorSpeed = 0.15f;
	public Texture cursorTexture;
	
	public int cursorWidth = 10;
	public int cursorHeight = 10;
	
	private Vector2 mCursorPosition;
	
	/// <summary>
	/// Only axis 0 and buttons 0, 1, 4 and 5 are read in this class.
	/// </summary>
	private readonly Joystick mJoystick;
	
	public MipumiGamePadRecognizer()
	{
		mJoystick = new Joystick(new Joystick.Axis[4], new Joystick.Button[14]);
        
        mJoystick.axis[0] = new Joystick.Axis("Joystick Left Stick X", "Joystick Left Stick Y");
        mJoystick.axis[1] = new Joystick.Axis("Joystick Right Stick X", "Joystick Right Stick Y");
        mJoystick.axis[2] = new Joystick.Axis("L2", "R2");
        mJoystick.axis[3] = new Joystick.Axis("DPadX", "DPadY");
        
        mJoystick.button[0] = new Joystick.Button("Joystick Button 0", false);
		mJoystick.button[1] = new Joystick.Button("Joystick Button 1", false);
		mJoystick.button[2] = new Joystick.Button("Joystick Button 2", false);
		mJoystick.button[3] = new Joystick.Button("Joystick Button 3", false);
		mJoystick.button[4] = new Joystick.Button("Joystick Button 4", false);
		mJoystick.button[5] = new Joystick.Button("Joystick Button 5", false);
		mJoystick.button[6] = new Joystick.Button("Joystick Button 6", false);
		mJoystick.button[7] = new Joystick.Button("Joystick Button 7", false);
		mJoystick.button[8] = new Joystick.Button("Joystick Button 8", false);
		mJoystick.button[9] = new Joystick.Button("Joystick Button 9", false);
		mJoystick.button[10] = new Joystick.Button("Joystick Button 10", false);
		mJoystick.button[11] = new Joystick.Button("Joystick Button 11", false);
		mJoystick.button[12] = new Joystick.Button("Joystick Button 12", false);
		mJoystick.button[13] = new Joystick.Button("Joystick Button 13", false);
	}
	
	void Update ()
	{
	}
	
	void OnGUI ()
	{
		Vector2 dragDelta;
		Vector2 cursorPosition = setCursor(out dragDelta);
		
		handleTapGesture(cursorPosition);
		handleDragGesture(cursorPosition, dragDelta);
		handlePinchMoveGesture();
		
		GUI.DrawTexture(new Rect(mCursorPosition.x, mCursorPosition.y, cursorWidth, cursorHeight), cursorTexture, ScaleMode.ScaleToFit);
	}
	
	/// <summary>
	/// Button 0 fires tap down once on press and tap up once on release; holding it sends nothing
	/// more.
	/// </summary>
	private void handleTapGesture(Vector2 trans)
	{
		if (Input.GetButton(mJoystick.button[0].name) && !mJoystick.button[0].isPressed)
		{
			mJoystick.button[0].isPressed = true;
			AotGlobals.generalInputReader.onGestureTapDown(trans);
		}
        else if (!Input.GetButton(mJoystick.button[0].name) && mJoystick.button[0].isPressed)
		{
			mJoystick.button[0].isPressed = false;
			AotGlobals.generalInputReader.onGestureTapUp(trans);
			
			UICamera.selectedObject = null;
		}
	}
	
	/// <summary>
	/// On press, a tap down is sent and immediately failed before the drag begins, so the press
	/// becomes a drag and not a tap. Drag moves are sent every call while held, and the drag ends
	/// on release with that call's delta.
	/// </summary>
	private void handleDragGesture(Vector2 trans, Vector2 delta)
	{
		if (Input.GetButton(mJoystick.button[1].name))
        {
			if (!mJoystick.button[1].isPressed)
			{
				mJoystick.button[1].isPressed = true;
			
				AotGlobals.generalInputReader.onGestureTapDown(trans);
				AotGlobals.generalInputReader.onGestureTapFailed();
				AotGlobals.generalInputReader.onGestureDragBegin(trans);
			}
			AotGlobals.generalInputReader.onGestureDragMove(delta, trans);
        }
        else if(!Input.GetButton(mJoystick.button[1].name) && mJoystick.button[1].isPressed)
		{
			mJoystick.button[1].isPressed = false;

			AotGlobals.generalInputReader.onGestureDragEnd(delta, trans);
			UICamera.selectedObject = null;
		}
	}
	
	/// <summary>
	/// Each call, button 4 scales by 0.99 and button 5 by 1.01 about the screen centre; holding
	/// both applies both, giving 0.9999.
	/// </summary>
	private void handlePinchMoveGesture()
	{
		Vector2 middleOfScreen = new Vector2(Screen.width / 2f, Screen.height / 2f);
		
		if (Input.GetButton(mJoystick.button[4].name))
		{
			AotGlobals.generalInputReader.onGesturePinchMove(0.99f, middleOfScreen);
		}
        
		if (Input.GetButton(mJoystick.button[5].name))
		{
			AotGlobals.generalInputReader.onGesturePinchMove(1.01f, middleOfScreen);
		}
	}
	
	/// <summary>
	/// Y is flipped on both positions: at height 1080, GUI y 100 becomes 980. The delta is new
	/// minus old in that flipped space.
	/// </summary>
	private Vector2 setCursor(out Vector2 dragDelta)
	{
		Vector2 oldPosition = mCursorPosition;
		oldPosition.y = Math.Abs(oldPosition.y - Screen.height);
		
		setPosition();
		
		Vector2 newPosition = mCursorPosition;
		newPosition.y = Math.Abs(newPosition.y - Screen.height);
		
		dragDelta = newPosition - oldPosition;
		
		return newPosition;
	}
	
	private void setPosition ()
	{
		setX(Input.GetAxis(mJoystick.axis[0].x));
		setY(Input.GetAxis(mJoystick.axis[0].y));
	}
	
	/// <summary>
	/// Adds the scaled axis value and clamps the result to 0..Screen.width; setY does the same with
	/// the height.
	/// </summary>
	private void setX (float posX)
	{
		mCursorPosition.x += posX * cursorSpeed * Screen.width;
		if (mCursorPosition.x > Screen.width)
		{
			mCursorPosition.x = Screen.width;
		}
		else if (mCursorPosition.x < 0)
		{
			mCursorPosition.x = 0;
		}
	}
	
	private void setY (float posY)
	{
		mCursorPosition.y += posY * cursorSpeed * Screen.height;
		if (mCursorPosition.y > Screen.height)
		{
			mCursorPosition.y = Screen.height;
		}
		else if (mCursorPosition.y < 0)
		{
			mCursorPosition.y = 0;
		}
	}
}

/// <summary>
/// Holds input axis and button names by slot; each Button also keeps the pressed state last seen by
/// the recognizer.
/// </summary>
public class Joystick
{
	public Joystick.Button[] button;
	public Joystick.Axis[] axis;
	
	public Joystick(Joystick.Axis[] axis, Joystick.Button[] button)
	{
		this.axis = axis;
		this.button = button;
	}
    
    public class Axis
    {
        public string x;
        public string y;
            
        public Axis(string x, string y)
        {
            this.x = x;
            this.y = y;
        }
    }
    
	public class Button
	{
		public string name;
		public bool isPressed;
		
		public Button(string name, bool isPressed)
		{
			this.name = name;
			this.isPressed = isPressed;
		}
	}
}
