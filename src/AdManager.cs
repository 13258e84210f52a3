/*
 * Initializes the ads service on wake. ShowAd plays an ad in the given placement and sends every
 * outcome, including the case where no ad is ready, to AdCallbackhandler. AdCallbackhandler always
 * loads the scene named by levelLoad. Only a finished ad also adds lives to the shared
 * ShowText.lifes counter.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;

public class AdManager : MonoBehaviour {

	[SerializeField]
	string gameID = "YOUR_UNITY_ADS_GAME_ID";
    public string levelLoad;

	private void Awake()
	{
		Advertisement.Initialize (gameID, true);
	}

	public void ShowAd (string zone = "")
	{
		// An empty zone becomes null, so the default placement is used.
		if (string.Equals (zone, ""))
			zone = null;

		ShowOptions options = new ShowOptions ();
		options.resultCallback = AdCallbackhandler;

		// If no ad is ready, nothing is shown and the scene loads as after a failed ad.
		if (Advertisement.isReady (zone)) 
		{
			Advertisement.Show (zone, options);
		}
		else
			AdCallbackhandler (ShowResult.Failed);
	}

	void AdCallbackhandler (ShowResult result)
	{
		switch (result) 
		{
		case ShowResult.Finished:
                
                UnityEngine.Application.LoadLevel(levelLoad);
           
            // With int arguments Random.Range excludes the maximum, so 1 to 4 lives are added.
            ShowText.lifes += UnityEngine.Random.Range(1, 5);
			break;
		case ShowResult.Skipped:
			UnityEngine.Application.LoadLevel(levelLoad);
			break;
		case ShowResult.Failed:
                UnityEngine.Application.LoadLevel(levelLoad);
			break;
		}
	}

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
