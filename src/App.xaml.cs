/*
 * Enforces a single running instance, then prepares the app's runtime folders, logs startup
 * diagnostics and opens the main window; the mutex acquired at startup is held until exit.
 */
using System.IO;
using System.Threading;
using System.Windows;
using StreamChaosDesktop.Services;
using StreamChaosDesktop.Services.StreamDeckBridge;

namespace StreamChaosDesktop
{
    public partial class App : Application
    {
        private Mutex? _singleInstance;

        private void App_Startup(object sender, StartupEventArgs e)
        {
            // When acquisition fails, the existing window is activated and this process shuts down
            // before any folders, logs or windows are created.
            if (!StreamDeckSingleInstance.TryAcquire(out _singleInstance))
            {
                StreamDeckSingleInstance.ActivateExistingMainWindow();
                Shutdown();
                return;
            }

            // Folders are prepared before the logger is given a path inside UpdaterLogDirectory.
            LocalRuntimePaths.EnsureDirectories();
            RuntimeArchitectureProbe.LogStartup(
                new DiagnosticFileLogger(Path.Combine(LocalRuntimePaths.UpdaterLogDirectory, "diagnostics.log")));

            var main = new MainWindow();
            main.Show();
        }

        protected override void OnExit(ExitEventArgs e)
        {
            // ReleaseMutex throws if this thread does not own the mutex, so it is caught to let
            // Dispose and base.OnExit still run.
            try
            {
                _singleInstance?.ReleaseMutex();
            }
            catch
            {
                /* not held / disposed */
            }

            _singleInstance?.Dispose();
            base.OnExit(e);
        }
    }
}
