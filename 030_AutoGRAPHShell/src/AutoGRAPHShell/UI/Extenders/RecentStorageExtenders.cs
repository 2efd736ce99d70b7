/*
 * Loads and saves a RecentStorage of recent connection entries keyed by parameter name, stored as
 * a SharpSerializer binary image passed through EncryptHandler. Load decrypts, then deserializes,
 * and on a missing or unreadable file returns a fresh storage for the same file name; save runs
 * the same steps in reverse. GetValues, RemoveValues and SetValues edit the per-name lists in
 * place, prune entries older than RecentStorage.Month, and by default save after each change.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using AutoGRAPHShell.Classes;
using AutoGRAPHShell.Modules.OnlineDeviceProvider;
using AutoGRAPHShell.UI.Classes;
using UsbHub = USBDevices.Usb.UsbHub;
using DryIoc;
using NLog;
using System.Diagnostics;

namespace AutoGRAPHShell.UI.Extenders
{
    public static class RecentStorageExtenders
    {
        public static RecentStorage Load(string fileName)
        {
            if (File.Exists(fileName))
            {
                try
                {
                    var serializer = serializer_get();
                    var st = File.ReadAllBytes(fileName);
                    st = EncryptHandler.Decrypt(st);
                    using (var stream = new MemoryStream(st))
                    {
                        var res = (RecentStorage)serializer.Deserialize(stream);
                        // A deserialized storage may carry a null Items map, so it is replaced
                        // before use; _fileName is set because save writes back to that path.
                        if(res.Items == null)
                            res.Items = new Dictionary<string, List<RecentConnectionInfo>>();
                        res._fileName = fileName;
                        return res;
                    }
                }
                catch (Exception ex)
                {
                    // Any read, decrypt or deserialize failure is traced and logged as a warning,
                    // then falls through to a fresh storage.
                    Trace.WriteLine(string.Format("\"{0}\"\n{1}", fileName, ex.Message), "RecentsError");
                    GlobalSettings.Container.Resolve<ILogger>().Warn("Errors in recent connections store! {0}\r\n{1}", fileName, ex.Message);
                }
            }
            return new RecentStorage(fileName);
        }
        private static void save(this RecentStorage storage)
        {
            // save never throws to its callers; any exception from the steps below is caught and
            // ignored.
            try
            {
                var folder = Path.GetDirectoryName(storage._fileName);
                // A file name with no directory part yields an empty folder, and then nothing is
                // written.
                if (string.IsNullOrWhiteSpace(folder))
                    return;
                if (!Directory.Exists(folder))
                    Directory.CreateDirectory(folder);

                if(File.Exists(storage._fileName))
                    File.Delete(storage._fileName);

                var serializer = serializer_get();
                using (var stream = new MemoryStream())
                {
                    serializer.Serialize(storage, stream);
                    File.WriteAllBytes(storage._fileName, EncryptHandler.Encrypt(stream.ToArray()));
                }
            }
            catch { }
        }

        /// <summary>
        /// A new serializer is created on each call with the shared binary settings from
        /// GlobalSettings.
        /// </summary>
        static Polenter.Serialization.SharpSerializer serializer_get()
        {
            return new Polenter.Serialization.SharpSerializer(GlobalSettings.serializerBinarySettings);
        }
        public static IEnumerable<RecentConnectionInfo> GetValues(this RecentStorage recentStorage, string parmName)
        {
            // A missing name gets an empty list stored, so the returned list is the live stored
            // list and later changes to it stay in the storage.
            if (!recentStorage.Items.ContainsKey(parmName))
                recentStorage.Items.Add(parmName, new List<RecentConnectionInfo>());

            return recentStorage.Items.ContainsKey(parmName) ? recentStorage.Items[parmName] : new List<RecentConnectionInfo>();
        }
        public static void RemoveValues(this RecentStorage recentStorage, string parmName, RecentConnectionInfo item, bool autoSave = true)
        {
            if (recentStorage.Items.ContainsKey(parmName))
            {
                var mapsNow = DateTime.UtcNow;
                var lst = recentStorage.Items[parmName];
                // Entries whose Created is more than RecentStorage.Month before the current UTC
                // time are removed first; they are collected into an array before removal so lst
                // is not changed while it is being enumerated.
                var shortList = lst.Where(e => mapsNow.Subtract(e.Created) > RecentStorage.Month).ToArray();
                for (int i = 0; i < shortList.Length; i++)
                {
                    var itm = shortList[i];
                    lst.Remove(itm);
                }

                // Every entry equal to item by Equals is removed, not only the first.
                while (lst.Contains(item))
                    lst.Remove(item);
            }
            // Saving runs even when parmName was not present.
            if (autoSave)
                save(recentStorage);
        }

        public static void SetValues(this RecentStorage recentStorage, string parmName, RecentConnectionInfo item, bool autoSave = true)
        {
            List<RecentConnectionInfo> lst;
            if (!recentStorage.Items.ContainsKey(parmName))
            {
                lst = new List<RecentConnectionInfo>();
                recentStorage.Items.Add(parmName, lst);
            }
            else lst = recentStorage.Items[parmName];

            {
                var mapsNow = DateTime.UtcNow;
                // The same pruning as in RemoveValues runs before the new item is added.
                var shortList = lst.Where(e => mapsNow.Subtract(e.Created) > RecentStorage.Month).ToArray();
                for (var i = 0; i < shortList.Length; i++)
                {
                    var itm = shortList[i];
                    lst.Remove(itm);
                }

                while (lst.Contains(item))
                    lst.Remove(item);
            }

            // Inserting at index 0 keeps the newest first: list [A, B] with item B becomes [B, A].
            lst.Insert(0, item);
            if (autoSave)
                save(recentStorage);
        }
    }
}
