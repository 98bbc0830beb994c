/*
 * Static helpers that hash text to uppercase hex with MD5, SHA1, SHA256 or SHA512, XOR text
 * against a repeating key, Base64- and URL-encode strings, run Rijndael encryption and decryption,
 * and join dictionary values in key order. Strings are turned into bytes as UTF-8 before any
 * transform, and decrypted bytes are read back as UTF-8. The Rijndael methods pick RijndaelManaged
 * or BouncyCastle's RijndaelEngine from the block size and cipher mode. The class has no fields,
 * so calls share no state.
 */
using System;

using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Engines;
using Org.BouncyCastle.Crypto.Paddings;
using Org.BouncyCastle.Crypto.Parameters;

public class EncryptUtil
{
    /// MD5加密,返回32位Hash散列值
    public static string MD5Encrypt(string strIN)
    {
        byte[] Result;
        MD5 md5 = new MD5CryptoServiceProvider();
        Result = md5.ComputeHash(GetKeyByteArray(strIN));
        // Clear releases the hash object once its digest is taken; a new hasher is made for every
        // call.
        md5.Clear();
        return GetStringValue(Result);
    }

    /// MD5加密,返回32位Hash散列值
    public static string MD5Encrypt(byte[] byteIN)
    {
        byte[] Result;
        MD5 md5 = new MD5CryptoServiceProvider();
        Result = md5.ComputeHash(byteIN);
        md5.Clear();
        return GetStringValue(Result);
    }

    /// SHA1加密
    public static string SHA1Encrypt(string strIN)
    {
        byte[] Result;
        SHA1 sha = new SHA1CryptoServiceProvider();
        Result = sha.ComputeHash(GetKeyByteArray(strIN));
        sha.Clear();
        return GetStringValue(Result);
    }

    /// Sha256 加密
    public static string SHA256Encrypt(string strIN)
    {
        byte[] Result;
        SHA256 sha = new SHA256Managed();
        Result = sha.ComputeHash(GetKeyByteArray(strIN));
        sha.Clear();
        return GetStringValue(Result);
    }

    /// Sha512 加密
    public static string SHA512Encrypt(string strIN)
    {
        byte[] Result;
        SHA512 sha = new SHA512Managed();
        Result = sha.ComputeHash(GetKeyByteArray(strIN));
        sha.Clear();
        return GetStringValue(Result);
    }

    /// 把byte[]转换成字符串值。
    private static string GetStringValue(byte[] Byte)
    {
        // BitConverter.ToString writes each byte as two uppercase hex digits joined by hyphens,
        // e.g. {0x0A, 0x1B} gives "0A-1B"; removing the hyphens leaves "0A1B", so SHA1 yields 40
        // characters, SHA256 64 and SHA512 128.
        string temp = BitConverter.ToString(Byte);
        return temp.Replace("-", "");
    }

    /// 把字符串转换成byte[]
    private static byte[] GetKeyByteArray(string strKey)
    {
        return Encoding.UTF8.GetBytes(strKey);
    }

    public static byte[] SimpleXor(string code, string key)
    {
        // Null or empty input gives null rather than an empty array; an empty key would also make
        // the modulo below divide by zero.
        if (string.IsNullOrEmpty(code) || string.IsNullOrEmpty(key))
        {
            return null;
        }
        //转换成byte[]
        byte[] resBytes = Encoding.UTF8.GetBytes(code);
        //转换key
        byte[] keyBytes = Encoding.UTF8.GetBytes(key);
        int lens = resBytes.Length;
        int keyLens = keyBytes.Length;
        byte[] result = new byte[lens];
        for (int i = 0; i < lens; ++i)
        {
            // The key repeats over the input: with a 3-byte key, input byte 4 uses key byte 1 (4 %
            // 3), and the result has the same length as the UTF-8 input.
            result[i] = (byte)(resBytes[i] ^ keyBytes[i % keyLens]);
        }
        return result;
    }

    public static string ToBase64String(string code)
    {
        byte[] b = Encoding.UTF8.GetBytes(code);
        return Convert.ToBase64String(b);
    }

    public static string UrlEncode(string str)
    {
        return Uri.EscapeDataString(str);
    }

