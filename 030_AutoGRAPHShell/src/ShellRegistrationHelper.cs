/*
 * Makes sure the machine-wide registry points at the running executable. IsCurrentPathRegistered
 * reads the default value of one key under HKLM and compares it with the assembly location, and
 * RegisterIfNeeded calls PatchRegistry only when they differ. PatchRegistry asks GetRegText for
 * the text of a .reg file built from that path and the process bitness, saves it to a temp file
 * and imports it through an elevated reg.exe, deleting the file after the import ends. Failures
 * anywhere in that chain are logged by RegisterIfNeeded instead of being thrown.
 */
using System;
using System.Runtime.InteropServices;
using System.Diagnostics;
using System.Reflection;
using System.Text;
using Microsoft.Win32;
using System.IO;
using AutoGRAPHShell;
using AutoGRAPHShell.Classes;

/// <summary>
/// Checks whether the shell is registered for the current executable path and registers it otherwise.
/// </summary>
internal sealed class ShellRegistrationHelper
{
    private const string clsid1 = "{D8625B15-227D-4927-B466-E80DCACEEBC2}";
    private const string clsid2 = "{F5EF148F-5059-43D0-9F70-71DBAE21EAB3}";
    private const string clsid3 = "{590E3923-C635-4464-B7A5-70A1C3CA652F}";
    private const string clsid4 = "{12BAD3AB-261B-4C71-81EA-3CEA13EFE1B5}";
    private const string iid = "{00020424-0000-0000-C000-000000000046}";

    private static bool Is64BitProcess
    {
        get
        {
            // IntPtr is 8 bytes only in a 64-bit process, so a 32-bit process on 64-bit Windows
            // gets 4 and this returns false.
            return Marshal.SizeOf(typeof(IntPtr)) == 8;
        }
    }

    /// <summary>
    /// Registers the current executable if the registry does not point to it yet.
    /// </summary>
    internal static void RegisterIfNeeded()
    {
        // Any exception from the registry read, the temp file or starting reg.exe is logged with
        // its message and swallowed, so callers never see a failure.
        try
        {
            if (IsCurrentPathRegistered())
                return;

            // This path is passed through PatchRegistry to GetRegText, which writes it and its
            // folder into the generated entries.
            var regEditProcess = Assembly.GetExecutingAssembly().Location;
            PatchRegistry(regEditProcess);
        }
        catch(Exception e)
        {
            GlobalSettings.LogError("Error trying to detect and patch missing registry entries: " + e.Message, e, (InstalledModule)null);
        }
    }

    /// <summary>
    /// Checks whether the registered path matches the location of the running executable.
    /// </summary>
    /// <returns>true if the registered path is the current one</returns>
    internal static bool IsCurrentPathRegistered()
    {
        RegistryKey regKey = null;
        string findString = Assembly.GetExecutingAssembly().Location;
        GlobalSettings.LogInfo("Checking assembly path: " + findString);
        // The view follows the OS, not the process, so a 32-bit process on 64-bit Windows still
        // opens the 64-bit view, and the branch below picks a different subkey path for that case.
        var view = Environment.Is64BitOperatingSystem ? RegistryView.Registry64
                                                      : RegistryView.Registry32;
        regKey = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, view);

        RegistryKey pathKey;
        if (view == RegistryView.Registry64 && !Is64BitProcess)
            pathKey = regKey.OpenSubKey(StringResolver.Decode("", 58120));
        else
            pathKey = regKey.OpenSubKey(StringResolver.Decode("", 57887));

