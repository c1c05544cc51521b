/*
 * Gathers process and OS bitness, architectures, runtime identifier and release channel into one
 * line and writes it as an info entry in the runtime log.
 */
using System;
using System.Runtime.InteropServices;

namespace StreamChaosDesktop.Services;

/// <summary>Logs bitness facts so stale x64 payloads on arm64 Windows are obvious in diagnostics.</summary>
public static class RuntimeArchitectureProbe
{
    public static string FormatStartupLine()
    {
        // Fields are joined with single spaces; an arm64 process on arm64 Windows gives
        // "Is64BitProcess=True Is64BitOS=True ProcessArchitecture=Arm64 OSArchitecture=Arm64 ...".
        return string.Join(
            " ",
            $"Is64BitProcess={Environment.Is64BitProcess}",
            $"Is64BitOS={Environment.Is64BitOperatingSystem}",
            $"ProcessArchitecture={RuntimeInformation.ProcessArchitecture}",
            $"OSArchitecture={RuntimeInformation.OSArchitecture}",
            $"RuntimeIdentifier={RuntimeInformation.RuntimeIdentifier}",
            $"ReleaseChannel={ReleaseChannel.Beta}");
    }

    public static void LogStartup(DiagnosticFileLogger log)
    {
        // The ARCH prefix marks this entry in the log.
        log.LogRuntime(DiagnosticSeverity.Info, "ARCH " + FormatStartupLine());
    }
}
