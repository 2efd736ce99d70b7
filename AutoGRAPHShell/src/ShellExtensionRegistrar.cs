/*
 * Makes sure the running assembly is registered under the local machine registry hive, and
 * registers it when it is not. RegisterIfNeeded asks IsRegisteredInRegistry, which opens one key
 * in the operating system's native view and compares its default value with the assembly's own
 * path, ignoring case. On a mismatch or a missing key it builds the text of a registry script from
 * that path, writes it to a temporary file and has regedit import it silently with elevation
 * requested. Any exception along the way is logged and swallowed, so the caller carries on whether
 * or not registration worked.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using AutoGRAPHShell.Classes;
using Microsoft.Win32;

internal sealed class ShellExtensionRegistrar
{
    private const string RegistrationGuid1 = "{D8625B15-227D-4927-B466-E80DCACEEBC2}";
    private const string RegistrationGuid2 = "{F5EF148F-5059-43D0-9F70-71DBAE21EAB3}";
    private const string RegistrationGuid3 = "{590E3923-C635-4464-B7A5-70A1C3CA652F}";
    private const string RegistrationGuid4 = "{12BAD3AB-261B-4C71-81EA-3CEA13EFE1B5}";
    private const string OleAutomationProxyStubGuid = "{00020424-0000-0000-C000-000000000046}";

    /// <summary>
    /// A pointer is 8 bytes only in a 64-bit process and 4 bytes in a 32-bit one.
    /// </summary>
    private static bool Is64BitProcess
    {
        get
        {
            return Marshal.SizeOf(typeof(IntPtr)) == 8;
        }
    }

    internal static void RegisterIfNeeded()
    {
        try
        {
            // Returning early avoids starting an elevated regedit at every call once the
            // registration already points at this assembly.
            if (IsRegisteredInRegistry())
                return;     // all fine! Just exit without doing anything

            CreateAndImportRegistry(System.Reflection.Assembly.GetExecutingAssembly().Location);
        }
        catch (Exception ex)
        {
            // Failures are only logged; since nothing was written, the next call finds no match
            // and tries again.
            GlobalSettings.LogError("ApdateReg Error: " + ex.Message, ex);
        }
    }

    /// <summary>
    /// return - true if registry is correct
    /// </summary>
    internal static bool IsRegisteredInRegistry()
    {
        RegistryKey rk = null;

        // Full path of the loaded assembly file; the registry check succeeds only if a stored
        // value equals it.
        string thismodulelocation = System.Reflection.Assembly.GetExecutingAssembly().Location;
        GlobalSettings.LogInfo("current asm location: " + thismodulelocation);

        RegistryView rv;
        // The view follows the operating system's bitness, not the process's, so a 32-bit process
        // on 64-bit Windows still reads the 64-bit registry instead of being redirected.
        if (Environment.Is64BitOperatingSystem)
            rv = RegistryView.Registry64;
        else
            rv = RegistryView.Registry32;

        rk = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, rv);

        RegistryKey commandKey;
        // The 64-bit view combined with a 32-bit process means WoW64, and a different subkey path
        // is consulted in that case.
        if (rv == RegistryView.Registry64 && !Is64BitProcess)    // running under WoW64
            commandKey = rk.OpenSubKey(StringDecoder.DecodeString("", 59595));
        else
            commandKey = rk.OpenSubKey(StringDecoder.DecodeString("", 60718));

        // A missing key gives false. Convert.ToString turns a missing default value into an empty
        // string, which never equals a real path. Example: stored "C:\APP\Shell.dll" against
        // location "c:\app\shell.dll" compares equal, so the result is true.
        return commandKey != null && string.Compare(Convert.ToString(commandKey.GetValue(string.Empty)),
            thismodulelocation, System.StringComparison.OrdinalIgnoreCase) == 0;
    }

    private static void CreateAndImportRegistry(string thismodulelocation)
    {
        // The "N" format gives 32 hex digits without hyphens, so each run gets its own file name
        // in the temp folder.
        string registryFile = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".reg");
        // Encoding.Unicode writes UTF-16 little-endian with a byte order mark.
        File.WriteAllText(registryFile, CreateRegistryFile(thismodulelocation), Encoding.Unicode);
        // The /s switch suppresses regedit's prompts, and the runas verb requests elevation.
        // Declining elevation makes Process.Start throw, and RegisterIfNeeded logs that.
        Process myProcess = Process.Start(new ProcessStartInfo("regedit.exe", "/s \"" + registryFile + "\"")
        {
            Verb = "runas",
            CreateNoWindow = true,
            WindowStyle = ProcessWindowStyle.Hidden
        });

        // Process.Start can return null when no new process was started; the method then returns
        // without waiting.
        if (myProcess == null)
            return;

        // Waiting without a timeout keeps the file in place until regedit has finished reading it.
        myProcess.WaitForExit();
        File.Delete(registryFile);
    }

    private static string CreateRegistryFile(string thismodulelocation)
    {
        // Initial capacity 3072, maximum 4096 characters. Text beyond the maximum throws
        // ArgumentOutOfRangeException, which reaches RegisterIfNeeded, so nothing is imported. The
        // assembly path and its directory are inserted several times, so long install paths use up
        // that room.
        StringBuilder sb = new StringBuilder(3072, 4096);
        sb.Append(StringDecoder.DecodeString("", 61459));

        // The loop writes the same six entries twice, once with the 32 view switch and once with
        // the 64 view switch.
        int[] listofRegistryPathsToCheck = new int[] { 32, 64 };
        int regPathIndex = 0;
        int regPath;

        while (regPathIndex < listofRegistryPathsToCheck.Length)
        {
            regPath = listofRegistryPathsToCheck[regPathIndex];

            // The view switch is built by putting the bitness number between two fixed pieces of
            // text. It is passed as the last format argument of each entry.
            string viewSwitch = StringDecoder.DecodeString("", 62215) + regPath.ToString() + StringDecoder.DecodeString("", 58031);

            sb.AppendFormat(StringDecoder.DecodeString("", 58380), StringDecoder.DecodeString("", 63679), viewSwitch);
            sb.AppendFormat(StringDecoder.DecodeString("", 60399), StringDecoder.DecodeString("", 63679), viewSwitch);
            sb.AppendFormat(StringDecoder.DecodeString("", 60348), StringDecoder.DecodeString("", 63679), StringDecoder.DecodeString("", 57482), viewSwitch);
            sb.AppendFormat(StringDecoder.DecodeString("", 58243), StringDecoder.DecodeString("", 63679), StringDecoder.DecodeString("", 61120), viewSwitch);
            sb.AppendFormat(StringDecoder.DecodeString("", 58243), StringDecoder.DecodeString("", 63679), StringDecoder.DecodeString("", 63031), viewSwitch);
            sb.AppendFormat(StringDecoder.DecodeString("", 61212), StringDecoder.DecodeString("", 63679), StringDecoder.DecodeString("", 60766), viewSwitch);

            regPathIndex++;
        }

        // The remaining entries are written for one view only, the one matching the current
        // process; a 64-bit process gets 64 here.
        string currentViewSwitch = StringDecoder.DecodeString("", 62215) + (Is64BitProcess ? 64 : 32).ToString() + StringDecoder.DecodeString("", 58031);

        sb.AppendFormat(StringDecoder.DecodeString("", 58807), StringDecoder.DecodeString("", 60389), StringDecoder.DecodeString("", 63713), currentViewSwitch);
        sb.AppendFormat(StringDecoder.DecodeString("", 62542), new object[] { StringDecoder.DecodeString("", 60389), StringDecoder.DecodeString("", 63713), StringDecoder.DecodeString("", 57482), currentViewSwitch });
        sb.AppendFormat(StringDecoder.DecodeString("", 58807), StringDecoder.DecodeString("", 62118), StringDecoder.DecodeString("", 63713), currentViewSwitch);
        // The full assembly path goes into the script here.
        sb.AppendFormat(StringDecoder.DecodeString("", 57485), new object[] { StringDecoder.DecodeString("", 62118), StringDecoder.DecodeString("", 63713), thismodulelocation, currentViewSwitch });
        sb.AppendFormat(StringDecoder.DecodeString("", 59044), StringDecoder.DecodeString("", 62118), StringDecoder.DecodeString("", 63713), currentViewSwitch);
        sb.AppendFormat(StringDecoder.DecodeString("", 59783), StringDecoder.DecodeString("", 58329), StringDecoder.DecodeString("", 63713), currentViewSwitch);
        sb.AppendFormat(StringDecoder.DecodeString("", 62983), new object[] { StringDecoder.DecodeString("", 58329), StringDecoder.DecodeString("", 63713), StringDecoder.DecodeString("", 60371), currentViewSwitch });
        sb.AppendFormat(StringDecoder.DecodeString("", 59769), new object[] { StringDecoder.DecodeString("", 58329), StringDecoder.DecodeString("", 63713), StringDecoder.DecodeString("", 60766), currentViewSwitch });
        sb.AppendFormat(StringDecoder.DecodeString("", 58395), StringDecoder.DecodeString("", 58329), StringDecoder.DecodeString("", 63713), currentViewSwitch);
        sb.AppendFormat(StringDecoder.DecodeString("", 62920), StringDecoder.DecodeString("", 60058), StringDecoder.DecodeString("", 63713), currentViewSwitch);
        sb.AppendFormat(StringDecoder.DecodeString("", 62983), new object[] { StringDecoder.DecodeString("", 60058), StringDecoder.DecodeString("", 63713), StringDecoder.DecodeString("", 60371), currentViewSwitch });
        sb.AppendFormat(StringDecoder.DecodeString("", 59769), new object[] { StringDecoder.DecodeString("", 60058), StringDecoder.DecodeString("", 63713), StringDecoder.DecodeString("", 60766), currentViewSwitch });
        sb.AppendFormat(StringDecoder.DecodeString("", 58395), StringDecoder.DecodeString("", 60058), StringDecoder.DecodeString("", 63713), currentViewSwitch);
        sb.AppendFormat(StringDecoder.DecodeString("", 57357), StringDecoder.DecodeString("", 61795), currentViewSwitch);
        sb.AppendFormat(StringDecoder.DecodeString("", 59755), StringDecoder.DecodeString("", 61795), StringDecoder.DecodeString("", 63713), currentViewSwitch);
        sb.AppendFormat(StringDecoder.DecodeString("", 60742), StringDecoder.DecodeString("", 61795), currentViewSwitch);

        // Directory part of the path, for example "C:\App\Shell.dll" gives "C:\App"; the next two
        // entries use it.
        string programDir = Path.GetDirectoryName(thismodulelocation);
        sb.AppendFormat(StringDecoder.DecodeString("", 59084), new object[] { StringDecoder.DecodeString("", 61795), StringDecoder.DecodeString("", 63713), programDir, currentViewSwitch });
        sb.AppendFormat(StringDecoder.DecodeString("", 60017), new object[] { StringDecoder.DecodeString("", 61795), StringDecoder.DecodeString("", 63713), programDir, currentViewSwitch });
        // Closing text is appended last, after every entry.
        sb.Append(StringDecoder.DecodeString("", 63376));

        return sb.ToString();
    }
}
