/*
 * Checks that a one-column UITableBuffered moves its child rows under its own child node and
 * stacks them downward with padding. PlayerLoop.step drives the table's Start and first
 * LateUpdate, and the test then checks each row's position and the table's bounds.
 */
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	[Collection("Engine")]
	public class NguiViewTests : EngineTest
	{
		public NguiViewTests()
		{
			PlayerLoop.frameTime = 0.1f;
		}

		[Fact]
		public void BufferedTableTakesItsChildrenMeasuresThemAndStacksThemDownWithPadding()
		{
			GameObject tableObject = new GameObject("table");
			UITableBuffered table = tableObject.AddComponent<UITableBuffered>();
			table.columns = 1;
			table.padding = new Vector2(0f, 5f);

			Transform[] rows = new Transform[3];
			for (int i = 0; i < rows.Length; i++)
			{
				GameObject row = new GameObject("row" + i);
				row.AddComponent<UISprite>();
				rows[i] = row.transform;
				rows[i].parent = tableObject.transform;
				rows[i].localScale = new Vector3(100f, 20f, 1f);
			}

			// Start lays the rows out before they are measured; the first LateUpdate measures them
			// (100x20 each) and lays them out again.
			PlayerLoop.step();

			// The table reparents its children, so each row's parent is now table.childNode rather
			// than the table object.
			Assert.Same(table.childNode, rows[0].parent);
			// Each row takes 20 in height plus 5 of padding above and below, so 30 in all. Row
			// centres fall at -15, -45 and -75, and x is 50, half the 100 width.
			Assert.Equal(new Vector3(50f, -15f, 0f), rows[0].localPosition);
			Assert.Equal(new Vector3(50f, -45f, 0f), rows[1].localPosition);
			Assert.Equal(new Vector3(50f, -75f, 0f), rows[2].localPosition);
			Assert.Equal(new Vector3(100f, 95f, 0f), table.tableBounds.size);
		}
	}
}
