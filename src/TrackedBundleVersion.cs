/// <summary>
/// Holds the current bundle version, set here to 1.0.0.
/// </summary>
public class TrackedBundleVersion
{
    public TrackedBundleVersionInfo current = new TrackedBundleVersionInfo("1.0.0");
}
