using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace AutoStat
{
    /// <summary>
    /// Encrypts and decrypts short strings, such as the license and validation entries, with AES
    /// under a key and IV fixed in this class. The ciphertext is Base64 text, so it can be stored
    /// as a registry string value.
    /// </summary>
    /// <remarks>
    /// The key is built into the assembly, so this hides the stored text from casual reading only;
    /// it does not protect it from anyone who has the add-in.
    /// </remarks>
    public class SimpleAES
    {
        // 256-bit key and 128-bit IV. Changing either makes all stored values unreadable.
        private static readonly byte[] Key =
        {
            123, 217, 19, 11, 24, 26, 85, 45, 114, 184, 27, 162, 37, 112, 222, 209,
            241, 24, 175, 144, 173, 53, 196, 29, 24, 26, 17, 218, 131, 236, 53, 209
        };

        private static readonly byte[] Vector =
        {
            146, 64, 191, 111, 23, 3, 113, 119, 231, 121, 221, 112, 79, 32, 114, 156
        };

        /// <summary>
        /// Encrypts UTF-8 text and returns the ciphertext as Base64.
        /// </summary>
        /// <param name="text">The text to encrypt; null is treated as an empty string.</param>
        /// <returns>The Base64 ciphertext.</returns>
        public string Encrypt(string text)
        {
            byte[] plain = Encoding.UTF8.GetBytes(text ?? string.Empty);

            using (Aes aes = Aes.Create())
            using (ICryptoTransform encryptor = aes.CreateEncryptor(Key, Vector))
            using (MemoryStream output = new MemoryStream())
            {
                using (CryptoStream crypto = new CryptoStream(output, encryptor, CryptoStreamMode.Write))
                {
                    crypto.Write(plain, 0, plain.Length);
                    crypto.FlushFinalBlock();
                }

                return Convert.ToBase64String(output.ToArray());
            }
        }

        /// <summary>
        /// Decrypts Base64 ciphertext made by <see cref="Encrypt"/> and returns the UTF-8 text.
        /// </summary>
        /// <param name="cipher">The Base64 ciphertext.</param>
        /// <returns>The decrypted text.</returns>
        /// <exception cref="FormatException">The value is not valid Base64.</exception>
        /// <exception cref="CryptographicException">The value was not made with this key.</exception>
        public string Decrypt(string cipher)
        {
            byte[] encrypted = Convert.FromBase64String(cipher ?? string.Empty);

            using (Aes aes = Aes.Create())
            using (ICryptoTransform decryptor = aes.CreateDecryptor(Key, Vector))
            using (MemoryStream input = new MemoryStream(encrypted))
            using (CryptoStream crypto = new CryptoStream(input, decryptor, CryptoStreamMode.Read))
            using (StreamReader reader = new StreamReader(crypto, Encoding.UTF8))
            {
                return reader.ReadToEnd();
            }
        }
    }
}
