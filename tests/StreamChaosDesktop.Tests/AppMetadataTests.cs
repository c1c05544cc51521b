/*
 * Checks that the test host is not taken for the installed layout, and that the built app
 * assembly's build label starts with the product version.
 */
using System;
using System.IO;
using System.Reflection;
using Xunit;

namespace StreamChaosDesktop.Tests;

public class AppMetadataTests
{
    [Fact]
    public void TestHostIsNotTheInstalledLayout()
    {
        Assert.False(InstallLayout.IsRunningFromInstalledLayout());
    }

    [Fact]
    public void BuiltAppReportsTheProductVersionAsItsBuildLabel()
    {
        // tests/StreamChaosDesktop.Tests/bin/<Configuration>/net10.0/ -> src/bin/<Configuration>/net10.0-windows/
        var testBin = new DirectoryInfo(AppContext.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar));
        // The test's bin folder is bin/<Configuration>/net10.0, so its parent's name is the
        // configuration, and five parents up is the repository root.
        var configuration = testBin.Parent!.Name;
        var appDll = Path.Combine(
            testBin.Parent.Parent!.Parent!.Parent!.Parent!.FullName,
            "src", "bin", configuration, "net10.0-windows", "StreamChaosDesktopBeta.dll");

        var app = Assembly.LoadFrom(appDll);
        var label = (string)app.GetType("StreamChaosDesktop.AppInfo")!
            .GetProperty(nameof(AppInfo.AssemblyBuildLabel))!.GetValue(null)!;

        // Passes when the label begins with the version. For example, version 1.2.0 and label
        // 1.2.0+abc pass.
        Assert.StartsWith(AppInfo.Version, label);
    }
}
