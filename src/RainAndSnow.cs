/*
 * Picks the weather once at scene start. Random.Range(0, 10) returns 0 to 9: a 1 or 9 (20%) gives
 * rain, a 3 or 7 (20%) gives snow, and the other six values leave the day lighting untouched. Both
 * weather cases go through CommonSettings, which swaps the directional light, ambient colour and
 * skybox, then turns on the rain or snow camera according to isRain.
 */
using UnityEngine;

public class RainAndSnow : MonoBehaviour
{
    public GameObject DirectionalLightDay;
    public GameObject DirectionalLightRainandSnow;
    public GameObject rainCamera;
    public GameObject snowCamera;
    public Material rainAndSnowSkybox;

    public bool isRain;

    // Use this for initialization
    void Start()
    {
        int rain = Random.Range(0, 10);
        if (rain == 1 || rain == 9)
        {
            isRain = true;
            CommonSettings();

        }
        else if (rain == 3 || rain == 7)
        {
            isRain = false;
            CommonSettings();
        }
    }

    void CommonSettings()
    {
        DirectionalLightDay.SetActive(false);
        DirectionalLightRainandSnow.SetActive(true);
        RenderSettings.ambientLight = new Color(0.6901961f, 0.6666667f, 0.6078432f);
        RenderSettings.skybox = rainAndSnowSkybox;
        if (isRain)
        {
            Rain();
        }
        else
        {
            Snow();
        }
    }

    void Rain()
    {
        rainCamera.SetActive(true);
    }

    void Snow()
    {
        snowCamera.SetActive(true);
    }
}
