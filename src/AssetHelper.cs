/*
 * Loads a chapter background image from the Icon_Chapter folder through the image pool and, once
 * it arrives, shows it on the given UI texture as a Texture2D.
 */
using library.asset;
using UnityEngine;

public static class AssetHelper
{
	public static void LoadChapterBgTexture(UITexture texture, string bgName)
	{
		LoadCallBackHandler handler = delegate(HandlerParam param)
		{
			UIHelper.UpdateTexture(texture, param.assetObj as Texture2D);
		};
		AssetPool.Instance.Image.LoadAsset<Texture>("Icon_Chapter/" + bgName, handler, new object[]
		{
			"SelectedImage"
		}, false, true, true);
	}
}
