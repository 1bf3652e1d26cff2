/*
 * Stores the coin balance in player preferences. An unset balance reads as zero, and every set is
 * saved at once.
 */
using UnityEngine;

public static class Coin
{
    const string PrefCoin = "coin";

    public static int GetCount()
    {
        return PlayerPrefs.GetInt(PrefCoin, 0);
    }

    public static void SetCount(int count)
    {
        PlayerPrefs.SetInt(PrefCoin, count);
        PlayerPrefs.Save();
    }
}
