/*
 * Displays an emoji's sprite on a menu tile at its native pixel size, then scaled uniformly by
 * spriteScale.
 */
using UnityEngine;

public class UIMenuTile : MonoBehaviour
{
	public GameObject grp;
	public UISprite sprite;

	public float spriteScale;

	public void Init(Emoji emoji)
	{
		sprite.spriteName = emoji.spriteName;
		sprite.MakePixelPerfect();
		sprite.transform.localScale = new Vector3(spriteScale, spriteScale, 1f);
	}
}
