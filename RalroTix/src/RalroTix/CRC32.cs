/*
 * Computes a 32-bit cyclic redundancy checksum over a byte range, using a 256-entry lookup table
 * that the static constructor fills once before any compute call. The three short overloads start
 * from 0 and forward to the four-argument overload. That overload XORs the seed in before the byte
 * loop and out again after it, and because the two XORs cancel, passing an earlier result back in
 * as crc32 continues one checksum across several chunks.
 */
namespace RalroTix {
    /// <summary>
    /// CRC 32bit algorithm implementation.
    /// Can be used for checksum verifications, but don't rely on it for
    /// security related applications.
    /// </summary>
    public static class CRC32 {
        //================================================================
        private const uint CRC_SEED = 0xFFFFFFFFu;
        private static readonly uint[] CRC_TABLE;

        //================================================================
        static CRC32() {
            CRC_TABLE = new uint[256];
            // Each entry is its own index shifted right eight times, with the constant XORed in
            // whenever the bit shifted out was set.
            for (int i = 0; i < 256; ++i) {
                uint entry = (uint)i;
                for (int j = 0; j < 8; ++j) {
                    if ((entry & 1) != 0) {
                        entry = (entry >> 1) ^ 0xedb88320;
                    }
                    else {
                        entry >>= 1;
                    }
                }
                CRC_TABLE[i] = entry;
            }
        }
        //================================================================
        public static uint compute(byte[] buffer) {
            return CRC32.compute(0, buffer, 0, buffer.Length);
        }
        //================================================================
        public static uint compute(byte[] buffer, int length) {
            return CRC32.compute(0, buffer, 0, length);
        }
        //================================================================
        public static uint compute(byte[] buffer, int offset, int length) {
            return CRC32.compute(0, buffer, offset, length);
        }
        //================================================================
        public static uint compute(uint crc32, byte[] buffer, int offset, int length) {
            crc32 = crc32 ^ CRC_SEED;

            // Runs exactly length times; with a length of 0 or less the loop is skipped, so
            // compute(0, buf, 0, 0) returns 0 because the two seed XORs cancel.
            while (--length >= 0) {
                // The low byte of the running value XORed with the data byte picks the table
                // entry; the mask keeps the index in 0..255.
                int tableIndex = (int)crc32 ^ buffer[offset];
                crc32 = CRC_TABLE[(tableIndex & 0xFF)] ^ (crc32 >> 8);
                offset++;
            }

            crc32 = crc32 ^ CRC_SEED;

            return crc32;
        }
    }
}
