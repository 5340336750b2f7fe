using UnityEngine;

public class StartListening : MonoBehaviour {

	private AndroidJavaClass audioRecorderActivityJavaClass;
	// Use this for initialization
	void Start () {
		audioRecorderActivityJavaClass = new AndroidJavaClass("com.starlight.talkingbunny.TalkingJasperUnityPlayerNativeActivity");
	}
	
	/// <summary>
	/// Button handler that makes the same static Java call used after gestures to resume listening.
	/// </summary>
	void OnClick () {
		Debug.Log ("StartListening called");
		audioRecorderActivityJavaClass.CallStatic("startListening");
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
