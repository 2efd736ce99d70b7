// Plain stand-in for the maker's Tachograph library: a driver card's DDD file. The DDD reader is the maker's and is not
// rebuilt: a file opens with its name, size and dates from the file system and decodes nothing (no card, driver,
// licence, usage, places or activities). An empty file is invalid in structure.
using System;
using System.IO;

namespace Tachograph
{
    public class DDDFile
    {
        public DDDFile(byte[] data, string fileName)
        {
            if (data == null)
                throw new ArgumentNullException(nameof(data));
            Data = data;
            FileName = fileName;
            Size = data.Length;
            if (!string.IsNullOrEmpty(fileName) && File.Exists(fileName))
            {
                Created = File.GetCreationTime(fileName);
                Modified = File.GetLastWriteTime(fileName);
            }
            else
            {
                Created = Modified = DateTime.Now;
            }
            IsValid = data.Length == 0 ? DDDValidation.InvalidStructure : DDDValidation.Ok;
        }

        public byte[] Data { get; }

        public string FileName { get; }

        public long Size { get; }

        public DateTime Created { get; }

        public DateTime Modified { get; }

        public DDDValidation IsValid { get; }

        /// <summary>The card's identification (not decoded: null).</summary>
        public TA_CardIdentification ICC { get; }

        public string DriverName { get; }

        public TA_DrivingLicense DrivingLicense { get; }

        public TA_CurrentUsage CurrentUsages { get; }

        public TA_Places Places { get; }

        /// <summary>The driver's activity records (not decoded: none).</summary>
        public TA_ActivityRecord[] Activities { get; } = new TA_ActivityRecord[0];
    }
}
