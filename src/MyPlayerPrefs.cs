/*
 * PlayerPrefs key names for the unlocked-level count, the XP balance and per-bus ownership; other
 * code also builds bus keys as "Bus"+number.
 */
using UnityEngine;

public class MyPlayerPrefs:MonoBehaviour
{
    public static string levelsUnlocked = "LevelsUnlocked";
    public static string XPs = "Xps";
    public static string Bus1 = "Bus1";
    public static string Bus2 = "Bus2";
    public static string Bus3 = "Bus3";
    public static string Bus4 = "Bus4";
}
