/*
 * Runs the same RenderDistortion pass as TwirlEffect, with a wider default radius of 0.4;
 * ImageEffectBase supplies the material.
 */
using UnityEngine;
using UnityStandardAssets.ImageEffects;

[ExecuteInEditMode]
public class VortexEffect : ImageEffectBase {
	public Vector2 radius = new Vector2(0.4f, 0.4f);
	public float angle = 50f;
	public Vector2 center = new Vector2(0.5f, 0.5f);

    private void OnRenderImage(RenderTexture source, RenderTexture destination)
	{
		ImageEffects.RenderDistortion(this.material, source, destination, this.angle, this.center, this.radius);
	}
}
