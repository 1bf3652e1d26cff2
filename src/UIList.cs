/*
 * Keeps one item object per list entry. It clones itemPrefab under this object only when the list
 * outgrows the pool and deactivates extras rather than destroying them. A list of 3 after one of 5
 * hides items 3 and 4 for later reuse. MakeItem is then called with each item, entry and index.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UIList : MonoBehaviour
{
    public GameObject itemPrefab;
    public List<GameObject> items = new List<GameObject>();

    public void MakeList(IList list)
    {
        for (int i = 0; i < list.Count; i++)
        {
            if (i == items.Count)
                items.Add(NGUITools.AddChild(gameObject, itemPrefab));
            items[i].SetActive(true);
            MakeItem(items[i], list[i], i);
        }
        for (int i = list.Count; i < items.Count; i++)
            items[i].SetActive(false);
    }

    public virtual void MakeItem(GameObject itemGo, object dataObj, int index)
    {
    }
}
