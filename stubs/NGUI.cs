// Replacement for the NGUI user-interface library: widgets keep their values; nothing is drawn or heard.
using UnityEngine;

public class UISprite : MonoBehaviour
{
    public string spriteName;
    public Color color = Color.white;

    // The sprites are missing art, so their native size is taken as one.
    public void MakePixelPerfect()
    {
        transform.localScale = Vector3.one;
    }
}

public class UILabel : MonoBehaviour
{
    public string text;
}

public static class NGUITools
{
    public static T FindInParents<T>(GameObject go) where T : Component
    {
        for (Transform t = go.transform; t != null; t = t.parent)
        {
            T found = t.GetComponent<T>();
            if (found != null)
                return found;
        }
        return null;
    }

    public static void PlaySound(AudioClip clip, float volume, float pitch)
    {
    }

    public static GameObject AddChild(GameObject parent, GameObject prefab)
    {
        GameObject go = Object.Instantiate(prefab);
        go.transform.parent = parent.transform;
        go.transform.localPosition = Vector3.zero;
        go.transform.localScale = Vector3.one;
        return go;
    }
}
