/*
 * Drives an animated avatar from polling and touch input. Each frame it falls back to the idle
 * clip, asks a static Java method whether the app is playing audio, and loops a talking clip while
 * it is. Touching a tagged body-part collider starts a coroutine that stops listening on the Java
 * side, plays a clip and an optional sound, then resumes listening when the clip ends.
 */
using UnityEngine;
using System.Collections;

public class AvatarManager : MonoBehaviour {

	public GameObject avatar;
	private bool isPlaying = false;
	public AudioClip audioClip1;
	public AudioClip audioClip2;
	/// <summary>
	/// Android activity class whose static methods report playback and start or stop listening.
	/// </summary>
	private AndroidJavaClass audioRecorderActivityJavaClass;
	
	// Use this for initialization
	void Start () {
		AndroidJNI.AttachCurrentThread();
		
		audioRecorderActivityJavaClass = new AndroidJavaClass("com.starlight.talkingbunny.TalkingJasperUnityPlayerNativeActivity");
		
		avatar.animation["Talking"].wrapMode = WrapMode.Loop;
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetKeyUp(KeyCode.Escape))
		{
			Application.Quit ();
		}
		
		if(!avatar.animation.isPlaying)
		{
			PlayIdleAnim();
		}
		
		
		isPlaying = audioRecorderActivityJavaClass.CallStatic<bool>("isAppPlaying");
		if(isPlaying)
		{
			// Talking starts only from Idle, so a running touch reaction is left alone, and the
			// Talking check keeps the coroutine from being restarted every frame.
			if(avatar.animation.IsPlaying("Idle") && !avatar.animation.IsPlaying("Talking"))
			{
				StartCoroutine(PlayTalkAnim());
			}
		}
		else
		{
			isPlaying = false;
			if(avatar.animation.IsPlaying("Talking"))
			{
				avatar.animation.Stop();
			}
		}
		
		RaycastHit hit = new RaycastHit();
        // Only touches in the Began phase count, so a held finger triggers one reaction rather
        // than one per frame.
        for (int i = 0; i < Input.touchCount; ++i) {
            if (Input.GetTouch(i).phase.Equals(TouchPhase.Began)) {
                // Construct a ray from the current touch coordinates
                Ray ray = Camera.main.ScreenPointToRay(Input.GetTouch(i).position);
                if (Physics.Raycast(ray, out hit)) {
                    //occurs when child object's collider is hit;
                    if (hit.transform.tag == "Avatar_Head") {
						Debug.Log ("touched Avatar Head !");
						StartCoroutine(PlayHeadAnim());
                    }
					else if (hit.transform.tag == "Avatar_Spine") {
						Debug.Log ("touched Avatar Spine!");
						StartCoroutine(PlayBodyAnim());
                    }
					else if (hit.transform.tag == "Avatar_LeftArm") {
						Debug.Log ("touched Avatar Left Arm!");
						StartCoroutine(PlayLeftArmAnim());
                    }
					else if (hit.transform.tag == "Avatar_RightArm") {
						Debug.Log ("touched Avatar Right Arm!");
						StartCoroutine(PlayRightArmAnim());
                    }
					else if (hit.transform.tag == "Avatar_LeftLeg") {
						Debug.Log ("touched Avatar Left  Leg!");
						StartCoroutine(PlayLegsAnim());
                    }
					else if (hit.transform.tag == "Avatar_RightLeg") {
						Debug.Log ("touched Avatar Right Up Leg!");
						StartCoroutine(PlayLegsAnim());
                    }
                }
            }
        }
		
	}
	
	public void PlayIdleAnim()
	{
		avatar.animation.PlayQueued("Idle", QueueMode.PlayNow);
	}
	
	public IEnumerator PlayTalkAnim()
	{
		Debug.Log ("PlayTalkAnim");
		avatar.animation.CrossFade("Talking");
		yield return new WaitForSeconds (3);
		// Listening resumes after the fixed three-second wait, whether or not Talking is still
		// running.
		audioRecorderActivityJavaClass.CallStatic("startListening");
	}

	public IEnumerator PlayAnimation(string animation, int audioClipIndex) {
		Debug.Log ("animation");
		isPlaying = false;
		// If the requested clip is already playing, the coroutine ends at once, so repeated taps
		// neither restart it nor replay its sound.
		if(!avatar.animation.IsPlaying(animation)) {
			audioRecorderActivityJavaClass.CallStatic("stopListening");
			avatar.animation.CrossFade(animation);
			if(audioClipIndex == 1) {
				audio.PlayOneShot(audioClip1);
			} else if(audioClipIndex == 2) {
				audio.PlayOneShot(audioClip2);
			}
			// Waits for the clip's full length, so a 2.5-second clip keeps listening off for 2.5
			// seconds; the cross-fade time is not added.
			yield return new WaitForSeconds (avatar.animation.GetClip(animation).length);
			audioRecorderActivityJavaClass.CallStatic("startListening");
		}
	}

	public IEnumerator PlayHeadAnim() {
		return PlayAnimation("Pant", 1);
	}

	public IEnumerator PlayBodyAnim() {
		return PlayAnimation("Happy", 2);
	}

	public IEnumerator PlayLeftArmAnim() {
		return PlayAnimation("ComeOn", 0);
	}

	public IEnumerator PlayRightArmAnim() {
		return PlayAnimation("ComeOn", 0);
	}

	public IEnumerator PlayLegsAnim() {
		return PlayAnimation("Hey", 0);
	}
}
