// Plays the host engine's part: builds the scene, sends Start, then runs frames in real time
// while taking typed lines: "touch X Y", "click NAME", "escape", "wait SECONDS". Sends OnDestroy on quit.
using System.Collections.Concurrent;
using System.Drawing;
using UnityEngine;

/// <summary>
/// Runs the scene's scripts as a real-time frame loop driven by typed command lines. Build
/// registers every object in GameObject.all, and Run sends Start to them all. A background thread
/// copies input lines into a blocking queue, so the loop never waits on reading. Each frame takes
/// at most one line, sends Update, resumes due coroutines and clears that frame's touches and key.
/// On quit or exhausted input it sends OnDestroy and kills the Java process, if any.
/// </summary>
public static class Host
{
	public static void Main() => Run(Console.In);

	public static void Run(TextReader input)
	{
		Build();
		var lines = new BlockingCollection<string>();
		new Thread(() =>
		{
			for (string line; (line = input.ReadLine()) != null;)
				lines.Add(line);
			lines.CompleteAdding();
		}) { IsBackground = true }.Start();
		Send("Start");
		float next = 0;
		// Once input ends, the loop still runs until any pending wait deadline has passed.
		while (!Application.quit && !(lines.IsCompleted && Time.time >= next))
		{
			// Lines are taken one per frame and held back while a wait runs, so two touch lines
			// reach consecutive Updates at least 20 ms apart.
			if (Time.time >= next && lines.TryTake(out var typed))
			{
				var word = typed.Split(' ');
				// An unknown word is ignored; a missing or non-numeric argument throws and ends
				// the run.
				switch (word[0])
				{
					case "touch":
						Input.touches.Add(new Touch { phase = TouchPhase.Began, position = new Vector2(float.Parse(word[1]), float.Parse(word[2])) });
						break;
					case "click":
						// Only the first object with that name gets OnClick, and an unknown name
						// does nothing.
						GameObject.all.Find(g => g.name == word[1])?.SendMessage("OnClick");
						break;
					case "escape":
						Input.keyUp = KeyCode.Escape;
						break;
					case "wait":
						// The deadline is absolute: "wait 2.5" read at 1.0 s holds back every
						// later line until 3.5 s.
						next = Time.time + float.Parse(word[1]);
						break;
				}
			}
			Send("Update");
			MonoBehaviour.ResumeCoroutines();
			// Cleared after Update, so each typed touch or escape is seen by only one frame.
			Input.touches.Clear();
			Input.keyUp = KeyCode.None;
			Thread.Sleep(20);
		}
		Send("OnDestroy");
		AndroidJavaClass.jvm?.Kill();
		// Cleared so that a later Run, as each test makes, starts a new Java process.
		AndroidJavaClass.jvm = null;
	}

	static void Send(string message) => GameObject.all.ForEach(g => g.SendMessage(message));

	// The scene that the scripts are wired into. Art and sound are placeholders with a name.
	static void Build()
	{
		// Objects, coroutines and the quit flag are static and outlive a run, so they are reset
		// before the scene is rebuilt.
		GameObject.all.Clear();
		MonoBehaviour.coroutines.Clear();
		Application.quit = false;

		var avatar = new GameObject("Avatar");
		var animation = avatar.AddComponent<Animation>();
		foreach (var (clip, length) in new[] { ("Idle", 2f), ("Talking", 0.4f), ("Pant", 2f), ("Happy", 2f), ("ComeOn", 2f), ("Hey", 2f) })
			animation.clips[clip] = new AnimationState { length = length };
		var audio = avatar.AddComponent<AudioSource>();
		var manager = avatar.AddComponent<AvatarManager>();
		manager.avatar = avatar;
		manager.audioClip1 = new AudioClip { name = "Pant" };
		manager.audioClip2 = new AudioClip { name = "Giggle" };
		// Screen rectangles: left, top, width, height.
		foreach (var (tag, x, y, width) in new[] { ("Avatar_Head", 100, 0, 100), ("Avatar_LeftArm", 0, 100, 100), ("Avatar_Spine", 100, 100, 100),
			("Avatar_RightArm", 200, 100, 100), ("Avatar_LeftLeg", 100, 200, 50), ("Avatar_RightLeg", 150, 200, 50) })
			new GameObject(tag) { tag = tag }.AddComponent<Collider>().screenRect = new RectangleF(x, y, width, 100);

		var skin = new GameObject("Skin");
		skin.AddComponent<Renderer>();
		Material[] materials = { new() { name = "Brown" }, new() { name = "White" } };
		var preferences = new GameObject("Preferences").AddComponent<PreferenceManager>();
		preferences.skin = skin;
		preferences.skinMaterials = materials;
		var changeSkin = new GameObject("ChangeSkin").AddComponent<ChangeSkin>();
		changeSkin.skin = skin;
		changeSkin.materials = materials;
		changeSkin.idx = 1;

		// The window and its child start inactive, so SendMessage skips them until they are shown.
		var window = new GameObject("SkinWindow") { active = false };
		window.children.Add(new GameObject("SkinList") { active = false });
		new GameObject("OpenWindow").AddComponent<OpenWindow>().window = window;
		new GameObject("CloseWindow").AddComponent<CloseWindow>().window = window;

		var playAnimation = new GameObject("PlayAnimation").AddComponent<PlayAnimation>();
		playAnimation.avatar = avatar;
		playAnimation.animation = "Happy";
		playAnimation.audioClipIndex = 3;
		playAnimation.audioClip3 = new AudioClip { name = "Laugh" };
		playAnimation.audioSource = audio;

		new GameObject("OpenAppStore").AddComponent<OpenAppStore>().url = "https://example.com/store";
		new GameObject("StartListening").AddComponent<StartListening>();
		new GameObject("StopListening").AddComponent<StopListening>();
		new GameObject("Ads").AddComponent<GoogleMobileAdsScript>();
	}
}
