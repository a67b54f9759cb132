using UnityEngine;

namespace ChartboostSDK
{
	/// <summary>
	/// Implicit values 0 to 2; Ignore is the default.
	/// </summary>
	public enum CBStatusBarBehavior
	{
		Ignore,			// Ignore the visibility state of the status bar and allow it to be visible on subsequent views								
		RespectButtons, // Respect the visibility state of the status bar when any button is pressed and remain that way until until orientation change.																
		Respect			// Respect the visibility state of the status bar						
	};
	
	/// <summary>
	/// Values are explicit, 1 to 5, so reordering members keeps their numbers.
	/// </summary>
	public enum CBLevelType{
		HIGHEST_LEVEL_REACHED = 1,	//	Highest level reached by a player, in a game.
									//	Examples: Battle Nations, Zynga
		CURRENT_AREA = 2,	//	Current area that a player is in
							//	Examples: Brothers in Arms 3
		CHARACTER_LEVEL = 3,	//	Current level of the player's character
								//	Examples: Dungeon Hunter, Ski Safari 
		OTHER_SEQUENTIAL = 4, // There are other level types that do not fall into the three categories listed previously
		/// <summary>
		/// For level types that have no order, unlike OTHER_SEQUENTIAL.
		/// </summary>
		OTHER_NONSEQUENTIAL	= 5,				
	};
	
	/// <summary>
	/// Implicit values 0 to 3; UriInvalid is the default.
	/// </summary>
	public enum CBClickError
	{
		UriInvalid,			// URI cannot be parsed to produce a valid URL.
		UriUnrecognized,	// URI scheme is not http or https.
		AgeGateFailure,		// Age gate failed or was cancelled.
		Internal			// An error was returned by Chartboost.
	}
}
