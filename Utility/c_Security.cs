/*
 * Hashing and encryption helpers over UTF-8 strings: a shortened MD5, AES in ECB mode with PKCS7
 * padding that returns Base64, its inverse, and uppercase SHA-256 hex. EncryptAes and DecryptAes
 * are inverses only when called with the same key.
 */
using System;
using System.Linq;
using System.Text;

namespace Utility
{
    public  class c_Security
    {
        /// <summary>
        /// MD5加密算法
        /// </summary>
        /// <param name="msg"></param>
        /// <returns></returns>
        public string EIPEncryptMd5(string msg)
        {
            StringBuilder outstr = new StringBuilder();
            using (System.Security.Cryptography.MD5 md5 = System.Security.Cryptography.MD5.Create())
            {
                byte[] bytes = Encoding.UTF8.GetBytes(msg);
                byte[] hashBytes = md5.ComputeHash(bytes);

                foreach (byte b in hashBytes)
                {
                    outstr.Append(b.ToString("x2"));
                }
            }

            // MD5 always gives 32 hex digits, so this branch is always taken. It returns the 16
            // characters at positions 8 to 23, the middle half of the digest.
            if (outstr.ToString().Trim().Length > 16)
            {
                return outstr.ToString().ToLower().Trim().Substring(8, 16);
            }
            else
            {
                return outstr.ToString().ToLower().Trim();
            }
        }

        /// <summary>
        /// AES加密算法
        /// </summary>
        /// <param name="encryptStr"></param>
        /// <param name="key"></param>
        /// <returns></returns>
        public string EncryptAes(string encryptStr, string key)
        {
            // The key's UTF-8 bytes are used directly, so the key must be 16, 24 or 32 bytes long.
            // Any other length makes the Key assignment throw.
            byte[] keyArray = Encoding.UTF8.GetBytes(key);
            byte[] toEncryptArray = Encoding.UTF8.GetBytes(encryptStr);
            using System.Security.Cryptography.Aes aes = System.Security.Cryptography.Aes.Create();
            aes.Key = keyArray;
            // ECB takes no IV, so the output depends only on the key and the input, and DecryptAes
            // needs nothing else.
            aes.Mode = System.Security.Cryptography.CipherMode.ECB; 
            aes.Padding = System.Security.Cryptography.PaddingMode.PKCS7;
            using var cTransform = aes.CreateEncryptor();  //进行加密操作

            // PKCS7 pads to the next 16-byte block before Base64 encoding, so 5 input bytes become
            // 16 bytes of ciphertext and 16 input bytes become 32.
            var result = cTransform.TransformFinalBlock(toEncryptArray, 0, toEncryptArray.Length);
            return  Convert.ToBase64String(result, 0,result.Length);
        }

        /// <summary>
        /// AES算法解密
        /// </summary>
        /// <param name="decryptStr">要解密的密文</param>
        /// <param name="key">密钥</param>
        /// <returns></returns>
        public string DecryptAes(string decryptStr, string key)
        {
            byte[] keyArray = Encoding.UTF8.GetBytes(key);
            // Throws FormatException when the input is not valid Base64. A wrong key typically
            // surfaces as a padding error from TransformFinalBlock.
            byte[] toEncryptArray = Convert.FromBase64String(decryptStr); //原始文件 
            using System.Security.Cryptography.Aes aes = System.Security.Cryptography.Aes.Create();
            aes.Key = keyArray;
            aes.Mode = System.Security.Cryptography.CipherMode.ECB; 
            aes.Padding = System.Security.Cryptography.PaddingMode.PKCS7;
            using var cTransform = aes.CreateDecryptor(); //进行解密操作
            var cipher = cTransform.TransformFinalBlock(toEncryptArray, 0, toEncryptArray.Length);

            return Encoding.UTF8.GetString(cipher);

        }


        /// <summary>
        /// SHA256加密算法
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public string SHA256Encrypt(string data)
        {
            byte[] dataBytes = Encoding.UTF8.GetBytes(data);
            byte[] hashBytes = System.Security.Cryptography.SHA256.Create().ComputeHash(dataBytes);

            StringBuilder stringBuilder = new StringBuilder();
            for (int i = 0; i < hashBytes.Length; i++)
            {
                // The uppercase "X2" format gives 64 hex digits, unlike the lowercase output of
                // EIPEncryptMd5.
                stringBuilder.Append(hashBytes[i].ToString("X2"));
            }

            return stringBuilder.ToString();
        }


    }
}
