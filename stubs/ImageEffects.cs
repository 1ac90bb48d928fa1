// Small working replacements of the standard image-effect base class and its distortion helper
// (outside code, not here). There is no renderer: a blit records on the destination what the frame went
// through (see Graphics.Blit in UnityEngine.cs).
using UnityEngine;

public class ImageEffectBase : MonoBehaviour
{
	public Shader shader;
	Material made;

	// Made from the shader on first use.
	protected Material material => made ??= new Material(shader);
}

public static class ImageEffects
{
	public static void RenderDistortion(Material material, RenderTexture source, RenderTexture destination, float angle, Vector2 center, Vector2 radius)
	{
		material.SetFloat("_Angle", angle);
		material.SetVector("_Center", center);
		material.SetVector("_Radius", radius);
		Graphics.Blit(source, destination, material);
	}
}
