/*
 * Runs the whole scene end to end for each test, feeding commands through a string reader and
 * asserting on the lines the scripts log. Run points PREFS, MICROPHONE and SPEAKER at per-test
 * files and captures Console output, which Debug.Log writes to. Microphone input is raw PCM built
 * from a pattern string, and tests compare the speaker file byte for byte with the phrase expected
 * back.
 */
using Xunit;

// Each test starts the program's own scene with typed lines and reads what it prints.
public class JobTests
{
	static string Run(string typed, string prefs = null, string microphone = null, string speaker = null)
	{
		// A new empty temp file reads as no prefs, so each run starts clean unless a test passes
		// the same path again to carry SkinIdx across runs.
		Environment.SetEnvironmentVariable("PREFS", prefs ?? Path.GetTempFileName());
		// A null value removes the variable, so a test without audio leaves none set from an
		// earlier test.
		Environment.SetEnvironmentVariable("MICROPHONE", microphone);
		Environment.SetEnvironmentVariable("SPEAKER", speaker);
		var output = new StringWriter();
		// Replaces the process-wide writer, so all of this run's logging lands in output.
		Console.SetOut(output);
		Host.Run(new StringReader(typed));
		return output.ToString();
	}

	static int Count(string output, string line) => output.Split('\n').Count(l => l == line);

	// 16-bit PCM at 44.1 kHz, a 0.1 s chunk for each character: T a tone, any other silence.
	static byte[] Chunks(string pattern) => pattern.SelectMany(c => Enumerable.Range(0, 4410)
		.SelectMany(i => BitConverter.GetBytes((short)(c == 'T' ? 10000 * Math.Sin(i / 10.0) : 0)))).ToArray();

	static string Microphone(string pattern)
	{
		// "TTTTT....." gives ten chunks of 4410 two-byte samples, 88200 bytes or one second of
		// audio; the tone's period is about 63 samples, near 700 Hz.
		var path = Path.GetTempFileName();
		File.WriteAllBytes(path, Chunks(pattern));
		return path;
	}

	[Fact]
	public void OpenWindowShowsWindowAndEveryChild()
	{
		Assert.Contains("SkinWindow shown\nSkinList shown\n", Run("click OpenWindow\nescape"));
	}

	[Fact]
	public void CloseWindowHidesWindowAndEveryChild()
	{
		Assert.Contains("SkinWindow hidden\nSkinList hidden\n", Run("click OpenWindow\nclick CloseWindow\nescape"));
	}

	[Fact]
	public void IdlePlaysAgainWhenItEnds()
	{
		// Idle lasts 2 s, so within 2.5 s it starts once at the beginning and once more when it
		// ends.
		Assert.Equal(2, Count(Run("wait 2.5\nescape"), "Avatar plays Idle"));
	}

	[Fact]
	public void ActivityPlaysPhraseBackWhileAvatarTalks()
	{
		var speaker = Path.GetTempFileName();
		// Half a second of tone, then half of silence; the wait keeps frames running long enough
		// for the phrase to be played back.
		var output = Run("wait 5.5\nescape", microphone: Microphone("TTTTT....."), speaker: speaker);
		Assert.Equal(1, Count(output, "Avatar plays Talking"));
		Assert.Equal(1, Count(output, "CallStatic startListening"));
		Assert.Matches("Avatar plays Talking\n(Avatar plays Idle\n)+CallStatic startListening\n", output);
		Assert.Equal(Chunks("TTTTT"), File.ReadAllBytes(speaker));
	}

	[Fact]
	public void TouchPlaysItsGestureUnlessItRuns()
	{
		// By the rectangles in Build these hit head, left arm, left leg, spine, right arm, right
		// leg, right leg; each touch reaches its own frame.
		var output = Run("touch 150 50\ntouch 50 150\ntouch 125 250\ntouch 150 150\nwait 0.3\ntouch 250 150\ntouch 175 250\ntouch 175 250\nwait 2.5\nescape");
		var played = output.Split('\n').Where(l => l.StartsWith("Avatar plays ")).Select(l => l[13..]);
		Assert.Equal(new[] { "Idle", "Pant", "ComeOn", "Hey", "Happy", "ComeOn", "Hey", "Idle" }, played);
		Assert.Contains("Avatar plays Pant\nsound Pant\n", output);
		Assert.Contains("Avatar plays Happy\nsound Giggle\n", output);
		Assert.Equal(6, Count(output, "CallStatic stopListening"));
		Assert.Equal(6, Count(output, "CallStatic startListening"));
	}

	[Fact]
	public void EscapeQuits()
	{
		// The click line is only taken on a later frame, so the loop must already have stopped.
		Assert.DoesNotContain("shown", Run("escape\nclick OpenWindow"));
	}

	[Fact]
	public void ChangedSkinIsSavedAndRestoredAtTheNextStart()
	{
		var prefs = Path.GetTempFileName();
		// The first run sees an empty prefs file.
		Assert.StartsWith("Skin wears Brown\n", Run("escape", prefs));
		var output = Run("click ChangeSkin\nescape", prefs);
		Assert.StartsWith("SkinIdx:0\nSkin wears Brown\n", output);
		Assert.Contains("Skin wears White\nSaved SkinIdx:1\n", output);
		Assert.StartsWith("SkinIdx:1\nSkin wears White\n", Run("escape", prefs));
	}

	[Fact]
	public void AdsLoadShowTheInterstitialAndAreDestroyed()
	{
		var output = Run("escape");
		Assert.Contains("BannerView SmartBanner at Top\nHandleAdLoaded event received.\n", output);
		Assert.Contains("ShowInterstitial\nHandleInterstitialOpened event received\n", output);
		// OnDestroy is the last message sent and the Java process is killed without logging, so
		// the two destroy lines end the output.
		Assert.EndsWith("BannerView destroyed\nInterstitialAd destroyed\n", output);
	}

	[Fact]
	public void OpenAppStoreOpensTheUrl()
	{
		Assert.Contains("OpenURL https://example.com/store\n", Run("click OpenAppStore\nescape"));
	}

	[Fact]
	public void PlayAnimationCutsTheSoundAndPlaysOnlyWhenNotRunning()
	{
		// The second click arrives in the next frame, while Happy from the first is still playing.
		var output = Run("click PlayAnimation\nclick PlayAnimation\nwait 2.5\nescape");
		Assert.Equal(2, Count(output, "sound stopped"));
		Assert.Equal(1, Count(output, "Avatar plays Happy"));
		Assert.Equal(1, Count(output, "sound Laugh"));
		Assert.Equal(1, Count(output, "CallStatic stopListening"));
		Assert.Equal(1, Count(output, "CallStatic startListening"));
	}

	[Fact]
	public void StopListeningDropsWhatIsSaidUntilStartListening()
	{
		var speaker = Path.GetTempFileName();
		// The phrases lie in chunks 2 to 6 and 20 to 24, at 0.2 to 0.7 s and 2.0 to 2.5 s, while
		// listening is off from the first frame until about 1.5 s, so only one phrase comes back.
		var output = Run("click StopListening\nwait 1.5\nclick StartListening\nwait 3\nescape",
			microphone: Microphone("..TTTTT.............TTTTT....."), speaker: speaker);
		Assert.Contains("StopListening called\nCallStatic stopListening\n", output);
		Assert.Contains("StartListening called\nCallStatic startListening\n", output);
		Assert.Equal(Chunks("TTTTT"), File.ReadAllBytes(speaker));
	}
}
