// Stand-in for the Unity Standard Assets image effects (part of the engine's renderer, plain):
// RenderDistortion sets the distortion's angle, centre and radius on the material and fills the
// destination from the source.
using System;
using UnityEngine;

namespace UnityStandardAssets.ImageEffects
{
    public class ImageEffectBase : MonoBehaviour
    {
        Material effectMaterial;

        public Material material => effectMaterial ??= new Material();
    }

    public static class ImageEffects
    {
        public static void RenderDistortion(Material material, RenderTexture source, RenderTexture destination, float angle, Vector2 center, Vector2 radius)
        {
            material.SetFloat("_Angle", angle);
            material.SetFloat("_CenterX", center.x);
            material.SetFloat("_CenterY", center.y);
            material.SetFloat("_RadiusX", radius.x);
            material.SetFloat("_RadiusY", radius.y);
            Array.Copy(source.pixels, destination.pixels, Math.Min(source.pixels.Length, destination.pixels.Length));
        }
    }
}
