/*
 * Shared render defaults: a fully transparent black colour and a UvRect built from 0, 0, 1, 1.
 */
using UnityEngine;

namespace RalroTix.Render
{
    public static class Constants
    {
        public static Color alphaBlack = new Color(0f, 0f, 0f, 0f);
        public static UvRect DEFAULT_UVS = new UvRect(0f, 0f, 1f, 1f);
    }
}
