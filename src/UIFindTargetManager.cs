/*
 * Keeps one target emoji per target sprite. Each is drawn at random from emoji on active tiles and
 * differs from the other targets while other candidates exist. Init fills every slot once the
 * board is ready, and TrySolve replaces a matched target and restarts its timer. Update hints the
 * tiles of any target left unsolved for HintTime seconds.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIFindTargetManager : MonoBehaviour
{
    public UISprite[] targetSprites;

    Emoji[] targets;
    float[] timeElapsed;

    public void Init()
    {
        targets = new Emoji[targetSprites.Length];
        timeElapsed = new float[targetSprites.Length];
        for (int i = 0; i < targets.Length; i++)
            SetTarget(i, PickTarget(null));
    }

    void Update()
    {
        for (int i = 0; i < targets.Length; i++)
        {
            // The hint fires only on the frame when the elapsed time first reaches HintTime. With
            // 1/30 s frames, 4.99 becomes 5.023 and hints once; later frames see hinted as true
            // and skip.
            bool hinted = timeElapsed[i] >= Settings.HintTime;
            timeElapsed[i] += Time.deltaTime;
            if (hinted || timeElapsed[i] < Settings.HintTime)
                continue;
            foreach (UITile uiTile in UITileManager.ins.uiTiles)
                if (uiTile.tile.active && uiTile.tile.emoji == targets[i])
                    uiTile.Hint();
        }
    }

    public bool TrySolve(Emoji emoji)
    {
        // Lookup is by reference. An emoji that is not a current target returns false and changes
        // nothing.
        int i = Array.IndexOf(targets, emoji);
        if (i < 0)
            return false;
        SetTarget(i, PickTarget(emoji));
        return true;
    }

    public void SetTimeElapsedToAllTargets(float t)
    {
        Array.Fill(timeElapsed, t);
    }

    void SetTarget(int i, Emoji emoji)
    {
        targets[i] = emoji;
        timeElapsed[i] = 0;
        targetSprites[i].spriteName = emoji.spriteName;
    }

    // A shown emoji that is not a target yet; the solved one only when no other is shown.
    Emoji PickTarget(Emoji solved)
    {
        List<Emoji> candidates = new List<Emoji>();
        foreach (UITile uiTile in UITileManager.ins.uiTiles)
        {
            Emoji emoji = uiTile.tile.emoji;
            if (uiTile.tile.active && emoji != null && emoji != solved && Array.IndexOf(targets, emoji) < 0)
                candidates.Add(emoji);
        }
        return candidates.Count == 0 ? solved : candidates[UnityEngine.Random.Range(0, candidates.Count)];
    }
}
