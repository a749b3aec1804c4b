/*
 * Converts a normalized viewport point into a position centered on a RectTransform's size.
 */
using UnityEngine;

namespace MiniMapV2
{
    /// <summary>
    /// Store methods useful of the asset
    /// </summary>
    public static class bl_MiniMapUtils
    {
        public static Vector3 CalculateMiniMapPosition(Vector3 viewPoint, RectTransform maxAnchor)
        {
            // Scales the 0-1 coordinates by the size, then subtracts half of it: x 0.75 on width
            // 200 gives 150 - 100 = 50. The z value becomes 0.
            viewPoint = new Vector2((viewPoint.x * maxAnchor.sizeDelta.x) - (maxAnchor.sizeDelta.x * 0.5f),
                                    (viewPoint.y * maxAnchor.sizeDelta.y) - (maxAnchor.sizeDelta.y * 0.5f));
            return viewPoint;
        }
    }
}