    /// <summary>
    /// AES加密算法,创建AES加密过程
    /// </summary>
    /// <param name="key">密钥</param>
    /// <param name="data">明文字符串</param>
    /// <returns>密文</returns>
    public static byte[] Encrypt_AES(string key, string data, CipherMode mode = CipherMode.ECB, PaddingMode padding = PaddingMode.PKCS7,
        int blockSize = 256)
    {
        byte[] bData = Encoding.UTF8.GetBytes(data);
        // With the default arguments (ECB, 256-bit block) this branch is taken, so default calls
        // run on BouncyCastle; any 128-bit block or non-ECB mode uses RijndaelManaged below.
        if (blockSize != 128 && mode == CipherMode.ECB)
            return Rijndael(true, key, bData, padding, blockSize);

        //AES加密
        RijndaelManaged chipher = new RijndaelManaged();
        // The key is the UTF-8 bytes of the string, so its byte length must be a size Rijndael
        // accepts, e.g. 16 ASCII characters give a 128-bit key.
        chipher.Key = Encoding.UTF8.GetBytes(key);
        chipher.Mode = mode;
        chipher.Padding = padding;
        chipher.BlockSize = blockSize;
        //获得密文
        byte[] bEncrypted = chipher.CreateEncryptor().TransformFinalBlock(bData, 0, bData.Length);

        return bEncrypted;
    }

    /// <summary>
    /// AES解密过程
    /// </summary>
    /// <param name="key">密钥</param>
    /// <param name="data">解密前</param>
    /// <returns>解密后</returns>
    public static string Decrypt_AES(string key, byte[] data, CipherMode mode = CipherMode.ECB, PaddingMode padding = PaddingMode.PKCS7,
        int blockSize = 256)
    {
        if (blockSize != 128 && mode == CipherMode.ECB)
            return Encoding.UTF8.GetString(Rijndael(false, key, data, padding, blockSize));
        //AES解密
        RijndaelManaged chipher = new RijndaelManaged();
        chipher.Key = Encoding.UTF8.GetBytes(key);
        chipher.Mode = mode;
        chipher.Padding = padding;
        chipher.BlockSize = blockSize;
        // The decrypted bytes are read as UTF-8, matching the UTF-8 encoding that Encrypt_AES
        // applies to the plaintext.
        return Encoding.UTF8.GetString(chipher.CreateDecryptor().TransformFinalBlock(data, 0, data.Length));
    }

    /// RijndaelManaged takes only a 128-bit block on this runtime; other block sizes (ECB) run on
    /// BouncyCastle's RijndaelEngine with the same key and padding.
    private static byte[] Rijndael(bool encrypt, string key, byte[] data, PaddingMode padding, int blockSize)
    {
        // Maps the .NET padding mode to its BouncyCastle counterpart; any other mode, such as
        // None, gives null.
        IBlockCipherPadding pad = padding == PaddingMode.PKCS7 ? new Pkcs7Padding() : padding == PaddingMode.Zeros ? new ZeroBytePadding()
            : padding == PaddingMode.ANSIX923 ? new X923Padding() : padding == PaddingMode.ISO10126 ? new ISO10126d2Padding() : null;
        // A null padding selects an unpadded cipher, so the data length must then be a whole
        // number of blocks.
        BufferedBlockCipher cipher = pad == null ? new BufferedBlockCipher(new RijndaelEngine(blockSize)) : new PaddedBufferedBlockCipher(new RijndaelEngine(blockSize), pad);
        // No chaining mode wraps the engine, so each block is transformed on its own, as in ECB;
        // the key is again the UTF-8 bytes of the string.
        cipher.Init(encrypt, new KeyParameter(Encoding.UTF8.GetBytes(key)));
        // DoFinal handles the whole input in one call, adding padding on encryption and removing
        // it on decryption.
        return cipher.DoFinal(data);
    }

    /// <summary>
    /// Joins only the values, ordered by key, with "&amp;" between them: {"b":"2","a":"1"} gives
    /// "1&amp;2"; a null or empty dictionary gives "".
    /// </summary>
    public static string GetParamDict2String(Dictionary<string, string> paramDict)
    {
        string result = "";
        if (paramDict != null)
        {
            List<string> keyList = new List<string>();
            var enumerator = paramDict.GetEnumerator();
            while (enumerator.MoveNext()) keyList.Add(enumerator.Current.Key);
            enumerator.Dispose();

            // Sorting the keys makes the output independent of the dictionary's enumeration order.
            keyList.Sort();
            string keyName = "";
            for (int i = 0; i < keyList.Count; i++)
            {
                if (i != 0) result += "&";

                keyName = keyList[i];
                result += paramDict[keyName];
            }
        }

        return result;
    }
}
