using UnityEngine;

public class StopListening : MonoBehaviour {

	private AndroidJavaClass audioRecorderActivityJavaClass;
	// Use this for initialization
	void Start () {
		audioRecorderActivityJavaClass = new AndroidJavaClass("com.starlight.talkingbunny.TalkingJasperUnityPlayerNativeActivity");
	}

	/// <summary>
	/// Button handler that makes the same static Java call used before gestures to pause listening.
	/// </summary>
	void OnClick () {
		Debug.Log ("StopListening called");
		audioRecorderActivityJavaClass.CallStatic("stopListening");
	}

	// Update is called once per frame
	void Update () {
	
	}
}
