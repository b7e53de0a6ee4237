/*
 * Holds one static double, REINITIALIZE_COMPONENT_CONTROLLER_TIME, shared across the process; it
 * starts at 0.
 */
namespace com.alvoria.anno.serverstate
{
    using com.alvoria.anno.component;
    using com.alvoria.anno.trade;
    using System;

    public class ConnectionTimingStatistic : flash.Object
    {
        public static double REINITIALIZE_COMPONENT_CONTROLLER_TIME;

    }
}
