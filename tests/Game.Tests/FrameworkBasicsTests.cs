/*
 * Checks three framework helpers: CRC32 computed in one call or in pieces, StaticBitConverter's
 * shared output buffers, and a DownloadProgression that lets go of the event it was made on once
 * disposed.
 */
using System;
using System.Runtime.CompilerServices;
using System.Text;
using RalroTix;
using RalroTix.Resources;
using Xunit;
using Assert = Xunit.Assert;

namespace Game.Tests
{
	public class FrameworkBasicsTests
	{
		[Fact]
		public void Crc32GivesTheStandardChecksumAndContinuesAcrossCalls()
		{
			byte[] data = Encoding.ASCII.GetBytes("123456789");
			Assert.Equal(0xCBF43926u, CRC32.compute(data));
			// The checksum of the first four bytes becomes the seed for the last five, so the two
			// calls together must match the one call over all nine.
			uint first = CRC32.compute(data, 0, 4);
			Assert.Equal(0xCBF43926u, CRC32.compute(first, data, 4, 5));
		}

		[Fact]
		public void StaticBitConverterSharesOneBufferPerWidth()
		{
			byte[] a = StaticBitConverter.GetBytes(0x01020304);
			Assert.Equal(BitConverter.GetBytes(0x01020304), a);
			byte[] b = StaticBitConverter.GetBytes(7u);
			// int and uint are both four bytes wide, so the second call refills and returns the
			// same array.
			Assert.Same(a, b);
			Assert.Equal(BitConverter.GetBytes(7u), a);
			Assert.Equal(1.5, StaticBitConverter.Int64BitsToDouble(StaticBitConverter.DoubleToInt64Bits(1.5)));
		}

		/// <summary>
		/// The loading screen's progressions: one disposed on hide no longer hangs on the event it
		/// was made on, which the screen's next show uses again.
		/// </summary>
		[Fact]
		public void ADisposedDownloadProgressionLeavesItsEvent()
		{
			Event<string, float> progress = null;
			WeakReference progression = disposedProgressionOn(ref progress);
			GC.Collect();
			GC.WaitForPendingFinalizers();
			Assert.False(progression.IsAlive);
			GC.KeepAlive(progress);
		}

		/// <summary>
		/// NoInlining keeps the progression's strong reference inside this frame, so once it
		/// returns only the weak reference and the event remain to hold it.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static WeakReference disposedProgressionOn(ref Event<string, float> progress)
		{
			var progression = new DownloadProgression(ref progress, () => 1);
			progression.Dispose();
			return new WeakReference(progression);
		}
	}
}
