using PureMVC.Interfaces;
using AOT.Gui.Data.model;
using com.alvoria.anno.gui.model;
using com.alvoria.anno.logistic;
using com.alvoria.anno.map.model.serialization;
using com.alvoria.anno.military;
using com.alvoria.anno.pirate;
using com.alvoria.anno.region;
using com.alvoria.anno.settlement;
using com.alvoria.anno.trading;
using com.alvoria.anno.underpop;
using com.alvoria.anno.gui;

public static class PureMVCUtil
{
    /// <summary>
    /// Casts without checking; an unregistered or different proxy under this name throws or yields
    /// null.
    /// </summary>
    public static ZoneProxy retrieveZoneProxy() { return (ZoneProxy)applicationFacade.retrieveProxy(ZoneProxy.NAME); }

    private static IFacade applicationFacade { get { return ApplicationFacade.instance; } }
}
