/*
 * Measures and places child elements in a vertical or horizontal layout. preferredHeight reports
 * the height a parent should give the container. layout splits the given rect among the children
 * and calls each child's own layout. onDraw draws the children in the order addChild added them.
 */
using System.Collections.Generic;

using UnityEngine;

namespace Assets.Plugins.RalroTix.SimpleGui
{
	/// <summary>
	/// Places its children under each other or side by side, with padding between them. Side by
	/// side, children without a width share what the others leave.
	/// </summary>
	public class SimpleContainer : SimpleElement
	{
		public enum Layout { VERTICAL, HORIZONTAL }

		public Layout currentLayout = Layout.VERTICAL;
		public int padding;

		protected readonly List<SimpleElement> mChildren = new List<SimpleElement>();

		public void addChild(SimpleElement child)
		{
			mChildren.Add(child);
		}

		public override float preferredHeight
		{
			get
			{
				// A positive explicit height wins; zero or less means the height is computed from
				// the children.
				if (height > 0)
				{
					return height;
				}
				float result = 0;
				foreach (var child in mChildren)
				{
					result = currentLayout == Layout.VERTICAL ? result + child.preferredHeight : Mathf.Max(result, child.preferredHeight);
				}
				// Padding only goes between children: three children of 20 with padding 5 give 60
				// + 2 × 5 = 70, and an empty container gives 0.
				if (currentLayout == Layout.VERTICAL && mChildren.Count > 1)
				{
					result += padding * (mChildren.Count - 1);
				}
				return result;
			}
		}

		public override void layout(Rect rect)
		{
			base.layout(rect);
			if (currentLayout == Layout.VERTICAL)
			{
				float y = rect.y;
				foreach (var child in mChildren)
				{
					float childHeight = child.preferredHeight;
					// A fixed width is capped at the container's width; a child without one spans
					// the whole row.
					float childWidth = child.width > 0 ? Mathf.Min(child.width, rect.width) : rect.width;
					child.layout(new Rect(rect.x, y, childWidth, childHeight));
					// Children stack at their preferred heights and are not cut to rect.height, so
					// they can run past its bottom.
					y += childHeight + padding;
				}
				return;
			}

			float fixedWidth = 0;
			int freeChildren = 0;
			foreach (var child in mChildren)
			{
				if (child.width > 0)
				{
					fixedWidth += child.width;
				}
				else
				{
					++freeChildren;
				}
			}
			float spacing = padding * Mathf.Max(0, mChildren.Count - 1);
			// Example: width 300, padding 10 and child widths 100, 0 and 0 give fixed 100, spacing
			// 20 and (300 − 100 − 20) / 2 = 90 per free child, placed at x 0, 110 and 210. When
			// fixed widths and spacing exceed the rect, free children get 0.
			float freeWidth = freeChildren > 0 ? Mathf.Max(0, rect.width - fixedWidth - spacing) / freeChildren : 0;
			float x = rect.x;
			foreach (var child in mChildren)
			{
				float childWidth = child.width > 0 ? child.width : freeWidth;
				// Each child gets the full row height, not its preferred height.
				child.layout(new Rect(x, rect.y, childWidth, rect.height));
				x += childWidth + padding;
			}
		}

		protected override void onDraw()
		{
			foreach (var child in mChildren)
			{
				child.draw();
			}
		}
	}
}
