/*
 * Shows DragHandleView on SHOW only when the UI notification carries
 * BuildingHandle.DragHandleParams, handing them to the view before showing it; null or other data
 * leaves the view untouched. HIDE hides the view, and each ItemApplied notification is forwarded
 * to the view.
 */
using AOT.Gui;
using PureMVC.Interfaces;
using System;
using System.Collections.Generic;
namespace AOT.Mediators
{
	public class DragHandleMediator : UiMediator
	{
		public const string NAME = "DragHandleMediator";
		public DragHandleMediator() : base("DragHandleMediator", new List<string>
		{
			"ItemApplied"
		})
		{
		}
		private DragHandleView view
		{
			get
			{
				return (DragHandleView)this.viewComponent;
			}
		}
		public override void handleNotification(INotification n)
		{
			base.handleNotification(n);
			if (n.name == "ItemApplied")
			{
				this.onItemApplied();
			}
		}
		protected override void handleUiNotification(UiNotification n)
		{
			UiNotification.Type type = n.type;
			if (type != UiNotification.Type.SHOW)
			{
				if (type == UiNotification.Type.HIDE)
				{
					this.view.hide();
				}
			}
			else
			{
				BuildingHandle.DragHandleParams dragHandleParams = n.data as BuildingHandle.DragHandleParams;
				if (dragHandleParams != null)
				{
					this.view.setParams(dragHandleParams);
					this.view.show();
				}
			}
		}
		private void onItemApplied()
		{
			this.view.onItemApplied();
		}
	}
}
