/// <summary>
/// Indexes two bundle parts from zero, and BundlePartCount follows them with value two, their
/// count.
/// </summary>
public enum BundlePart
{
    BundlePart0 = 0,
    BundlePart1,
    BundlePartCount,
}