        // A missing key yields false, which triggers registration; otherwise the key's default
        // value (empty name) is compared ordinally ignoring case, so "C:\App\Shell.exe" matches
        // "c:\app\shell.exe".
        return pathKey != null
            && string.Compare(Convert.ToString(pathKey.GetValue(string.Empty)), findString, StringComparison.OrdinalIgnoreCase) == 0;
    }

    /// <summary>
    /// Launches the registry tool with UAC privileges to write the entries for the given executable.
    /// </summary>
    /// <param name="registryEditPath"></param>
    private static void PatchRegistry(string registryEditPath)
    {
        // A fresh GUID in "N" form (32 hex digits, no dashes) gives each call its own file name in
        // the user's temp folder.
        var regFile = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".reg");
        // Encoding.Unicode writes UTF-16 with a byte-order mark, the encoding expected for a .reg
        // file with the version 5.00 header.
        File.WriteAllText(regFile, GetRegText(registryEditPath), Encoding.Unicode);
        // The runas verb asks for elevation through a UAC prompt; if the user declines,
        // Process.Start throws and RegisterIfNeeded logs the exception.
        var uacProcess = Process.Start(
            new ProcessStartInfo(@"reg.exe", "import \"" + regFile + "\"")
            { Verb = "runas", CreateNoWindow = true, WindowStyle = ProcessWindowStyle.Hidden});
        // Waiting keeps the file on disk until reg.exe has read it; when Process.Start returns
        // null nothing is awaited.
        if (uacProcess != null)
            uacProcess.WaitForExit();
        File.Delete(regFile);
    }

    private static string GetRegText(string assemblyLocation)
    {
        // Capacity 3072 with a hard maximum of 4096 characters; text growing past 4096 makes
        // Append throw ArgumentOutOfRangeException, which RegisterIfNeeded logs.
        var regData = new StringBuilder(3072,4096);
        // A .reg file must begin with this header line for reg.exe to accept it.
        regData.Append("Windows Registry Editor Version 5.00\r\n");

        string exeNamePrefix = StringResolver.Decode("", 62152);
        string exeNameSuffix = StringResolver.Decode("", 62886);
        string loopRoot = StringResolver.Decode("", 60080);

        // Both executable names are covered, prefix + "32" + suffix and prefix + "64" + suffix,
        // each getting the same six formatted lines under loopRoot.
        foreach (var bitness in new[] { 32, 64 })
        {
            var exeName = exeNamePrefix + bitness.ToString() + exeNameSuffix;
            // Each format string's placeholders must fit the arguments given here, or AppendFormat
            // throws FormatException.
            regData.AppendFormat(StringResolver.Decode("", 57437), loopRoot, exeName);
            regData.AppendFormat(StringResolver.Decode("", 59427), loopRoot, exeName);
            regData.AppendFormat(StringResolver.Decode("", 59310), loopRoot, StringResolver.Decode("", 62664), exeName);
            regData.AppendFormat(StringResolver.Decode("", 60863), loopRoot, StringResolver.Decode("", 60750), exeName);
            regData.AppendFormat(StringResolver.Decode("", 60863), loopRoot, StringResolver.Decode("", 60331), exeName);
            regData.AppendFormat(StringResolver.Decode("", 63412), loopRoot, StringResolver.Decode("", 59679), exeName);
        }

        // Unlike the loop, the keyed sections below use only the name matching this process, so a
        // 64-bit process gets the "64" name.
        var wowFlag = (Is64BitProcess ? 64 : 32).ToString();
        var currentExeName = exeNamePrefix + wowFlag + exeNameSuffix;

        string keySuffix = StringResolver.Decode("", 60922);
        string keyA = StringResolver.Decode("", 61563);
        string keyB = StringResolver.Decode("", 59351);
        string keyC = StringResolver.Decode("", 57366);
        string keyD = StringResolver.Decode("", 63424);
        string keyE = StringResolver.Decode("", 61220);
        string valueA = StringResolver.Decode("", 62664);
        string valueB = StringResolver.Decode("", 59679);
        string valueC = StringResolver.Decode("", 58063);

        regData.AppendFormat(StringResolver.Decode("", 57535), keyA, keySuffix, currentExeName);
        regData.AppendFormat(StringResolver.Decode("", 59470), keyA, keySuffix, valueA, currentExeName);

        regData.AppendFormat(StringResolver.Decode("", 57535), keyB, keySuffix, currentExeName);
        // Only keyB's entry receives the full executable path, taken from the assembly location
        // passed in.
        regData.AppendFormat(StringResolver.Decode("", 60313), keyB, keySuffix, assemblyLocation, currentExeName);
        regData.AppendFormat(StringResolver.Decode("", 58184), keyB, keySuffix, currentExeName);

        regData.AppendFormat(StringResolver.Decode("", 63604), keyC, keySuffix, currentExeName);
        regData.AppendFormat(StringResolver.Decode("", 61476), keyC, keySuffix, valueC, currentExeName);
        regData.AppendFormat(StringResolver.Decode("", 58391), keyC, keySuffix, valueB, currentExeName);
        regData.AppendFormat(StringResolver.Decode("", 59117), keyC, keySuffix, currentExeName);

        regData.AppendFormat(StringResolver.Decode("", 60717), keyD, keySuffix, currentExeName);
        // keyD reuses the same three format strings as keyC, so the two sections differ only in
        // their key.
        regData.AppendFormat(StringResolver.Decode("", 61476), keyD, keySuffix, valueC, currentExeName);
        regData.AppendFormat(StringResolver.Decode("", 58391), keyD, keySuffix, valueB, currentExeName);
        regData.AppendFormat(StringResolver.Decode("", 59117), keyD, keySuffix, currentExeName);

        regData.AppendFormat(StringResolver.Decode("", 57348), keyE, currentExeName);
        regData.AppendFormat(StringResolver.Decode("", 59631), keyE, keySuffix, currentExeName);
        regData.AppendFormat(StringResolver.Decode("", 61688), keyE, currentExeName);

        // The executable's folder, for example "C:\App" for "C:\App\Shell.exe", goes into two keyE
        // entries.
        var dir = Path.GetDirectoryName(assemblyLocation);
        regData.AppendFormat(StringResolver.Decode("", 62490), keyE, keySuffix, dir, currentExeName);
        regData.AppendFormat(StringResolver.Decode("", 60454), keyE, keySuffix, dir, currentExeName);

        // A closing fragment after all sections completes the text returned to PatchRegistry.
        regData.Append(StringResolver.Decode("", 57367));
        return regData.ToString();
    }
}
