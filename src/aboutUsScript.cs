/*
 * Button handlers for an about screen that open external pages in the browser or store. The
 * social, policy and more handlers play the shared click sound first, while the four game handlers
 * open their store pages without it.
 */
using UnityEngine;

public class aboutUsScript : MonoBehaviour {

	/// <summary>
	/// Must be assigned in the Inspector; every handler that plays the click sound calls it before
	/// OpenURL, so a missing reference throws and the page never opens.
	/// </summary>
	public SoundManager soundManager;

	public void PrivacyPolicyButtonClicked()
	{
		soundManager.PlayButtonClickSound ();
		Application.OpenURL( "http://studio.example/privacy-policy/");
	}

	public void facebookButtonClicked()
	{
		soundManager.PlayButtonClickSound ();
		Application.OpenURL("https://www.facebook.com/examplestudio");
	}

	public void twitterButtonClicked()
	{
		soundManager.PlayButtonClickSound ();
		Application.OpenURL("https://twitter.com/examplestudio");
	}

	public void gPlusButtonClicked()
	{
		soundManager.PlayButtonClickSound ();
		Application.OpenURL("https://plus.google.com/+ExampleStudioChannel/posts");
	}

	public void youtubeButtonClicked()
	{
		soundManager.PlayButtonClickSound ();
		Application.OpenURL("https://www.youtube.com/user/examplestudio");
	}

	public void moreButtonClicked()
	{
		soundManager.PlayButtonClickSound ();
        // The destination comes from the ConsoliAds singleton at click time rather than from a
        // fixed string.
        Application.OpenURL(ConsoliAds.Instance.MoreFunURL());
	}

	public void crossButtonClicked()
	{

	}
	/// <summary>
	/// The four game handlers open fixed Play Store listings and, unlike the handlers above, play
	/// no click sound.
	/// </summary>
	public void game1Clicked()
	{
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.examplestudio.supermarketcarparking&hl=en");
	}
	public void game2Clicked()
	{
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.examplestudio.army.cargo.truck.transport&hl=en");
	}
	public void game3Clicked()
	{
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.examplestudio.transportertruckcargodriver&hl=en");
	}
	public void game4Clicked()
	{
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.examplestudio.cargo.truck.extreme.hill.driving&hl=en");
	}



}
