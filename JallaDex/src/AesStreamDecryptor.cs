/*
 * Reads a framed header from a stream, unmasks it to get an AES IV and key, and returns the rest
 * of the stream as a new MemoryStream rewound to the start. Two leading flags decide whether the
 * payload goes through an AES decrypting CryptoStream and whether it is passed to w.kp or to
 * CopyStream. The source is read in order, so the header must be consumed before the payload.
 */
using JallaDex;
using System.IO;
using System.Security.Cryptography;

/* Класс реализует методы для дешифрации потоков данных
 */
class AesStreamDecryptor
 {
   /* Метод для дешифрации потока данных
    * Параметры:
    * source - поток данных для дешифрации (чтение)
    * Возвращает
    *  - поток данных дешифрованный
    */
  public static MemoryStream DecryptToMemory(Stream source)
   {
     MemoryStream result;
     Aes aes;
     bool encrypted;
     bool packed;
     int headerLength;
     byte[] header;
     byte[] mask;
     BinaryReader reader = new BinaryReader(source);
     aes = Aes.Create();
     // The input is laid out as an encrypted flag, a packed flag, a UInt16 header length, that
     // many masked header bytes, then a 4-byte mask; the payload follows.
     encrypted = reader.ReadBoolean();
     packed = reader.ReadBoolean();
     headerLength = reader.ReadUInt16();
     header = new byte[headerLength];
     reader.Read(header, 0, headerLength);
     mask = new byte[4];
     reader.Read(mask, 0, 4);
     for (int index = 0; index < headerLength; index++)
     {
       // XOR each header byte with the mask byte at index mod 4; for example, byte 5 uses mask[1].
       header[index] = (byte)(header[index] ^ mask[index % 4]);
     }

     BinaryReader headerReader = new BinaryReader(new MemoryStream(header, writable: false));
     // Skip the unmasked header's leading string and flag; only the IV and key after them are
     // used, each prefixed by a one-byte length.
     headerReader.ReadString();
     headerReader.ReadBoolean();
     int ivLength = headerReader.ReadByte();
     byte[] iv = new byte[ivLength];
     headerReader.Read(iv, 0, ivLength);
     aes.IV = iv;
     int keyLength = headerReader.ReadByte();
     byte[] key = new byte[keyLength];
     headerReader.Read(key, 0, keyLength);
     aes.Key = key;
     result = new MemoryStream();

     if (encrypted)
     {
       using (CryptoStream crypto = new CryptoStream(source, aes.CreateDecryptor(), CryptoStreamMode.Read))
       {
         if (packed)
         {
           w.kp(crypto, result);
         }
         else
         {
           CopyStream(crypto, result);
         }
       }
     }
     else
     {
       if (packed)
       {
         w.kp(source, result);
       }
       else
       {
         CopyStream(source, result);
       }
     }

     // Rewind so the caller reads the output from its beginning.
     result.Position = 0L;
     return result;
   }
   
   /* Метод копирует данные из входного потока source в выходной поток target
    * Параметры: source, target - входной (чтение) и выходной (запись) потоки
    */
  private static void CopyStream(Stream source, Stream target)
   {
     byte[] buffer = new byte[4096];
     int count;
     while ((count = source.Read(buffer, 0, buffer.Length)) > 0)
     {
       target.Write(buffer, 0, count);
     }
   }
 }
