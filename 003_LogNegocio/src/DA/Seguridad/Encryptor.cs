/*
 * Strings are encrypted with AES under a key and IV derived on every call from the same passphrase
 * and salt. Equal input therefore always yields equal base64 output, and Decrypt reverses Encrypt.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace LogNegocio.DA.Seguridad
{
    /// <summary>
    /// Symmetric encryption (AES) of what the program stores: passwords and licence keys, kept as
    /// base64 text.
    /// </summary>
    public static class Encryptor
    {
        private static readonly byte[] Sal = Encoding.UTF8.GetBytes("LogNegocio.Seguridad");

        private static SymmetricAlgorithm Algoritmo()
        {
            Aes aes = Aes.Create();
            // PBKDF2 with 1000 iterations: the first 32 bytes become a 256-bit key and the next 16
            // the IV. Changing the order or the counts makes every stored value unreadable.
            Rfc2898DeriveBytes clave = new Rfc2898DeriveBytes("LiqTurnos", Sal, 1000);
            aes.Key = clave.GetBytes(32);
            aes.IV = clave.GetBytes(16);
            return aes;
        }

        public static string Encrypt(string texto)
        {
            using (SymmetricAlgorithm aes = Algoritmo())
            using (ICryptoTransform cifrador = aes.CreateEncryptor())
            {
                byte[] datos = Encoding.UTF8.GetBytes(texto);
                return Convert.ToBase64String(cifrador.TransformFinalBlock(datos, 0, datos.Length));
            }
        }

        public static string Decrypt(string texto)
        {
            using (SymmetricAlgorithm aes = Algoritmo())
            using (ICryptoTransform descifrador = aes.CreateDecryptor())
            {
                // Text that is not base64 throws FormatException, and bytes not produced by
                // Encrypt usually fail padding with CryptographicException.
                byte[] datos = Convert.FromBase64String(texto);
                return Encoding.UTF8.GetString(descifrador.TransformFinalBlock(datos, 0, datos.Length));
            }
        }
    }
}
