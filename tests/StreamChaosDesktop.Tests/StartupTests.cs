/*
 * Runs the startup steps twice against temporary config and data roots. It then checks that every
 * runtime folder exists under that root and that the diagnostics log holds one architecture line
 * per start.
 */
using System;
using System.IO;
using StreamChaosDesktop.Services;
using Xunit;

namespace StreamChaosDesktop.Tests;

public class StartupTests
{
    [Fact]
    public void EachStartPreparesTheFoldersAndAppendsTheArchLine()
    {
        // On Linux, GetFolderPath reads these at each call and needs the folders to exist.
        var savedConfig = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
        var savedData = Environment.GetEnvironmentVariable("XDG_DATA_HOME");
        var temp = Directory.CreateTempSubdirectory("scd-start-").FullName;
        try
        {
            // Points both XDG roots at fresh folders under the temp directory. The paths then
            // resolve there, which the StartsWith check below confirms.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Directory.CreateDirectory(Path.Combine(temp, "roaming")).FullName);
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Directory.CreateDirectory(Path.Combine(temp, "local")).FullName);
            var logPath = Path.Combine(LocalRuntimePaths.UpdaterLogDirectory, "diagnostics.log");

            // Two starts show that EnsureDirectories copes with folders that already exist and
            // that the logger appends rather than overwrites.
            for (var start = 0; start < 2; start++)
            {
                // As App.App_Startup does once the lock is taken.
                LocalRuntimePaths.EnsureDirectories();
                RuntimeArchitectureProbe.LogStartup(new DiagnosticFileLogger(logPath));
            }

            Assert.All(
                new[]
                {
                    LocalRuntimePaths.RoamingAppDataRoot,
                    LocalRuntimePaths.LocalAppDataRoot,
                    LocalRuntimePaths.OverlayWebView2UserData,
                    LocalRuntimePaths.EventAlertsWebView2UserData,
                    LocalRuntimePaths.ScreenEffectWebView2UserData,
                    LocalRuntimePaths.ClipTempCacheRoot,
                    LocalRuntimePaths.UpdaterLogDirectory,
                },
                folder => Assert.True(Directory.Exists(folder), folder));
            Assert.StartsWith(temp, LocalRuntimePaths.UpdaterLogDirectory);

            var lines = File.ReadAllLines(logPath);
            // Exactly two lines: one for each start.
            Assert.Equal(2, lines.Length);
            Assert.All(lines, line =>
            {
                Assert.Contains("[Info] [Runtime] ARCH Is64BitProcess=", line);
                Assert.EndsWith("ReleaseChannel=Beta", line);
            });
        }
        finally
        {
            // Setting the saved value back, or null when the variable was unset, leaves the
            // process environment as it was, even after a failed assertion.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", savedConfig);
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", savedData);
            Directory.Delete(temp, true);
        }
    }
}
