// This script is to precisely calculate wether a render is visible on the camera

using UnityEngine;

//the below script can be used to simplify checking if a specific gameObject is within camera frustum
public static class RendererExtensions
{
    /// <summary>
    /// Tests the renderer's world AABB against the frustum, so a partly visible box, or one
    /// overlapping only by its bounds, counts as visible.
    /// </summary>
    public static bool IsVisibleFrom(this Renderer renderer, Camera camera)
    {
        Plane[] planes = GeometryUtility.CalculateFrustumPlanes(camera);
        return GeometryUtility.TestPlanesAABB(planes, renderer.bounds);
    }
}
