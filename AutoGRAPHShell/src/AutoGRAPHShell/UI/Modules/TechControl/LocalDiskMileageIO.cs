/*
 * Stores one Mileage object as the XML file mileage.xml inside a given database folder with
 * SharpSerializer, and can read that file back or remove it. All three methods build the same path
 * from the folder and the fixed file name. Errors are reported as a false or null result rather
 * than as exceptions, and Delete ignores them.
 */
using AutoGRAPHShell.Modules.TechControl;
using Polenter.Serialization;
using System;
using System.IO;

namespace AutoGRAPHShell.UI.Modules.TechControl
{
    /// <summary>
    /// Сохранение/Чтение пробега локально, на диск в текущую папку БД и операции с нею
    /// </summary>
    public class LocalDiskMileageIO : IMileageIO
    {
        const string FileName = "mileage.xml";

        /// <summary>
        /// Built once in the constructor; type names are written without assembly version, culture
        /// or public key token.
        /// </summary>
        private readonly SharpSerializerXmlSettings _settings;

        /// <summary>
        /// Сохранение пробега на диск
        /// </summary>
        /// <param name="folder">Папка БД</param>
        public bool Save(Mileage mileage, string folder)
        {
            // For example, folder "C:\Db" gives "C:\Db\mileage.xml".
            var ffolder = Path.Combine(folder, FileName);
            var serializer = new SharpSerializer(_settings);

            try
            {
                // File.Create overwrites an existing file, so each save replaces the previous one.
                using (var stream = File.Create(ffolder))
                {
                    serializer.Serialize(mileage, stream);
                }
            }
            catch(Exception xcp)
            {
                // Any path, access or serialization failure ends here as false.
                return false;
            }

            return true;
        }

        /// <summary>
        /// Чтение пробега с диска
        /// </summary>
        /// <param name="folder">Папка БД</param>
        public Mileage Load(string folder)
        {
            var ffolder = Path.Combine(folder, FileName);
            // A missing file returns null, the same result as a failed read.
            if (!File.Exists(ffolder))
                return null;

            var serializer = new SharpSerializer();

            Mileage mileage;
            try
            {
                using (var stream = File.OpenRead(ffolder))
                {
                    // The as cast gives null, not an exception, if the file holds another type.
                    mileage = serializer.Deserialize(stream) as Mileage;                    
                }
            }
            catch
            {
                return null;
            }

            return mileage;
        }

        /// <summary>
        /// Удаление пробега с диска
        /// </summary>
        /// <param name="folder">Папка БД</param>
        public void Delete(string folder)
        {
            try
            {
                var ffolder = Path.Combine(folder, FileName);

                // A missing file is skipped, and any deletion error is swallowed by the empty
                // catch.
                if (File.Exists(ffolder))
                    File.Delete(ffolder);
            }
            catch
            {
            }
        }

        public LocalDiskMileageIO()
        {
            _settings = new SharpSerializerXmlSettings()
            {
                IncludeAssemblyVersionInTypeName = false, 
                IncludeCultureInTypeName = false,
                IncludePublicKeyTokenInTypeName = false
            };
        }
    }
}
