/// <summary>
/// Wraps a version string given to its constructor.
/// </summary>
public class TrackedBundleVersionInfo
{
    public string version;

    public TrackedBundleVersionInfo(string version)
    {
        this.version = version;
    }
}
