/*
 * Builds the app's per-user folder layout under a roaming and a local application data root, and
 * creates it on request. Each path is recomputed from the environment on every read.
 * EnsureDirectories creates every folder in turn.
 */
using System;
using System.IO;

namespace StreamChaosDesktop.Services;

public static class LocalRuntimePaths
{
    public static string RoamingAppDataRoot =>
        Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
            "StreamChaosDesktopCSharpBeta");

    public static string LocalAppDataRoot =>
        Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
            "StreamChaosDesktopBeta");

    /// <summary>
    /// Overlay and Event Alerts WebView2 profiles use separate roaming subfolders, while the screen
    /// effect profile sits under the local root.
    /// </summary>
    public static string OverlayWebView2UserData => Path.Combine(RoamingAppDataRoot, "webview2");

    public static string EventAlertsWebView2UserData => Path.Combine(RoamingAppDataRoot, "event-alerts-webview2");

    /// <summary>Screen effect WebView2 user data — isolated from Event Alerts WebView2.</summary>
    public static string ScreenEffectWebView2UserData => Path.Combine(LocalAppDataRoot, "WebView2-ScreenEffect");

    public static string ClipTempCacheRoot => Path.Combine(RoamingAppDataRoot, "temp", "clips");

    public static string UpdaterLogDirectory => Path.Combine(LocalAppDataRoot, "logs");

    /// <summary>
    /// Directory.CreateDirectory also creates missing parents and leaves existing folders as they
    /// are, so repeated calls raise no error.
    /// </summary>
    public static void EnsureDirectories()
    {
        Directory.CreateDirectory(RoamingAppDataRoot);
        Directory.CreateDirectory(LocalAppDataRoot);
        Directory.CreateDirectory(OverlayWebView2UserData);
        Directory.CreateDirectory(EventAlertsWebView2UserData);
        Directory.CreateDirectory(ScreenEffectWebView2UserData);
        Directory.CreateDirectory(ClipTempCacheRoot);
        Directory.CreateDirectory(UpdaterLogDirectory);
    }
}
