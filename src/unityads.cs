using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// Initializes Unity Ads at start-up and shows an ad if one is already loaded.
/// </summary>
public class unityads : MonoBehaviour {

	// Use this for initialization
	void Start () {
		Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID", false);
		
		// Right after Initialize an ad is often not ready yet, so this Show may be skipped.
		if (Advertisement.IsReady())
		{
			Advertisement.Show();	
		}
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
}
