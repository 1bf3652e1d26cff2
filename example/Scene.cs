// The host's part: builds the scene that the scripts expect, runs the frames and delivers the
// player's touches and clicks.
using System;
using System.Linq;
using UnityEngine;

public class Scene
{
    /// <summary>
    /// Board width. Build makes Columns * 6 = 30 tiles, so the tile at column x and row y sits at
    /// index y * Columns + x.
    /// </summary>
    public const int Columns = 5;

    GameObject root = new GameObject("UI Root");
    public UITile[] tiles;
    public UISprite[] targetSprites;
    public UIMoreCoins store;
    public UIPrompt prompt;
    public UIMenuTile menuTile;

    /// <summary>
    /// Reads commands until input ends. It echoes each command, runs it, then prints the whole
    /// state. The first second of frames runs every Awake and Start, so the round is set up before
    /// the first print.
    /// </summary>
    public static void Main()
    {
        Scene scene = Build();
        scene.Run(1);
        scene.Print();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            Console.WriteLine("> " + line);
            scene.Execute(line);
            scene.Print();
        }
    }

    public static Scene Build()
    {
        // Reset puts every static field back to its first value. Singletons such as
        // GameManager.ins, the stored prefs and the seeded random generator therefore start fresh
        // for each built scene.
        Engine.Reset();
        return new Scene();
    }

    Scene()
    {
        // The root stays inactive while everything is wired, so no Awake runs early. Activating it
        // at the end wakes all objects at once, with every field already set; for example,
        // UITileManager.Awake needs uiTiles and columns.
        root.SetActive(false);
        tiles = Enumerable.Range(0, Columns * 6).Select(i => Tile()).ToArray();
        UITileManager board = Add<UITileManager>();
        board.uiTiles = tiles;
        board.columns = Columns;
        Refs refs = Add<Refs>();
        refs.uiFindTargetManager = Add<UIFindTargetManager>();
        // Three target slots. UIFindTargetManager.Init sizes its target and timer arrays from this
        // array's length.
        targetSprites = refs.uiFindTargetManager.targetSprites = new[] { Add<UISprite>(), Add<UISprite>(), Add<UISprite>() };
        refs.uiCountdown = Add<UICountdown>();
        refs.uiCountdown.label = Add<UILabel>();
        Add<GameManager>();
        Add<SocialManager>();
        Add<ScreenshotManager>();
        prompt = Add<UIPrompt>();
        prompt.contentLbl = Add<UILabel>();
        prompt.outY = 200;
        menuTile = Add<UIMenuTile>();
        menuTile.grp = Child(root);
        menuTile.sprite = Add<UISprite>(menuTile.grp);
        menuTile.spriteScale = 0.8f;

        UIToast toast = Add<UIToast>();
        // Starts hidden. ShowToast activates it later, just as ShowDialog activates the dialog's
        // group below.
        toast.grp = Child(root, false);
        toast.label = Add<UILabel>(toast.grp);
        UIGenericDialog dialog = Add<UIGenericDialog>();
        dialog.grp = Child(root, false);
        dialog.titleLbl = Add<UILabel>(dialog.grp);
        dialog.contentLbl = Add<UILabel>(dialog.grp);
        dialog.buttonLbls = new[] { Add<UILabel>(dialog.grp), Add<UILabel>(dialog.grp) };

        GameObject window = Child(root, false);
        window.AddComponent<UITransition>();
        store = window.AddComponent<UIMoreCoins>();
        // The prefab has no parent and is inactive, so its own components are never woken or
        // updated; only clones made from it come to life.
        store.itemPrefab = Child(null, false);
        UIMoreCoinItem item = store.itemPrefab.AddComponent<UIMoreCoinItem>();
        item.nameLbl = Add<UILabel>(item.gameObject);
        item.priceLbl = Add<UILabel>(item.gameObject);
        root.SetActive(true);
    }

    /// <summary>
    /// A null parent leaves the object at the top level. An inactive child does not wake until it
    /// is activated.
    /// </summary>
    GameObject Child(GameObject parent, bool active = true)
    {
        GameObject go = new GameObject();
        go.transform.parent = parent?.transform;
        go.SetActive(active);
        return go;
    }

    /// <summary>
    /// Components land under root unless a parent is given, so they wake together when root is
    /// activated.
    /// </summary>
    T Add<T>(GameObject parent = null) where T : Component, new()
    {
        return Child(parent ?? root).AddComponent<T>();
    }

    UITile Tile()
    {
        GameObject go = Child(root);
        go.AddComponent<Animator>();
        UITile tile = go.AddComponent<UITile>();
        tile.grp = Child(go);
        tile.sprite = Add<UISprite>(tile.grp);
        tile.spot = Child(go);
        return tile;
    }

    /// <summary>
    /// Steps fixed 1/30 s frames until the total reaches seconds, about 30 frames per second. Zero
    /// or a negative time runs no frame.
    /// </summary>
    public void Run(float seconds)
    {
        for (float t = 0; t < seconds; t += 1f / 30)
            Engine.Frame(1f / 30);
    }

    public void Execute(string line)
    {
        // The added space makes sure a second word always exists. A bare command such as "close"
        // gets an empty argument, and "tap 2 3" gives "tap" and "2 3 ".
        string[] words = (line + " ").Split(' ', 2);
        // Numeric arguments. Any word that does not parse as an int becomes 0, so "menu x" means
        // index 0.
        int[] n = words[1].Split(' ', StringSplitOptions.RemoveEmptyEntries).Select(s => int.TryParse(s, out int i) ? i : 0).ToArray();
        switch (words[0])
        {
            case "tap":
                // Arguments are column, then row: "tap 2 3" hits index 3 * 5 + 2 = 17. Tiles that
                // are not active in the hierarchy ignore taps.
                GameObject tile = tiles[n[1] * Columns + n[0]].gameObject;
                if (tile.activeInHierarchy)
                    tile.SendMessage("OnPress", true);
                break;
            case "wait":
                // wait runs exactly its own duration and returns early, skipping the extra second
                // that every other command ends with.
                Run(float.Parse(words[1]));
                return;
            case "coins":
                store.Show();
                break;
            case "close":
                store.Hide();
                break;
            case "buy":
                store.items[n[0]].GetComponent<UIMoreCoinItem>().OnPurchase();
                break;
            case "press":
                // Only a dialog that is showing takes a button press; otherwise the command does
                // nothing.
                if (UIGenericDialog.ins.grp.activeSelf)
                    UIGenericDialog.ins.OnButton(n[0]);
                break;
            case "rate":
                if (ReviewManager.ShouldShowRateButton())
                    ReviewManager.Review();
                else
                    Console.WriteLine("There is no rate button.");
                break;
            case "screenshot":
                ScreenshotManager.ins.TakeScreenshot();
                ScreenshotManager.ins.callback = ok => Console.WriteLine("Screenshot " + ok + ": " + ScreenshotManager.ins.GetScreenshotPath());
                break;
            case "leaderboard":
                SocialManager.ShowLeadboard();
                break;
            case "prompt":
                // Trim drops the trailing space that was added before splitting.
                prompt.Prompt(words[1].Trim());
                break;
            case "menu":
                menuTile.Init(Emoji.Objects[n[0]]);
                break;
        }
        // One second of frames after each command lets tweens, delayed calls and coroutines
        // advance before the state is printed.
        Run(1);
    }

    public void Print()
    {
        // Prints one board row per line. An inactive or empty tile prints ".", and each name is
        // padded to 7 characters so the columns line up.
        for (int y = 0; y < tiles.Length; y += Columns)
            Console.WriteLine(string.Concat(tiles.Skip(y).Take(Columns).Select(t => ((t.gameObject.activeSelf ? t.tile.emoji?.shortName : null) ?? ".").PadRight(7))));
        GameData data = GameManager.ins.gameData;
        // Each target sprite name is mapped back to its emoji's short name through Emoji.Objects.
        Console.WriteLine("targets: " + string.Join(" ", targetSprites.Select(s => Emoji.Objects.Find(e => e.spriteName == s.spriteName).shortName))
            + " | score " + data.score + " match " + data.match + " level " + data.level + " countdown " + Refs.ins.uiCountdown.label.text
            + (GameManager.ins.enabled ? "" : " | game over") + " | coins " + Coin.GetCount());
        if (store.Shown)
            Console.WriteLine("store: " + string.Join(" | ", store.items.Where(i => i.activeSelf).Select(i => i.GetComponent<UIMoreCoinItem>()).Select(i => i.name + " " + i.nameLbl.text + " " + i.priceLbl.text)));
        UIGenericDialog dialog = UIGenericDialog.ins;
        if (dialog.grp.activeSelf)
            Console.WriteLine("dialog: " + dialog.titleLbl.text + " - " + dialog.contentLbl.text + string.Concat(dialog.buttonLbls.Where(b => b.gameObject.activeSelf).Select((b, i) => " [" + i + ": " + b.text + "]")));
        if (UIToast.ins.grp.activeSelf)
            Console.WriteLine("toast: " + UIToast.ins.label.text);
        Console.WriteLine("prompt: " + prompt.contentLbl.text + " at y " + prompt.transform.localPosition.y + " | menu tile: " + menuTile.sprite.spriteName + " at scale " + menuTile.sprite.transform.localScale.x);
    }
}
