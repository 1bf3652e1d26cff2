/*
 * Records a paid user by storing 1 under Settings.PrefPaidUser.
 */
using UnityEngine;

public static class AppManager
{
    public static void SetPaidUser()
    {
        PlayerPrefs.SetInt(Settings.PrefPaidUser, 1);
        PlayerPrefs.Save();
    }
}
