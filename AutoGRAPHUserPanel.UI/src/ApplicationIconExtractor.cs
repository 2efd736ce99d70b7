/*
 * Loads the icons embedded in a file through the Shell32 ExtractIconEx API and returns managed
 * Icon copies, large ones first, then small ones. ExtractFrom forces the lazy sequence, so every
 * native handle is destroyed before it returns.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;

namespace AutoGRAPHUserPanel.UI {
    public static class ApplicationIconExtractor {
        [DllImport("Shell32", CharSet = CharSet.Auto)]
        static extern int ExtractIconEx(string sFile, int iIndex, IntPtr[] largeIcon, IntPtr[] smallIcon, int nIcons);

        [DllImport("User32", CharSet = CharSet.Auto)]
        static extern bool DestroyIcon(IntPtr hIcon);


        public static Icon[] ExtractFrom(string path) {
            return ExtractIcons(path).ToArray();
        }
        private static IEnumerable<Icon> ExtractIcons(string userAssemblyFilePath) {
            // An index of -1 with null arrays makes ExtractIconEx return the file's icon count
            // instead of extracting; a count of zero yields an empty result.
            var iconCount = ExtractIconEx(userAssemblyFilePath, -1, null, null, 0);
            var smallIcons = new IntPtr[iconCount];
            var largeIcons = new IntPtr[iconCount];
            ExtractIconEx(userAssemblyFilePath, 0, largeIcons, smallIcons, iconCount);

            // Zero handles mark slots that were not filled and are skipped.
            foreach (var largeIcon in largeIcons.Where(e => e != IntPtr.Zero))
                yield return ExtractIcon(largeIcon);

            foreach (var smallIcon in smallIcons.Where(e => e != IntPtr.Zero))
                yield return ExtractIcon(smallIcon);
        }
        private static Icon ExtractIcon(IntPtr pointer) {
            // The clone is taken because the Icon from FromHandle does not own the handle, so the
            // copy stays valid after DestroyIcon frees the native icon.
            var icon = (Icon)Icon.FromHandle(pointer).Clone();
            DestroyIcon(pointer);
            return icon;
        }
    }
}
