/// <summary>
/// Three view levels, with TOP at 0 as the default value.
/// </summary>
public enum UIMANAGE_VIEWLEVEL
{
	UIMANAGE_VIEWLEVEL_TOP,
	UIMANAGE_VIEWLEVEL_SECOND,
	UIMANAGE_VIEWLEVEL_THIRD
}
