/*
 * Reports whether x64 or x86 machine headers were seen by running each dumpbin.exe found in the
 * Windows system folders and scanning its output. Both flags start false and are set only by a
 * line starting with the matching machine text. A tool that fails to start or throws is skipped
 * and leaves the flags unchanged.
 */
using System;
using System.IO;
using System.Diagnostics;
using System.Collections.Generic;

using System.Linq;

internal static class ExecutableProbe {
    //метод для определения, установлены ли x86 или x64
    public static void ProbeExecutables(out bool IsX64, out bool IsX86)
    {
        IsX64 = false;
        IsX86 = false;

        string[] ExePath;
        int i;

        // Paths that do not exist are dropped before any process is started.
        ExePath = EnumerateExePath().Where(File.Exists).ToArray();

        for (i = 0; i < ExePath.Length; i++) {
            var filePath = ExePath[i];

            try {
                Process _Process = Process.Start(new ProcessStartInfo(filePath, "dumpbin /headers") {
                    RedirectStandardOutput = true,
                    UseShellExecute = false
                });

                if (_Process != null) {
                    string _Head;

                    // Output is read to the end before WaitForExit, so the child cannot stall on a
                    // full stdout pipe.
                    while (!_Process.StandardOutput.EndOfStream) {
                        _Head = _Process.StandardOutput.ReadLine();

                        if (_Head != null && _Head.StartsWith("machine (x64)"))
                            IsX64 = true;

                        if (_Head != null && _Head.StartsWith("machine (x86)"))
                            IsX86 = true;
                    }

                    _Process.WaitForExit();
                }
            } catch (Exception) { }
        }
    }

    static IEnumerable<string> EnumerateExePath()
    {
        yield return Environment.ExpandEnvironmentVariables(@"%SystemRoot%\System32\dumpbin.exe");

        // The Syswow64 path is offered only on a 64-bit OS.
        if (Environment.Is64BitOperatingSystem)
            yield return Environment.ExpandEnvironmentVariables(@"%SystemRoot%\Syswow64\dumpbin.exe");
    }
}
