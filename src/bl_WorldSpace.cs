/*
 * Draws an editor gizmo box matching this object's RectTransform size while the object is
 * selected.
 */
using UnityEngine;
using UnityEngine.UI;

public class bl_WorldSpace : MonoBehaviour
{
    [Header("Use UI editor Tool for scale the wordSpace")]
    public Color GizmoColor = new Color(1, 1, 1, 0.75f);

    void OnDrawGizmosSelected()
    {
        RectTransform rect = this.GetComponent<RectTransform>();
        Vector3 size = rect.sizeDelta;
        Vector3 position = rect.localPosition;
        Gizmos.color = GizmoColor;
        // Maps the rect's width and height onto x and z with a fixed thickness of 2, drawn filled
        // and then outlined.
        Gizmos.DrawCube(position, new Vector3(size.x, 2, size.y));
        Gizmos.DrawWireCube(position, new Vector3(size.x, 2, size.y));
    }
}
