/*
 * Owns the board. Awake binds each UITile to a Tile at column i % columns and row i / columns;
 * index 7 with 5 columns is x 2, y 1. OnFillEmpty gives every empty tile a random emoji, and
 * ActiveUITiles turns on up to count inactive tiles in array order.
 */
using UnityEngine;

public class UITileManager : MonoBehaviour
{
    public static UITileManager ins;

    public UITile[] uiTiles;
    public int columns;

    void Awake()
    {
        ins = this;
        for (int i = 0; i < uiTiles.Length; i++)
            uiTiles[i].Bind(new Tile(i % columns, i / columns));
    }

    public void OnFillEmpty()
    {
        foreach (UITile uiTile in uiTiles)
        {
            if (!uiTile.tile.IsEmpty)
                continue;
            uiTile.tile.emoji = Emoji.Objects[Random.Range(0, Emoji.Objects.Count)];
            uiTile.Init();
            uiTile.ZoomInTile();
        }
    }

    public void ActiveUITiles(int count)
    {
        foreach (UITile uiTile in uiTiles)
        {
            if (count == 0)
                return;
            if (uiTile.tile.active)
                continue;
            uiTile.SetActive(true);
            count--;
        }
    }
}
