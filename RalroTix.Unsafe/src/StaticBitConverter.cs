/*
 * Converts primitive values to the bytes they hold in memory by writing through a pointer into one
 * of four static arrays of 1, 2, 4 or 8 bytes, then returning that same array. Byte order
 * therefore follows the machine, as reported by IsLittleEndian. A returned array is overwritten by
 * the next call of the same width, so callers must use or copy it first.
 */
using System;
namespace RalroTix
{
	public static unsafe class StaticBitConverter
	{
		public static readonly bool IsLittleEndian = BitConverter.IsLittleEndian;
		private static readonly byte[] BUFFER1 = new byte[1];
		/// <summary>
		/// Each width has one array shared by all overloads of that size, so GetBytes(char) and
		/// GetBytes(short) return the same object.
		/// </summary>
		private static readonly byte[] BUFFER2 = new byte[2];
		private static readonly byte[] BUFFER4 = new byte[4];
		private static readonly byte[] BUFFER8 = new byte[8];
		public static byte[] GetBytes(bool value)
		{
			BUFFER1[0] = (value ? (byte)1 : (byte)0);
			return BUFFER1;
		}
		public static byte[] GetBytes(char value)
		{
			fixed (byte* ptr = BUFFER2)
			{
				*(char*)ptr = value;
			}
			return BUFFER2;
		}
		public static byte[] GetBytes(short value)
		{
			fixed (byte* ptr = BUFFER2)
			{
				*(short*)ptr = value;
			}
			return BUFFER2;
		}
		public static byte[] GetBytes(ushort value)
		{
			fixed (byte* ptr = BUFFER2)
			{
				*(ushort*)ptr = value;
			}
			return BUFFER2;
		}
		public static byte[] GetBytes(int value)
		{
			fixed (byte* ptr = BUFFER4)
			{
				*(int*)ptr = value;
			}
			return BUFFER4;
		}
		public static byte[] GetBytes(uint value)
		{
			// The cast keeps the bit pattern, so uint 0xFFFFFFFF is stored as int -1, giving bytes
			// FF FF FF FF.
			fixed (byte* ptr = BUFFER4)
			{
				*(int*)ptr = (int)value;
			}
			return BUFFER4;
		}
		public static byte[] GetBytes(long value)
		{
			fixed (byte* ptr = BUFFER8)
			{
				*(long*)ptr = value;
			}
			return BUFFER8;
		}
		public static byte[] GetBytes(ulong value)
		{
			fixed (byte* ptr = BUFFER8)
			{
				*(long*)ptr = (long)value;
			}
			return BUFFER8;
		}
		public static byte[] GetBytes(float value)
		{
			// Copies the float's raw bits rather than converting its value, so 1.0f yields bits
			// 0x3F800000.
			fixed (byte* ptr = BUFFER4)
			{
				*(int*)ptr = *(int*)&value;
			}
			return BUFFER4;
		}
		public static byte[] GetBytes(double value)
		{
			fixed (byte* ptr = BUFFER8)
			{
				*(long*)ptr = *(long*)&value;
			}
			return BUFFER8;
		}
		public static long DoubleToInt64Bits(double value)
		{
			// Reads the double's 64 bits as a long without numeric conversion, so 1.0 becomes
			// 0x3FF0000000000000.
			return *(long*)&value;
		}
		public static double Int64BitsToDouble(long value)
		{
			// Does the reverse of DoubleToInt64Bits, so the two calls round-trip any bit pattern.
			return *(double*)&value;
		}
	}
}
