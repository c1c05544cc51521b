/*
 * Provides the fixed product version string and a build label that is read once from this
 * assembly's metadata.
 */
using System.Reflection;

namespace StreamChaosDesktop;

/// <summary>Release/version metadata for the desktop app.</summary>
public static class AppInfo
{
    /// <summary>Logical side-by-side beta line (semantic MAJOR.MINOR.PATCH).</summary>
    public const string ProductVersion = "1.02.04-beta.3";

    public static string Version => ProductVersion;

    /// <summary>
    /// Prefers the trimmed informational version, falls back to the assembly version, and returns
    /// "0.0.0" if neither is present.
    /// </summary>
    private static string ResolveAssemblyBuildLabel()
    {
        Assembly asm = typeof(AppInfo).Assembly;
        var label = asm.GetCustomAttribute<AssemblyInformationalVersionAttribute>()?.InformationalVersion;
        if (!string.IsNullOrWhiteSpace(label))
            return label.Trim();
        return asm.GetName().Version?.ToString() ?? "0.0.0";
    }

    /// <summary>
    /// Resolved once when the type initializes, then cached.
    /// </summary>
    public static string AssemblyBuildLabel { get; } = ResolveAssemblyBuildLabel();
}
