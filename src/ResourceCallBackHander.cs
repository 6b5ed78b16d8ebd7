/*
 * Callback signature where Object means UnityEngine.Object through the using directive.
 */
using UnityEngine;

public delegate void ResourceCallBackHander(object blso, string bundleResName, Object obj, LoadCallBackHandler loadCallBack, HandlerParam HP, bool loadAssets);
