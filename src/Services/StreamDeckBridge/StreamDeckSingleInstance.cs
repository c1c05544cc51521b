using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Threading;

namespace StreamChaosDesktop.Services.StreamDeckBridge;

/// <summary>One running instance per channel, held by a named mutex.</summary>
public static class StreamDeckSingleInstance
{
    private const int SwRestore = 9;

    /// <summary>Per channel (from InstallLayout.AppId), so beta and production run side by side.</summary>
    private static readonly string MutexName = "StreamChaosDesktop-" + InstallLayout.AppId;

    /// <summary>
    /// True with the mutex, owned by the calling thread, when this call created it; false with null
    /// when another instance holds it.
    /// </summary>
    public static bool TryAcquire(out Mutex? mutex)
    {
        mutex = new Mutex(true, MutexName, out var createdNew);
        if (createdNew)
            return true;
        mutex.Dispose();
        mutex = null;
        return false;
    }

    /// <summary>Restores and brings forward the main window of another running instance, if any.</summary>
    public static void ActivateExistingMainWindow()
    {
        using var current = Process.GetCurrentProcess();
        foreach (var process in Process.GetProcessesByName(current.ProcessName))
        {
            using (process)
            {
                if (process.Id == current.Id || process.MainWindowHandle == IntPtr.Zero)
                    continue;
                ShowWindow(process.MainWindowHandle, SwRestore);
                SetForegroundWindow(process.MainWindowHandle);
                return;
            }
        }
    }

    [DllImport("user32.dll")]
    private static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);

    [DllImport("user32.dll")]
    private static extern bool SetForegroundWindow(IntPtr hWnd);
}
