// Stand-in for the NGUI widgets the scripts call: UILabel, UISprite, UIGrid, UIScrollView and
// NGUITools.AddChild. There is no atlas or renderer: a sprite is its name.
using UnityEngine;

public class UILabel : MonoBehaviour
{
    public string text;
}

public class UISprite : MonoBehaviour
{
    public string spriteName;

    // No atlas: nothing to size.
    public void MakePixelPerfect() { }
}

public class UIGrid : MonoBehaviour
{
    public float cellHeight = 100f;

    // Lays the active children out in a column.
    public void Reposition()
    {
        int row = 0;
        foreach (Transform child in transform.children)
            if (child.gameObject.activeSelf)
                child.localPosition = new Vector3(0, -cellHeight * row++, 0);
    }
}

public class UIScrollView : MonoBehaviour
{
    // No scroll offset to reset.
    public void ResetPosition() { }
}

public static class NGUITools
{
    public static GameObject AddChild(GameObject parent, GameObject prefab)
    {
        GameObject go = Object.Instantiate(prefab);
        go.transform.SetParent(parent.transform);
        go.transform.localPosition = new Vector3(0, 0, 0);
        go.transform.localScale = new Vector3(1, 1, 1);
        return go;
    }
}
