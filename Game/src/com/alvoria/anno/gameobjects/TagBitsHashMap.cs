/*
 * Shared lookup tables between tag names and bits. TagBits' constructor fills them and
 * getBitsFromCommaSeparatedStringList reads them.
 */
namespace com.alvoria.anno.gameobjects
{
    using System;
    using System.Runtime.CompilerServices;

    public class TagBitsHashMap : flash.Object
    {
        public static flash.Object mStringToBit = new flash.Object();
        public static flash.Object mBitToString = new flash.Object();
    }
}
