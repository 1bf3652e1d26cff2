/*
 * Drives the on-screen look of one grid cell for the Tile model that Bind attaches. Init clears
 * any leftover tweens, animation and transforms, then shows the object only if the tile is
 * non-empty and active. A press asks the target manager to solve with the tile's emoji. On a miss
 * it takes time off the countdown and shakes the tile. On a hit it adds score, activates more
 * tiles and clears the emoji, then plays the grow-and-shrink removal and times the manager's
 * OnFillEmpty call to its end. Scale and move tween ids are kept so that later calls can cancel
 * the running tweens.
 */
using System;
using UnityEngine;

public class UITile : MonoBehaviour
{
    public Tile tile;
    /// <summary>
    /// Blocks further presses once this tile has been matched; only Init sets it back to false.
    /// </summary>
    bool isDone;
    public bool moved;

    public AudioClip correctAudioClip;
    public AudioClip incorrectAudioClip;

    public GameObject grp;
    public UISprite sprite;
    public GameObject spot;

    private Animator animator;

    public float spriteScale = 1f;
    [Range(0, 1)]
    public float volume = 1;

    /// <summary>
    /// -1 means no tween is being tracked; both Cancel methods reset the ids to it.
    /// </summary>
    int scaleTweenId = -1;
    int moveTweenId = -1;

    /// <summary>
    /// Durations are in seconds, e.g. 55F / 1000 = 0.055 s.
    /// </summary>
    private static float kEliminateDelay = 55F / 1000;

    private static float kEliminateGrowDuration = 300F / 1000;

    private static float kEliminateShrinkDuration = 200F / 1000;
    private static float kZoomInDuration = 500F / 1000;
    private static float kDropDuration = 700F / 1000;

    private static float kActiveTileDuration = 700F / 1000;

    void Awake()
    {
        animator = GetComponent<Animator>();
    }

    public void Bind(Tile tile)
    {
        this.tile = tile;
    }

    public void Init()
    {
        // Stops a removal, scale or move left over from the tile's last use, so it cannot shrink
        // or move the freshly reset tile.
        CancelInvoke("EliminateTile");
        CancelScaleTween();
        CancelMoveTween();

        // animation
        animator.CrossFade("Normal", 0);

        grp.transform.localPosition = Vector3.zero;
        grp.transform.localEulerAngles = Vector3.zero;
        grp.transform.localScale = Vector3.one;

        // An empty tile keeps its old sprite name, but the SetActive call below hides it.
        if (!tile.IsEmpty)
        {
            sprite.spriteName = tile.emoji.spriteName;
            sprite.MakePixelPerfect();
            sprite.transform.localScale = new Vector3(spriteScale, spriteScale, 1);
            sprite.transform.SetEulerAngleZ(tile.eulerAngleZ);
        }

        sprite.color = Color.white;
        spot.SetActive(false);

        gameObject.SetActive(!tile.IsEmpty && tile.active);
        isDone = false;
    }

    public void SetActive(bool isActive)
    {
        tile.active = isActive;
        gameObject.SetActive(!tile.IsEmpty && tile.active);

        if (isActive)
        {
            // Only activation pops the tile in from zero scale; deactivating just hides it.
            grp.transform.localScale = Vector3.zero;
            LeanTween.scale(grp, Vector3.one, kActiveTileDuration).setEase(LeanTweenType.easeOutQuad);
        }
    }

