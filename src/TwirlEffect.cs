/*
 * Distorts each rendered frame, in edit mode too, by passing angle, center and radius with the
 * base class material to ImageEffects.RenderDistortion.
 */
using UnityEngine;
using UnityStandardAssets.ImageEffects;

[ExecuteInEditMode]
public class TwirlEffect : ImageEffectBase {
	public Vector2 radius = new Vector2(0.3f, 0.3f);
	public float angle = 50f;
	public Vector2 center = new Vector2(0.5f, 0.5f);

    private void OnRenderImage(RenderTexture source, RenderTexture destination)
	{
		ImageEffects.RenderDistortion(this.material, source, destination, this.angle, this.center, this.radius);
	}
}
