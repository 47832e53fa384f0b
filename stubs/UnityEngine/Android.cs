// Stand-in for the phone's Android side (UnityEngine.AndroidJavaClass/AndroidJavaObject): the
// player class hands out the activity, and each call into the activity is printed.
using System;

namespace UnityEngine
{
	public class AndroidJavaObject
	{
		/// <summary>Set by the host's --galaxy-y start.</summary>
		public static bool galaxyY;

		public void Call(string method, params object[] args) { Engine.Print("activity " + method); }

		public T Call<T>(string method, params object[] args)
		{
			Engine.Print("activity " + method);
			object answer = null;
			if (method == "internalLoadingOK") answer = Time.realtimeSinceStartup * 1000f;
			else if (method == "internalCheckIsGalaxyY") answer = galaxyY;
			return answer == null ? default(T) : (T)Convert.ChangeType(answer, typeof(T));
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		readonly string className;
		static readonly AndroidJavaObject activity = new AndroidJavaObject();

		public AndroidJavaClass(string className) { this.className = className; }

		public T GetStatic<T>(string field)
		{
			object value = className == "com.unity3d.player.UnityPlayer" && field == "currentActivity" ? activity : null;
			return (T)value;
		}
	}
}
