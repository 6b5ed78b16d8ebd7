/// <summary>
/// The building a view is opened for.
/// </summary>
public class BuildTempData
{
    public int m_buildID;
}
