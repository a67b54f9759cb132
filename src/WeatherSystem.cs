using UnityEngine;

/// <summary>
/// Picks one entry of weathers at random on Start and applies its skybox and ambient colours;
/// changeWeather repeats the same pick and hides the rain when the new weather is not rainy.
/// </summary>
public class WeatherSystem : MonoBehaviour 
{

	public static WeatherSystem instance;
	public GameObject Rain;
	[System.Serializable]
	public class Weather
	{
		public WeatherType weatherType;
		public Material skybox;
		public Color skyGradient;
		public Color equatorGradient;
		public Color groundGradient;
	}
	public enum WeatherType
	{
		Sunny = 0,
		Cloudy = 1,
		/// <summary>
		/// Rainy is 3 and Night is 2, out of declaration order. Serialized entries store the
		/// number, so renumbering changes existing weathers.
		/// </summary>
		Rainy = 3,
		Night = 2,
		ThickClouds = 4
	}

	[SerializeField]
	public Weather[] weathers;

	// Update is called once per frame
	void Update()
	{
		
	}
	public void Start()
	{
		// Only the first instance becomes the static one; later ones still apply a weather.
		if (instance == null) {
			instance = this;
		}
		// The integer Random.Range excludes the maximum, so index runs 0..Length-1. An empty array
		// throws.
		int index = Random.Range (0, weathers.Length);
		RenderSettings.skybox = weathers [index].skybox;
		RenderSettings.ambientSkyColor = weathers [index].skyGradient;
		RenderSettings.ambientEquatorColor = weathers [index].equatorGradient;
		RenderSettings.ambientGroundColor = weathers [index].groundGradient;
		if (weathers [index].weatherType == WeatherType.Rainy) {
			Rain.SetActive (true);
		}
		Debug.Log ("Rain: " + (int)WeatherType.Rainy + " WeatherType: " + (int)weathers [index].weatherType);
	}
	public void changeWeather()
	{
		int index = Random.Range (0, weathers.Length);
		RenderSettings.skybox = weathers [index].skybox;
		RenderSettings.ambientSkyColor = weathers [index].skyGradient;
		RenderSettings.ambientEquatorColor = weathers [index].equatorGradient;
		RenderSettings.ambientGroundColor = weathers [index].groundGradient;
		if (weathers [index].weatherType == WeatherType.Rainy) {
			Rain.SetActive (true);
		} else {
			Rain.SetActive (false);
		}
		Debug.Log ("Rain: " + (int)WeatherType.Rainy + " WeatherType: " + (int)weathers [index].weatherType);
	}
}
