// Stand-in for the web analytics plugin: each call writes one line with every argument that it got,
// the hit it would send, and sends nothing.
using UnityEngine;

namespace Google
{
	public static class analytics
	{
		public static void logPageView(string page)
		{
			hit("logPageView", page);
		}

		public static void logPageView(string page, string title)
		{
			hit("logPageView", page, title);
		}

		public static void logEvent(string page, string category, string action)
		{
			hit("logEvent", page, category, action);
		}

		public static void logEvent(string page, string category, string action, string label)
		{
			hit("logEvent", page, category, action, label);
		}

		public static void logEvent(string page, string category, string action, string label, int value)
		{
			hit("logEvent", page, category, action, label, value);
		}

		static void hit(string method, params object[] args)
		{
			Debug.Log("Google.analytics." + method + "(" + string.Join(", ", args) + ")");
		}
	}
}
