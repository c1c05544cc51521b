using System;
using System.IO;

namespace StreamChaosDesktop.Services;

/// <summary>
/// Appends diagnostic lines to one log file; the folder must exist
/// (LocalRuntimePaths.EnsureDirectories makes it).
/// </summary>
public sealed class DiagnosticFileLogger
{
    private readonly string _path;

    public DiagnosticFileLogger(string path)
    {
        _path = path;
    }

    /// <summary>One line a call: UTC time (ISO 8601), [severity], [Runtime], message.</summary>
    public void LogRuntime(DiagnosticSeverity severity, string message)
    {
        File.AppendAllText(_path, $"{DateTime.UtcNow:O} [{severity}] [Runtime] {message}{Environment.NewLine}");
    }
}
