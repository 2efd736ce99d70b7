// Plain stand-in for the maker's BINParser: one record of a device's data file.
using System;

namespace BINParser
{
    public class DeviceRecord : DeviceRecordLite
    {
        /// <summary>The record's bytes as the file holds them.</summary>
        public byte[] Data { get; set; } = new byte[0];

        /// <summary>Place of the record in its file.</summary>
        public int Index { get; set; }

        /// <summary>Whether the record's check sum and time are valid (the stand-in reads no records, so any it holds is).</summary>
        public bool CRCValid { get; set; } = true;
        public bool TimeValid { get; set; } = true;

        /// <summary>Writes the record's bytes.</summary>
        /// <summary>
        /// The record as text: its number, kind and time, then its fields in quotes, each name(value), separated by '/'.
        /// The stand-in reads no device format, so the fields are the record's bytes (byte0(12)/byte1(255)/...).
        /// </summary>
        public string ToStringEx()
        {
            var fields = new string[Data.Length];
            for (int i = 0; i < Data.Length; i++)
                fields[i] = "byte" + i + "(" + Data[i] + ")";
            return "#" + Index + " " + TypeId + " " + DT.ToString("o") + " '" + string.Join("/", fields) + "'";
        }

        public void WriteEntireRecord(System.IO.Stream stream)
        {
            stream.Write(Data, 0, Data.Length);
        }
    }
}
