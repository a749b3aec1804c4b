using UnityEngine;
using MiniMapV2;

/// <summary>
/// Each constructor sets only one source. The other keeps its default: Vector3.zero for Position,
/// null for Target. The remaining field defaults apply to both.
/// </summary>
public class bl_MMItemInfo
{
    /// <summary>
    /// Position in the world space (Ignored if Target != Null)
    /// </summary>
    public Vector3 Position;
    /// <summary>
    /// Transform to track the position (Target is high priority than Position)
    /// </summary>
    public Transform Target;
    /// <summary>
    /// Should item able to interact with the mouse clicks
    /// </summary>
    public bool Interactable = false;
    /// <summary>
    /// Sprite for the Item (Null ignored)
    /// </summary>
    public Sprite Sprite = null;
    /// <summary>
    /// Size of the Item
    /// </summary>
    public float Size = 12;
    /// <summary>
    /// Color of the Item
    /// </summary>
    public Color Color = new Color(1, 1, 1, 0.95f);
    /// <summary>
    /// Type of effect to apply to the Item
    /// </summary>
    public ItemEffect Effect = ItemEffect.Fade;
    public bl_MMItemInfo(Vector3 position)
    {
        this.Position = position;
    }
    public bl_MMItemInfo(Transform target)
    {
        this.Target = target;
    }
}
