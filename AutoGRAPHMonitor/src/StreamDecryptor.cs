/*
 * Reads a stream whose prefix flags whether the body is AES-encrypted and compressed. It recovers
 * the IV and key from an XOR-masked header, then decrypts and/or decompresses the remaining body
 * into a new memory stream rewound to its start.
 */
using AutoGRAPHMonitor;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
/// <summary>
/// Decrypt stream by AES
/// </summary>
internal class StreamDecryptor
{
    /// <summary>
    /// 解密
    ///
    /// 入力ファイルの構成
    ///   ┏━━ 1           : 暗号化チェックフラグ
    ///   ┣━━ 1           : 圧縮チェックフラグ
    ///   ┣━━ 2           : ヘッダー部長(H)
    ///   ┣━━ H           : ヘッダー (4バイトのXORキーで暗号化)
    ///   ┣━━ 4           : ヘッダーのXORキー
    ///   ┗━━ ある程度長い : 本体テキスト
    /// 
    /// ヘッダ
    ///   ┏━━              ┑
    ///   ┃ 文字列 : 隠し文字列  ┃
    ///   ┃ ブール : ダミーフラグ ┃
    ///   ┃ バイト : IVの長さ   ┃
    ///   ┃ バイト : IV         ┃
    ///   ┃ バイト : Keyの長さ  ┃
    ///   ┗━━ バイト : Key        ┛
    /// </summary>
    /// <param name="s"></param>
    /// <returns></returns>
    [SuppressMessage("Code Analysis", "SA1121:UseBuiltInTypeAlias", Justification = "<保留中>")]
    public static MemoryStream DecryptStream(Stream s)
    {
        const int XorKeyLength = 4;
        // Reads the two flags, the 16-bit header length, the masked header and then the four-byte
        // XOR key that follows it; the body begins right after, so s is left positioned there for
        // the steps below.
        MemoryStream result = null; BinaryReader reader = new BinaryReader(s); Aes aes = Aes.Create(); bool isEncrypted = reader.ReadBoolean(); bool isCompressed = reader.ReadBoolean(); int headerLength = reader.ReadUInt16(); byte[] header = new byte[headerLength]; reader.Read(header, 0, headerLength); byte[] xorKey = new byte[XorKeyLength]; reader.Read(xorKey, 0, XorKeyLength); for (int i = 0; i < headerLength; i++)
        {
            // Key bytes repeat cyclically: with a 6-byte header, bytes 4 and 5 are XORed with key
            // bytes 0 and 1.
            header[i] = (byte)(header[i] ^ xorKey[i % XorKeyLength]);
        }

        // The leading string and boolean are read only to step past them; the IV and the key are
        // each a one-byte length followed by that many bytes, and both are read even when the body
        // is not encrypted.
        BinaryReader headerReader = new BinaryReader(new MemoryStream(header, false)); headerReader.ReadString(); headerReader.ReadBoolean(); int ivLength = headerReader.ReadByte(); byte[] iv = new byte[ivLength]; headerReader.Read(iv, 0, ivLength); aes.IV = iv; int keyLength = headerReader.ReadByte(); byte[] key = new byte[keyLength]; headerReader.Read(key, 0, keyLength); aes.Key = key;
        result = new MemoryStream();
        if (isEncrypted)
        {
            using (CryptoStream cryptoStream = new CryptoStream(s, aes.CreateDecryptor(), CryptoStreamMode.Read))
            {
                if (isCompressed)
                {
                    StreamCompression.Decompress(cryptoStream, result);
                }
                else
                {
                    CopyStream(cryptoStream, result);
                }
            }
        }
        else
        {
            if (isCompressed)
            {
                StreamCompression.Decompress(s, result);
            }
            else
            {
                CopyStream(s, result);
            }
        }

        // Rewinds so callers read the decoded data from the beginning.
        result.Position = 0;

        return result;
    }

    private static void CopyStream(Stream s, Stream t)
    {
        byte[] buffer = new byte[4096];
        int readSize;
        do
        {
            // Copying ends at the first read that returns zero, the end of the source.
            readSize = s.Read(buffer, 0, buffer.Length);
            if (readSize > 0)
            {
                t.Write(buffer, 0, readSize);
            }
        }
        while (readSize > 0);
    }
}
