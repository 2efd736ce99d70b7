/*
 * Wraps two Windows shell32 calls to open Explorer with given files selected, and adds a helper
 * that starts a process for an existing directory. SHParseDisplayName turns each path into a shell
 * item ID list (PIDL), and SHOpenFolderAndSelectItems then opens the folder with those items
 * selected. Every PIDL obtained is freed with FreeCoTaskMem in a finally block.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;

internal static class ShellHelper
{
    [DllImport("shell32.dll", EntryPoint = "SHOpenFolderAndSelectItems", SetLastError = true)]
    public static extern int OpenFolderAndSelectItems(IntPtr folder, uint count, [In] [MarshalAs(UnmanagedType.LPArray)] IntPtr[] items, uint flags);

    [DllImport("shell32.dll", EntryPoint = "SHParseDisplayName", SetLastError = true)]
    public static extern void ParseDisplayName([MarshalAs(UnmanagedType.LPWStr)] string name, IntPtr bindingContext, out IntPtr pidl, uint attributesIn, out uint attributesOut);

    public static void SelectFilesInFolder(string folder, params string[] fileNames)
    {
        IntPtr folderPidl = IntPtr.Zero;
        List<IntPtr> items = null;
        uint attributes;
        try
        {
            // ParseDisplayName is declared void, so its result is ignored and a zero PIDL counts
            // as failure. A folder that cannot be parsed ends the call without opening anything.
            ParseDisplayName(folder, IntPtr.Zero, out folderPidl, 0u, out attributes);
            if (folderPidl == IntPtr.Zero)
            {
                return;
            }
            items = new List<IntPtr>();
            foreach (string fileName in fileNames)
            {
                IntPtr itemPidl;
                ParseDisplayName(Path.Combine(folder, fileName), IntPtr.Zero, out itemPidl, 0u, out attributes);
                // Files that cannot be parsed are skipped, and if none remain no window is opened.
                if (itemPidl != IntPtr.Zero)
                {
                    items.Add(itemPidl);
                }
            }
            if (items.Any())
            {
                OpenFolderAndSelectItems(folderPidl, (uint)items.Count, items.ToArray(), 0u);
            }
        }
        finally
        {
            if (folderPidl != IntPtr.Zero)
            {
                Marshal.FreeCoTaskMem(folderPidl);
            }
            if (items != null)
            {
                foreach (IntPtr item in items)
                {
                    Marshal.FreeCoTaskMem(item);
                }
            }
        }
    }

    public static void SelectFilesGroupedByFolder(IEnumerable<string> paths)
    {
        // Example: C:\a\x.txt, C:\a\y.txt and C:\b\z.txt produce two calls, one for C:\a with
        // x.txt and y.txt, and one for C:\b with z.txt.
        foreach (IGrouping<string, string> group in paths.GroupBy(Path.GetDirectoryName))
        {
            SelectFilesInFolder(group.Key, group.Select(Path.GetFileName).ToArray());
        }
    }

    public static void OpenFolderInExplorer(string path)
    {
        // Nothing is started when the directory does not exist; the path is wrapped on both sides
        // by the same looked-up string.
        if (Directory.Exists(path))
        {
            Process.Start(StringLookup.cud(24948), StringLookup.cud(24957) + path + StringLookup.cud(24957));
        }
    }
}
