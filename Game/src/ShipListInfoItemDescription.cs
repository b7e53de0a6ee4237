/*
 * A plain data holder that pairs an icon prefab with text.
 */
using System;

using AOT.Views;
using AOT.Views.Util;

using RalroTix.Util;

using UnityEngine;

using Object = System.Object;

public class ShipListInfoItemDescription
{
    public Prefab icon;
    public string text;
}
