using UnityEngine;

/// <summary>
/// The minimap marker of the object it sits on. The marker is made under the object named
/// "MiniMap" when that one is active, so it shows and hides with the minimap.
/// </summary>
public class bl_MiniMapItem : MonoBehaviour
{
    GameObject Marker;

    void Start()
    {
        Marker = new GameObject(gameObject.name + "Marker");
        GameObject map = GameObject.Find("MiniMap");
        if (map != null)
            Marker.transform.parent = map.transform;
    }

    public void HideItem()
    {
        Marker.SetActive(false);
    }
}
