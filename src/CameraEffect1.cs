/*
 * Passes this camera's rendered image through m_effectMaterial when one is assigned, and otherwise
 * copies it unchanged.
 */
using UnityEngine;

public class CameraEffect1 : MonoBehaviour
{
	public Material m_effectMaterial;

	private void OnRenderImage(RenderTexture source, RenderTexture destination)
	{
		if (this.m_effectMaterial != null)
		{
			Graphics.Blit(source, destination, this.m_effectMaterial);
		}
		else
		{
			Graphics.Blit(source, destination);
		}
	}
}
