/*
 * Instance hashing and symmetric encryption helpers with no shared state. They provide an MD5 hex
 * digest over UTF-16 text, a Base64 SHA-256 digest, and encryption and decryption in which key and
 * IV both come from one key string. The cipher is Rijndael with its default 128-bit block, CBC
 * mode and PKCS7 padding.
 */
using System;
using System.Text;
using System.Security.Cryptography;
namespace Utility
{
    /// <summary>
    /// 加密类
    /// </summary>
    public class c_Security
    {

        public String EIPEncryptMd5(String msg)
        {
            // Null or empty input returns an empty string instead of a hash. Any failure is logged
            // through LoggerHelper.Error and also returns an empty string.
            if (string.IsNullOrEmpty(msg)) { return ""; }
            try
            {
                byte[] bytesToHash, hashedBytes;
                StringBuilder result = new StringBuilder(40);
                using (MD5 md5 = MD5.Create())  /***如需要生成md5  32位  字母要大写，可改这里[x2]****/
                {
                    // Encoding.Unicode hashes the UTF-16 bytes, so for the same text the digest
                    // differs from WebRequestOper.MD5Hash, which hashes UTF-8. The output is 32
                    // lowercase hex characters.
                    bytesToHash = Encoding.Unicode.GetBytes(msg);
                    hashedBytes = md5.ComputeHash(bytesToHash);
                    foreach (byte b in hashedBytes)
                        result.AppendFormat("{0:x2}", b);
                }
                return result.ToString();
            }
            catch (Exception ex)
            {
                LoggerHelper.Error("MD5加密错误(c_Security)", ex);
                return "";
            }
        }


        #region AES加密解密
        public string EncryptAes(string encryptStr, string key)
        {
            //明文字节数组
            byte[] plainTextBytes = Encoding.UTF8.GetBytes(encryptStr);
            //设置密钥及密钥向量
            byte[] bKey = new byte[32]; Array.Copy(Encoding.UTF8.GetBytes(key.PadRight(bKey.Length)), bKey, bKey.Length);
            // The key text is padded with spaces to 32 characters, and its first 32 UTF-8 bytes
            // become the 256-bit key. The IV is the first 16 bytes of the same padded text, so it
            // equals the key's first half. Key "abc" gives "abc" plus 29 spaces as the key and
            // "abc" plus 13 spaces as the IV. Longer keys are truncated.
            byte[] bVector = new byte[16]; Array.Copy(Encoding.UTF8.GetBytes(key.PadRight(bVector.Length)), bVector, bVector.Length);
            byte[] cryptograph;//加密后的密文
            using Rijndael Aes = Rijndael.Create();
            try
            {
                using (MemoryStream Memory = new MemoryStream())
                {
                    //把数据写入流中
                    using (CryptoStream Encryptor = new CryptoStream(Memory, Aes.CreateEncryptor(bKey, bVector), CryptoStreamMode.Write))
                    {
                        Encryptor.Write(plainTextBytes, 0, plainTextBytes.Length);
                        // FlushFinalBlock writes the last padded block. Reading the memory stream
                        // before this would leave that block out.
                        Encryptor.FlushFinalBlock();
                        //把加密后的数据写入流中
                        cryptograph = Memory.ToArray();
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
            //返回加密后的字符串
            return Convert.ToBase64String(cryptograph);
        }
        /// <summary>
        /// AES解密
        /// </summary>
        /// <param name="decryptStr">要解密的字符</param>
        /// <param name="key">密钥</param>
        /// <returns></returns>
        public string DecryptAes(string decryptStr, string key)
        {
            //密钥及密钥向量
            byte[] bKey = new byte[32]; Array.Copy(Encoding.UTF8.GetBytes(key.PadRight(bKey.Length)), bKey, bKey.Length);
            // Key and IV are derived exactly as in EncryptAes, so the same key string decrypts
            // what it encrypted.
            byte[] bVector = new byte[16]; Array.Copy(Encoding.UTF8.GetBytes(key.PadRight(bVector.Length)), bVector, bVector.Length);
            //密文
            byte[] cryptograph = Convert.FromBase64String(decryptStr);
            //明文
            byte[] original;
            using Rijndael Aes = Rijndael.Create();
            try
            {
                //创建内存流
                using (MemoryStream Memory = new MemoryStream(cryptograph))
                {
                    //把内存流对象包装成加密流对象
                    using (CryptoStream Decryptor = new CryptoStream(Memory, Aes.CreateDecryptor(bKey, bVector), CryptoStreamMode.Read))
                    {
                        //明文存储区
                        using (MemoryStream originalMemory = new MemoryStream())
                        {
                            byte[] Buffer = new byte[1024];
                            int readBytes = 0;
                            // Reads decrypted bytes in 1024-byte chunks until the crypto stream
                            // returns 0. A wrong key or altered ciphertext can fail here with a
                            // CryptographicException, which is rethrown.
                            while ((readBytes = Decryptor.Read(Buffer, 0, Buffer.Length)) > 0)
                            {
                                originalMemory.Write(Buffer, 0, readBytes);
                            }
                            original = originalMemory.ToArray();
                        }
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
            return Encoding.UTF8.GetString(original);
        }

        #endregion

        #region SHA 加密
        /// <summary>
        ///  SHA256 函数
        /// </summary>
        /// <param name="data">原始字符串</param>
        /// <returns>SHA256结果</returns>
        public string SHA256Encrypt(string data)
        {
            byte[] fbyte = Encoding.UTF8.GetBytes(data);
            string hashString = "";
            using (SHA256 hash = SHA256.Create())
            {
                // 计算哈希值
                byte[] hashValue = hash.ComputeHash(fbyte);
                // Returns the 32-byte hash as Base64 (44 characters), not as hex.
                hashString = Convert.ToBase64String(hashValue);

            }
            return hashString;
        }
        #endregion
    }
}
