/// <summary>
/// Gives each instance its own PropertyManager, created with the object and never replaced.
/// </summary>
public class CommonObject
{
    private PropertyManager _propertyManager = new PropertyManager();

    public PropertyManager Properties
    {
        get
        {
            return _propertyManager;
        }
    }
}
