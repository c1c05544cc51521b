namespace StreamChaosDesktop.Services;

/// <summary>Severity written in brackets on each diagnostic log line.</summary>
public enum DiagnosticSeverity
{
    Info,
}