    void OnPress(bool isPress)
    {
        // Acts only on press-down, and not after a match or while the GameManager component is
        // disabled.
        if (!isPress || isDone || !GameManager.ins.enabled)
            return;

        GameData gameData = GameManager.ins.gameData;

        bool success = Refs.ins.uiFindTargetManager.TrySolve(tile.emoji);

        if (!success)
        {
            gameData.countdown -= Settings.IncorrectMatchPunish;
            Shake();
            NGUITools.PlaySound(incorrectAudioClip, volume, 1);
            return;
        }

        gameData.match++;
        // At level 3, for example, a match scores ScorePerMatch + 2 × ScoreAddPerLevel.
        gameData.score += Settings.ScorePerMatch + (gameData.level - 1) * Settings.ScoreAddPerLevel;

        Refs.ins.uiCountdown.OnMatch();

        UITileManager.ins.ActiveUITiles(Settings.TileActiveAdd);

        tile.emoji = null;
        Invoke("EliminateTile", kEliminateDelay);
        isDone = true;

        // Fires 0.055 + 0.3 + 0.2 = 0.555 s after the press, just as the shrink tween ends.
        UITileManager.ins.Invoke("OnFillEmpty", kEliminateDelay + kEliminateGrowDuration + kEliminateShrinkDuration);

        Refs.ins.uiFindTargetManager.SetTimeElapsedToAllTargets(-1);

        NGUITools.PlaySound(correctAudioClip, volume, 1);
    }

    public void EliminateTile()
    {
        EliminateGrow();
    }

    void EliminateGrow()
    {
        // Grows to 1.54× over 0.3 s, then EliminateShrink shrinks it to zero over 0.2 s.
        scaleTweenId = LeanTween.scale(grp, 1.54f * Vector3.one, kEliminateGrowDuration).setOnComplete(
            () => { EliminateShrink(); }).setEase(LeanTweenType.easeOutQuad).id;
    }

    void EliminateShrink()
    {
        // When it finishes, OnEliminateTileFinish clears the id and hides the object.
        scaleTweenId = LeanTween.scale(grp, Vector3.zero, kEliminateShrinkDuration)
            .setOnComplete(OnEliminateTileFinish).setEase(LeanTweenType.easeInQuad).id;
    }

    void OnEliminateTileFinish()
    {
        scaleTweenId = -1;
        gameObject.SetActive(false);
    }

    public void Bump()
    {
        animator.CrossFade("Tile Bump", 0);
    }

    public void Hint()
    {
        animator.CrossFade("Tile Hint", 0);
    }

    public void DropTile()
    {
        ResetTilePositionSmooth(kDropDuration, LeanTweenType.easeOutBounce);
    }

    public void ZoomInTile()
    {
        grp.transform.localScale = Vector3.zero;
        LeanTween.scale(grp, Vector3.one, kZoomInDuration).setEase(LeanTweenType.easeOutQuad);
    }

    public void ResetTilePositionSmooth(float duration, LeanTweenType ease = LeanTweenType.easeInOutQuad)
    {
        CancelMoveTween();
        // Y is negated so that higher rows sit lower on screen; tile (2, 3) moves to
        // (2·kTileSizeW, −3·kTileSizeH).
        var toPos = new Vector3(tile.x * Settings.kTileSizeW, tile.y * -Settings.kTileSizeH);
        moveTweenId = LeanTween.moveLocal(gameObject, toPos, duration).setEase(ease).id;
    }

    public void Shake()
    {
        animator.CrossFade("Tile Shake", 0);
    }

    public void CancelScaleTween()
    {
        LeanTween.cancel(grp, scaleTweenId);
        scaleTweenId = -1;
    }

    public void CancelMoveTween()
    {
        // Move tweens run on gameObject and scale tweens on grp, so each cancel works on its own
        // object.
        LeanTween.cancel(gameObject, moveTweenId);
        moveTweenId = -1;
    }

    public void ShowSpot()
    {
        spot.SetActive(true);
        // The spot starts at 20× size, shrinks to 1 over 0.5 s and is hidden 1.2 s later, 1.7 s
        // after the call.
        spot.transform.localScale = new Vector3(20, 20, 20);

        float toZoom = 500 / 1000F;
        LeanTween.scale(spot, Vector3.one, toZoom).setEase(LeanTweenType.easeOutQuad);

        LeanTween.delayedCall(gameObject, toZoom + 1.2f, () =>
        {
            spot.SetActive(false);
        });
    }

    [ContextMenu("Debug Info")]
    public void DebugInfo()
    {
        // A tile with no emoji logs an empty name.
        Debug.Log(string.Format("{0}, {1} {2}", tile.x, tile.y,
            tile.emoji == null ? null : tile.emoji.shortName));
    }
}
