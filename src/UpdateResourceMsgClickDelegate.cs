/// <summary>
/// Callback that passes one boolean, named for whether OK was clicked.
/// </summary>
public delegate void UpdateResourceMsgClickDelegate(bool isOkClick);
