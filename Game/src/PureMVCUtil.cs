/*
 * Static shortcut that fetches the ZoneProxy from the ApplicationFacade by its NAME and casts it.
 */
using PureMVC.Interfaces;
using com.alvoria.anno.gui.model;
using com.alvoria.anno.logistic;
using com.alvoria.anno.gui;

public static class PureMVCUtil
{
    public static ZoneProxy retrieveZoneProxy() { return (ZoneProxy)applicationFacade.retrieveProxy(ZoneProxy.NAME); }

    private static IFacade applicationFacade { get { return ApplicationFacade.instance; } }
}
