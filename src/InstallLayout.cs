using System;
using System.IO;

namespace StreamChaosDesktop;

/// <summary>Canonical per-user install path and migration of legacy installs.</summary>
public static class InstallLayout
{
    /// <summary>Release channel of this build.</summary>
    public const string EnvironmentName = "beta";
    /// <summary>
    /// This build belongs to the beta channel.
    /// </summary>
    public const string AppId = BetaAppId;

    // Production installs (LocalAppData — default PrivilegesRequired=lowest).
    public const string ProductionAppId = "{8C3F9A12-5B4E-4D71-9E2C-0F1A2B3C4D5E}";
    public const string ProductionPublisherFolder = "DrabeNix";
    public const string ProductionProductFolder = "Stream Chaos Desktop";
    public const string ProductionMainExeFileName = "StreamChaosDesktop.exe";

    // Beta installs — side-by-side with production.
    public const string BetaAppId = "{2F8E4C91-7A3D-4B56-9E1F-6C0D5E4A7B2C}";
    public const string BetaPublisherFolder = "DrabeNixBeta";
    public const string BetaProductFolder = "Beta DrabeNix Desktop";
    public const string BetaMainExeFileName = "StreamChaosDesktopBeta.exe";

    // Legacy / wrong-layout installs.
    public const string LegacyIncorrectNospaceProductFolder = "StreamChaosDesktop";
    /// <summary>
    /// Under ProgramFilesRoot, not LocalAppData, although the name matches the production publisher
    /// folder.
    /// </summary>
    public const string LegacyProgramFilesProductFolder = "DrabeNix";
    public const string ProductionRc10201ProductFolder = "Stream Chaos Desktop RC-1.02.01";

    // Kept for backward compatibility with older code paths.
    public const string ShortcutDisplayName = BetaProductFolder;
    /// <summary>
    /// These aliases resolve to beta values, matching EnvironmentName.
    /// </summary>
    public const string MainExeFileName = BetaMainExeFileName;

    /// <summary>%LOCALAPPDATA% (user) — used for per-user installs only.</summary>
    public static string LocalAppDataRoot =>
        Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);

    /// <summary>%ProgramFiles% — system-wide installs.</summary>
    public static string ProgramFilesRoot =>
        Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles);

    // === Production (default publisher names) ===
    public static string ProductionCanonicalRoot =>
        Path.Combine(LocalAppDataRoot, ProductionPublisherFolder, ProductionProductFolder);

    public static string ProductionCanonicalExe =>
        Path.Combine(ProductionCanonicalRoot, ProductionMainExeFileName);

    // === Beta (this environment) ===
    public static string BetaCanonicalRoot =>
        Path.Combine(LocalAppDataRoot, BetaPublisherFolder, BetaProductFolder);

    public static string BetaCanonicalExe =>
        Path.Combine(BetaCanonicalRoot, BetaMainExeFileName);

    /// <summary>Canonical install for this environment.</summary>
    public static string InstalledRoot => BetaCanonicalRoot;

    /// <summary>
    /// Equals BetaCanonicalExe; both combine the beta root with the beta exe name.
    /// </summary>
    public static string InstalledMainExe => Path.Combine(InstalledRoot, BetaMainExeFileName);

    public static string InstalledUpdaterExe =>
        Path.Combine(InstalledRoot, "StreamChaosDesktopUpdater.exe");

    /// <summary>Sibling install from the other channel.</summary>
    public static string OtherEnvironmentRoot => ProductionCanonicalRoot;

    /// <summary>
    /// Points to production because this build is beta; the two channels install side by side.
    /// </summary>
    public static string OtherEnvironmentExe => ProductionCanonicalExe;

    // Program Files — system-wide install.
    public static string ProgramFilesInstallRoot =>
        Path.Combine(ProgramFilesRoot, LegacyProgramFilesProductFolder);

    public static string ProgramFilesMainExe =>
        Path.Combine(ProgramFilesInstallRoot, ProductionMainExeFileName);

    // Legacy per-user layouts (upgrade to canonical production installer paths).
    public static string LegacyIncorrectNospaceRoot =>
        Path.Combine(LocalAppDataRoot, ProductionPublisherFolder, LegacyIncorrectNospaceProductFolder);

    /// <summary>
    /// Same publisher folder as production; only the product folder lacks spaces.
    /// </summary>
    public static string LegacyIncorrectNospaceMainExe =>
        Path.Combine(LegacyIncorrectNospaceRoot, ProductionMainExeFileName);

    public static string ProductionRc10201Root =>
        Path.Combine(LocalAppDataRoot, ProductionPublisherFolder, ProductionRc10201ProductFolder);

    public static string ProductionRc10201MainExe =>
        Path.Combine(ProductionRc10201Root, ProductionMainExeFileName);

    /// <summary>Roots to deregister when running the production/stable installer.</summary>
    public static string[] ProductionLegacyRoots =>
    [
        LegacyIncorrectNospaceRoot,
        ProgramFilesInstallRoot,
        ProductionRc10201Root,
    ];

    /// <summary>Roots to deregister when running the beta installer.</summary>
    public static string[] BetaLegacyRoots => Array.Empty<string>();

    /// <summary>Alias for beta installer migration logic.</summary>
    public static string[] ThisEnvironmentLegacyRoots => BetaLegacyRoots;

    /// <summary>All known production install roots.</summary>
    public static string[] KnownProductionInstallRoots =>
    [
        ProductionCanonicalRoot,
        LegacyIncorrectNospaceRoot,
        ProgramFilesInstallRoot,
        ProductionRc10201Root,
    ];

    public static bool IsRunningFromInstalledLayout()
    {
        // ProcessPath may be null; it becomes empty and then counts as not installed.
        var exe = (Environment.ProcessPath ?? string.Empty).Trim();
        if (string.IsNullOrEmpty(exe))
            return false;
        // Exact full-path match, ignoring case as Windows paths do. A copy run from
        // ProductionCanonicalExe or any other folder returns false.
        return exe.Equals(InstalledMainExe, StringComparison.OrdinalIgnoreCase);
    }
}
