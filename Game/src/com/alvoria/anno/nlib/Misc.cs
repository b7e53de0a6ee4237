/*
 * Static helpers for parsing with a fallback to 0, alert boxes, timer reads, a timer-driven
 * triangle wave, random ranges and rounding to text. Calls to consoleOut and assert are compiled
 * out, arguments included, unless ENABLE_LOGGER or ENABLE_ASSERT is defined.
 */
using System.Diagnostics;
using flash.display;
using flash.events;
using flash.filters;
using flash.geom;
using flash.utils;
using flash.net;
using mx.controls;
using System;

namespace com.alvoria.anno.nlib
{
    public class Misc
    {
        public Misc()
        {

        }

        public static Int32 ParseInt(Object obj)
        {
            try
            {
                // A non-string argument fails the cast and yields 0. A caller whose argument is
                // typed string binds to the ParseInt(String) overload instead, which has no catch.
                return flash.Object.parseInt((string)obj);
            }
            catch (Exception)
            {
                return 0;
            }
        }

        public static Double ParseDouble(Object obj)
        {
            try
            {
                return flash.Object.parseFloat((string)obj);
            }
            catch (Exception)
            {
                return 0;
            }
        }

        public static Alert ShowErrorAlertRelativeFromCenter(Int32 _x, Int32 _y, String text = "", String title = "", UInt32 flags = 4, Object parent = null, flash.Function closeHandler = null, flash.Class iconClass = null, UInt32 defaultButtonFlag = 4, Object moduleFactory = null)
        {
            return Alert.show(text, title, flags, parent, closeHandler, iconClass, defaultButtonFlag, moduleFactory);
        }

        public static Single GetTimeSinceStartupFloat()
        {
            return flash.Object.getTimerFloat();
        }

        [Conditional("ENABLE_LOGGER")]
        public static void consoleOut(string _string)
        {
        }

        [Conditional("ENABLE_ASSERT")]
        public static void assert(bool _a, String _text_string)
        {
        }

        public static void MessageBox(String _text)
        {
            Alert.show(_text, string.Empty, 4, null, null, null, 4, null);
        }

        public static Int32 GetTimeSinceStartup()
        {
            Int32 result = 0;
            result = flash.Object.getTimer();
            return result;
        }

        public static Int32 GetFlashingValueUsingTimer(int _max)
        {
            int result = 0;
            // Triangle wave with period 2*_max: for _max 500, time 1300 gives 300 and time 1700
            // gives 1000 - 700 = 300; a _max of 0 divides by zero.
            result = flash.Object.@int((Misc.GetTimeSinceStartup() % (_max * 2)));

            if (result > _max)
            {
                result = _max * 2 - result;
            }

            return result;
        }

        public static Int32 GetRandomMinMaxInt(int min, int max)
        {
            double romm = max+1-min;
            // Truncation makes both ends reachable for min ≥ 0: min 2 and max 5 give a value in
            // [2, 6), which the cast turns into 2 to 5.
            return (int)(flash.Math.random() * romm + min);
        }

        public static Double GetRandomMinMax(double min, double max)
        {
            double romm = max + 1 - min;
            // The same +1 span puts this result in [min, max + 1).
            return (flash.Math.random() * romm + min);
        }

        public static Int32 ParseInt(String _string)
        {
            return flash.Object.parseInt(_string);
        }

        public static String numberToString(double _number, int _precision)
        {
            // _precision is a multiplier: 3.14159 with 100 gives 314 / 100 = 3.14.
            return flash.Number.toString(flash.Math.round(_number * _precision) / _precision);
        }
    }
}
