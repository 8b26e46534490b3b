/*
 * Calls the scripts directly in the test process and captures their console output by swapping
 * Console.Out. Tests that change the shared static state of Application, Screen or GUI set it
 * back. xUnit runs tests within one class one at a time.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

// The scripts themselves, in one class: they share the engine's static state and the console.
public class ScriptTests
{
	/// <summary>
	/// finally restores the real console even when run throws, so later tests write normally.
	/// </summary>
	static string Output(Action run)
	{
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		try
		{
			run();
		}
		finally
		{
			Console.SetOut(console);
		}
		return output.ToString().Replace("\r", "");
	}

	[Fact]
	public void GAAndroidReachesThePluginOnlyOnAndroid()
	{
		Application.platform = RuntimePlatform.Android;
		// Starts mid-line so that output printed before these calls does not affect the check.
		Assert.EndsWith("GAPlugin.EasyTrackerOnStart()\ncom.elsavik.android.analytics.GAPlugin.EasyTrackerOnStop()\n"
			+ "com.elsavik.android.analytics.GAPlugin.StartMutualTracker(id, )\n", Output(() =>
			{
				GAAndroid.onStartSessionPlugin();
				GAAndroid.onEndSessionPlugin();
				GAAndroid.StartMutualTracker("id");
			}));

		// On any platform other than Android, none of these calls should print anything. The
		// platform is reset afterwards for the other tests.
		Application.platform = RuntimePlatform.LinuxPlayer;
		Assert.Empty(Output(() =>
		{
			GAAndroid.onStartSessionPlugin();
			GAAndroid.onEndSessionPlugin();
			GAAndroid.SetLogParam(true, true);
			GAAndroid.StartMutualTracker("id");
			GAAndroid.SendView("page");
			GAAndroid.SendEvent("category", "action", "label");
			GAAndroid.SendTiming("category", 1);
			GAAndroid.Dispatch();
		}));
		Application.platform = RuntimePlatform.Android;
	}

	[Fact]
	public void AndroidScreenLayoutOnASmallScreen()
	{
		// GUI.drawn is cleared because Button appends to it. The screen size is restored before
		// the asserts run, so a failing assert cannot leave the screen small.
		Screen.width = 400;
		Screen.height = 200;
		GUI.drawn.Clear();
		new GameObject("screen").AddComponent<GAAndroidUIManager>().gameObject.SendMessage("OnGUI");
		Screen.width = 1000;
		Screen.height = 600;

		Assert.Equal(new Rect(5, 5, 150, 20), GUI.drawn[0].Value);
		Assert.Equal("SendView", GUI.drawn[4].Key);
		Assert.Equal(245, GUI.drawn[4].Value.x);
		Rect bottom = GUI.drawn[GUI.drawn.Count - 1].Value;
		Assert.Equal((140f, 25f), (bottom.width, bottom.height));
	}

	[Fact]
	public void EmptyLoggerWritesNothing()
	{
		// None of the four logging calls should write anything.
		GAEmptyLogger logger = new GAEmptyLogger();
		Assert.Empty(Output(() =>
		{
			logger.log("data");
			logger.logStartRequest("url");
			logger.logSuccessfulRequest("url");
			logger.logFailedRequest("url", "error");
		}));
	}
}
