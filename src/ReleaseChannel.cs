namespace StreamChaosDesktop;

/// <summary>Release channel of a build; this build is beta (see InstallLayout.EnvironmentName).</summary>
public enum ReleaseChannel
{
    Beta,
}
