/*
 * Static RSA helpers that import the given key parameters into a new provider on each call and
 * encrypt or decrypt one block with PKCS#1 v1.5 padding.
 */
using System.Security.Cryptography;

namespace LogSystem.Security
{
    public class RSAHelper
    {
        public static byte[] Encrypt(byte[] dataToEncrypt, RSAParameters rsaKeyInfo)
        {
            using (RSACryptoServiceProvider RCSP = new RSACryptoServiceProvider())
            {
                RCSP.ImportParameters(rsaKeyInfo);

                return RCSP.Encrypt(dataToEncrypt, false);
            }
        }

        public static byte[] Decrypt(byte[] dataToDecrypt, RSAParameters rsaKeyInfo)
        {
            using (RSACryptoServiceProvider RCSP = new RSACryptoServiceProvider())
            {
                RCSP.ImportParameters(rsaKeyInfo);

                // Decrypting needs the private parts of rsaKeyInfo, which WCFListener passes as
                // its full exported key pair.
                return RCSP.Decrypt(dataToDecrypt, false);
            }
        }
    }
}
