/// <summary>
/// Completion callback carrying a success flag and an error message string.
/// </summary>
public delegate void ZipFinishUnZipDelegate(bool isSucess, string errorMsg);
