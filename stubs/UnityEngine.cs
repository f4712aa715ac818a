// Stand-in for the Unity engine: only the members that the project's code calls.
using System.Collections.Generic;
using System.Reflection;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class MonoBehaviour
	{
		public void Invoke(string methodName, float time)
		{
			MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			// Calls the method on a pool thread, unlike Unity, which calls it on the main thread.
			Task.Delay((int)(time * 1000)).ContinueWith(_ => method.Invoke(this, null));
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			System.Console.WriteLine(message);
		}
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, object> prefs = new Dictionary<string, object>();

		public static void SetString(string key, string value) { prefs[key] = value; }

		public static string GetString(string key) { return prefs.TryGetValue(key, out object value) ? (string)value : ""; }

		public static void SetInt(string key, int value) { prefs[key] = value; }

		public static int GetInt(string key) { return prefs.TryGetValue(key, out object value) ? (int)value : 0; }
	}
}
