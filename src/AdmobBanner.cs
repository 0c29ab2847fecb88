using UnityEngine;

[System.Serializable]
public class AdmobBanner : MonoBehaviour {

	public string publisherId = "YOUR_ADMOB_PUBLISHER_ID";
	
	public float refreshRate = 60;
	
	public string testDevice = "test_device_code_here";
	
	// At the start of the scene we initialize the connection to Google.
	void Start () {
		// Placeholder publisher and test-device values are passed through unchanged, so they must
		// be set in the inspector before ads can load.
		AdBannerObserver.Initialize(publisherId, testDevice, refreshRate);
	}	
}
