/*
 * Pairs a short display name with a sprite name and holds the fixed list of emoji in play. Code
 * elsewhere compares Emoji by reference, so only these shared instances match one another.
 */
using System.Collections.Generic;

public class Emoji
{
    public string spriteName;
    public string shortName;

    public Emoji(string shortName, string spriteName)
    {
        this.shortName = shortName;
        this.spriteName = spriteName;
    }

    /// <summary>
    /// UITileManager fills tiles with random picks from this list. Scene.Print looks a target up
    /// here by sprite name and takes the first entry that matches.
    /// </summary>
    public static List<Emoji> Objects = new List<Emoji>
    {
        new Emoji("smile", "emoji_1f604"),
        new Emoji("wink", "emoji_1f609"),
        new Emoji("cool", "emoji_1f60e"),
        new Emoji("cry", "emoji_1f622"),
        new Emoji("angry", "emoji_1f620"),
        new Emoji("cat", "emoji_1f431"),
        new Emoji("dog", "emoji_1f436"),
        new Emoji("frog", "emoji_1f438"),
        new Emoji("apple", "emoji_1f34e"),
        new Emoji("pizza", "emoji_1f355"),
        new Emoji("star", "emoji_2b50"),
        new Emoji("heart", "emoji_2764"),
    };
}
