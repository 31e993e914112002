public class TrackedBundleVersionInfo
{
    public readonly string version;
    public readonly int code;

    public TrackedBundleVersionInfo(string version, int code)
    {
        this.version = version;
        this.code = code;
    }

    public override string ToString()
    {
        return version;
    }
}
