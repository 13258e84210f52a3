using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;

/// <summary>
/// Shows an ad and, when it closes, loads a random level by build index.
/// </summary>
public class AdManagerRandom : MonoBehaviour {

	[SerializeField]
	string gameID = "YOUR_UNITY_ADS_GAME_ID";

    int randomLevel;

	private void Awake()
	{
		Advertisement.Initialize (gameID, true);
	}

	/// <summary>
	/// An empty zone becomes null, so the default placement is used. When no ad is ready, a level
	/// loads as after a failed ad.
	/// </summary>
	public void ShowAd (string zone = "")
	{
		if (string.Equals (zone, ""))
			zone = null;

		ShowOptions options = new ShowOptions ();
		options.resultCallback = AdCallbackhandler;

		if (Advertisement.isReady (zone)) 
		{
			Advertisement.Show (zone, options);
		}
		else
			AdCallbackhandler (ShowResult.Failed);
	}

	void AdCallbackhandler (ShowResult result)
	{
		// The maximum is excluded, so every result loads a build index from 7 to 35.
		randomLevel = UnityEngine.Random.Range(7, 36);
		switch (result) 
		{
		case ShowResult.Finished:
			
                UnityEngine.Application.LoadLevel(randomLevel);            
            break;
		case ShowResult.Skipped:
			UnityEngine.Application.LoadLevel(randomLevel);
			break;
		case ShowResult.Failed:
                UnityEngine.Application.LoadLevel(randomLevel);
			break;
		}
	}

	/// <summary>
	/// Holds time at zero until the ad stops showing.
	/// </summary>
	IEnumerator WaitForAd()
	{
		float currentTimeScale = Time.timeScale;
		Time.timeScale = 0;

		yield return null;

		while (Advertisement.isShowing)
			yield return null;

		Time.timeScale = currentTimeScale;
	}

}
