/*
 * Turns strings into DES-CBC ciphertext as Base64 and back, and percent-escapes strings for URLs.
 * Both DES methods use the key's UTF-8 bytes as the IV as well, so a decrypt must use the same key
 * as its encrypt.
 */
using System;
using System.Text;
using System.Security.Cryptography;
using System.IO;
using UnityEngine;
namespace a
{
    /// <summary>
    /// 数据加解密工具
    /// </summary>
    public class EncryptUtil
    {

        public EncryptUtil() { }



        public static String DesEncrypt(String str, String sKey){
            try {
                // DES takes an 8-byte key, so sKey must encode to exactly 8 UTF-8 bytes; any other
                // length throws, and the catch then returns str unchanged.
                Byte[] key = System.Text.Encoding.UTF8.GetBytes(sKey);
                Byte[] iv = key;
                Byte[] dataByteArray = System.Text.Encoding.UTF8.GetBytes(str);
                DESCryptoServiceProvider des = new DESCryptoServiceProvider();
                des.Mode = CipherMode.CBC;
                MemoryStream ms = new MemoryStream();
                CryptoStream cs = new CryptoStream(ms, des.CreateEncryptor(key, iv), CryptoStreamMode.Write);
                cs.Write(dataByteArray, 0, dataByteArray.Length);
                // Writes the padded last block; with the default PKCS7 padding, a 5-byte input
                // becomes 8 bytes, which is 12 Base64 characters.
                cs.FlushFinalBlock();
                return Convert.ToBase64String(ms.ToArray());
            }
            catch {
                return str;
            }
        }

        public static String DesDecrypt(String pToDecrypt,String sKey)
        {
            Byte[] key = System.Text.Encoding.UTF8.GetBytes(sKey);
            Byte[] iv = key;
            // There is no catch here, so bad Base64 or a wrong key throws to the caller.
            Byte[] inputByteArray = Convert.FromBase64String(pToDecrypt);
            DESCryptoServiceProvider des = new DESCryptoServiceProvider();
            des.Mode= CipherMode.CBC;
            MemoryStream ms = new MemoryStream();
            CryptoStream cs = new CryptoStream(ms, des.CreateDecryptor(key,iv),CryptoStreamMode.Write);
            cs.Write(inputByteArray, 0, inputByteArray.Length);
            cs.FlushFinalBlock();
            return System.Text.Encoding.UTF8.GetString(ms.ToArray());
        }



        public static string UrlEncode(string str)
        {
           return  UnityEngine.Networking.UnityWebRequest.EscapeURL(str);
        }







    }
}
