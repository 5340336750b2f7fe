// Stand-in for Unity's JNI bridge: one JVM runs the Java side, started by the first class made; each static call is one line each way.
using System.Diagnostics;

namespace UnityEngine
{
	public class AndroidJavaClass
	{
		internal static Process jvm;

		public AndroidJavaClass(string className)
		{
			jvm ??= Process.Start(new ProcessStartInfo("java")
			{
				ArgumentList = { "-cp", AppContext.BaseDirectory + "java", "com.unity3d.player.UnityPlayerNativeActivity", className },
				RedirectStandardInput = true,
				RedirectStandardOutput = true,
			});
		}

		public void CallStatic(string methodName)
		{
			Debug.Log("CallStatic " + methodName);
			Call(methodName);
		}

		public T CallStatic<T>(string methodName) => (T)Convert.ChangeType(Call(methodName), typeof(T));

		static string Call(string methodName)
		{
			jvm.StandardInput.WriteLine(methodName);
			return jvm.StandardOutput.ReadLine();
		}
	}

	public static class AndroidJNI
	{
		public static void AttachCurrentThread() { }
	}
}
