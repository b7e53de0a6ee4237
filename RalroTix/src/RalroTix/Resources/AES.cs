using System;
using System.IO;
using System.Security.Cryptography;

namespace RalroTix.Resources
{
    /// <summary>
    /// The framework's encryption of the files and values it ships or stores: AES-256 in CBC mode
    /// with PKCS7 padding, under the framework's own key. An encrypted message is a random
    /// 16-byte IV followed by the cipher text, so the same input encrypts differently each time.
    /// </summary>
    public static class AES
    {
        private const int IV_LENGTH = 16;

        /// <summary>
        /// The framework's key (256 bits), made for this framework.
        /// </summary>
        private static readonly byte[] KEY = {
            0xC8, 0xB7, 0x49, 0xC7, 0x9F, 0x76, 0xB6, 0x3A, 0x4B, 0x54, 0xBD, 0x84, 0x8E, 0x6D, 0x44, 0xB8,
            0xC5, 0x23, 0x6C, 0xDE, 0xA2, 0x6A, 0x08, 0x47, 0xE2, 0x81, 0x37, 0x9C, 0xF8, 0xF7, 0xF2, 0x58
        };

        public static byte[] encryptBytes(byte[] plain)
        {
            using (Aes aes = create())
            {
                aes.GenerateIV();
                using (var output = new MemoryStream())
                {
                    output.Write(aes.IV, 0, IV_LENGTH);
                    using (ICryptoTransform encryptor = aes.CreateEncryptor())
                    using (var crypto = new CryptoStream(output, encryptor, CryptoStreamMode.Write))
                    {
                        crypto.Write(plain, 0, plain.Length);
                    }
                    return output.ToArray();
                }
            }
        }

        /// <summary>
        /// Throws a CryptographicException when the bytes were not encrypted with this key (the
        /// padding does not check out) and an ArgumentException when they are too short to hold
        /// the IV.
        /// </summary>
        public static byte[] decryptBytes(byte[] encrypted)
        {
            if (encrypted == null || encrypted.Length < IV_LENGTH)
            {
                throw new ArgumentException("Too short for an encrypted message", "encrypted");
            }
            using (Aes aes = create())
            {
                var iv = new byte[IV_LENGTH];
                Array.Copy(encrypted, iv, IV_LENGTH);
                aes.IV = iv;
                using (ICryptoTransform decryptor = aes.CreateDecryptor())
                {
                    return decryptor.TransformFinalBlock(encrypted, IV_LENGTH, encrypted.Length - IV_LENGTH);
                }
            }
        }

        private static Aes create()
        {
            Aes aes = Aes.Create();
            aes.Mode = CipherMode.CBC;
            aes.Padding = PaddingMode.PKCS7;
            aes.Key = KEY;
            return aes;
        }
    }
}
