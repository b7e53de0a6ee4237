/*
 * Base MonoBehaviour that gives Unity components access to the shared ApplicationFacade. Sending
 * notifications by string or enum name, registering mediators and looking up proxies or mediators
 * all delegate to ApplicationFacade.instance.
 */
using System;
using AOT.Mediators;
using com.alvoria.anno.gui.model;
using com.alvoria.anno.gui;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using UnityEngine;

/// <summary>
/// Base class for PureMVC controllers and components.
/// </summary>
public class PureMVCBehaviour : MonoBehaviour
{
    #region Public

    public void sendNotification(string notificationName)
    {
        facade.sendNotification(notificationName);
    }

    public void sendNotification(string notificationName, object body)
    {
        facade.sendNotification(notificationName, body);
    }

    public void sendNotification(string notificationName, object body, string type)
    {
        facade.sendNotification(notificationName, body, type);
    }

    /// <summary>
    /// The enum overloads send the member name from ToString, so each enum member must match the
    /// string name its listeners react to.
    /// </summary>
    public void sendNotification(Enum notificationName)
    {
        facade.sendNotification(notificationName.ToString());
    }

    public void sendNotification(Enum notificationName, object body)
    {
        facade.sendNotification(notificationName.ToString(), body);
    }

    public void sendNotification(Enum notificationName, object body, string type)
    {
        facade.sendNotification(notificationName.ToString(), body, type);
    }
    #endregion

    protected void registerMediator(IMediator mediator)
    {
        facade.registerMediator(mediator);
    }

    /// <summary>
    /// Read on every access rather than cached, so it always returns the current
    /// ApplicationFacade.instance.
    /// </summary>
    protected static IFacade facade { get { return ApplicationFacade.instance; } }

    protected static IProxy retrieveProxy(string proxyName)
    {
        return facade.retrieveProxy(proxyName);
    }

    protected static IMediator retrieveMediator(string mediatorName)
    {
        return facade.retrieveMediator(mediatorName);
    }
}
