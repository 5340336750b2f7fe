/*
 * Plays one configured avatar clip with an optional sound when its object is clicked. The
 * coroutine stops the audio source, pauses listening through the Java class, cross-fades the clip
 * and picks a sound by index 1 to 3. It then resumes listening once the clip's length has passed.
 */
using UnityEngine;
using System.Collections;

public class PlayAnimation : MonoBehaviour {

	public GameObject avatar;
	public string animation;
	public int audioClipIndex;
	public AudioClip audioClip1;
	public AudioClip audioClip2;
	public AudioClip audioClip3;
	public AudioSource audioSource;
	private AndroidJavaClass audioRecorderActivityJavaClass;
	
	// Use this for initialization
	void Start () {
		audioRecorderActivityJavaClass = new AndroidJavaClass("com.starlight.talkingbunny.TalkingJasperUnityPlayerNativeActivity");
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnClick() {
		Debug.Log ("PlayAnim");
		StartCoroutine(PlayAnim ());
	}

	public IEnumerator PlayAnim() {
		Debug.Log ("animation");
		audioSource.Stop ();
		// If the clip is already running, nothing else happens, although the audio source has
		// already been stopped.
		if(!avatar.animation.IsPlaying(animation)) {
			audioRecorderActivityJavaClass.CallStatic("stopListening");
			avatar.animation.CrossFade(animation);
			if(audioClipIndex == 1) {
				audioSource.PlayOneShot(audioClip1);
			} else if(audioClipIndex == 2) {
				audioSource.PlayOneShot(audioClip2);
			} else if(audioClipIndex == 3) {
				audioSource.PlayOneShot(audioClip3);
			}
			yield return new WaitForSeconds (avatar.animation.GetClip(animation).length);
			audioRecorderActivityJavaClass.CallStatic("startListening");
		}
	}
}
