/*
 * Static fields that carry the chosen level, bus, target scene and video-reward mode across scene
 * loads.
 */
using UnityEngine;

public class MyGameConstants : MonoBehaviour
{
    public static int levelNo = 1;
    public static int busNo = 1;
    public static int sceneToLoad = 1;
    public static bool isWatchVideoLevel = false;

    public static bool xpProvided = false;
}
