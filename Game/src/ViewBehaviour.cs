/*
 * Base for views that announce themselves. Awake sends the subclass's notification with this view,
 * and OnDestroy sends it with null, so subclasses overriding either must call the base method to
 * keep the pair.
 */
using com.alvoria.anno.gui.model;
using com.alvoria.anno.gui.view;
using RalroTix;

using UnityEngine;

public abstract class ViewBehaviour : PureMVCBehaviour
{
	public virtual void Awake()
	{
		sendNotification(prepareViewNotificationName, this);
	}

	public virtual void OnDestroy()
	{
		sendNotification(prepareViewNotificationName, null);
	}

	public LayerMask layer { get { return gameObject.layer; } }

	protected abstract string prepareViewNotificationName { get; }

	public static ZoneProxy zoneProxy
	{
		get
		{
			// as yields null when the retrieved object is not a ZoneProxy.
			return retrieveProxy("ZoneProxy") as ZoneProxy;
		}
	}

	protected static LocaManager locaManager
	{
		get
		{
			return LocaManager.getInstance();
		}
	}
}
