/*
 * Runs the built example as its own dotnet process for each case and checks what it prints to the
 * console. Run fails the test on any nonzero exit code. Calls keeps only the lines the Java stub
 * prints for the plugin class, as METHOD(args). Each test passes a scene and a list of actions,
 * the same way a user would on the command line.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

// The jobs, through the example as users run it.
public class ExampleTests
{
	const string Plugin = "com.elsavik.android.analytics.GAPlugin.";

	/// <summary>
	/// Reads all of standard output before WaitForExit, so a child that fills the pipe cannot block
	/// both processes. Strips "\r" so expected strings can use "\n" on every OS.
	/// </summary>
	static string Run(params string[] args)
	{
		ProcessStartInfo start = new ProcessStartInfo("dotnet") { RedirectStandardOutput = true };
		start.ArgumentList.Add(Path.Combine(AppContext.BaseDirectory, "Example.dll"));
		foreach (string arg in args)
			start.ArgumentList.Add(arg);
		using Process example = Process.Start(start);
		string output = example.StandardOutput.ReadToEnd();
		example.WaitForExit();
		Assert.Equal(0, example.ExitCode);
		return output.Replace("\r", "");
	}

	// The calls that reach the plugin, one a line, without the class name.
	static string Calls(string output)
	{
		// Scene listings and Debug.Log lines are dropped. For example, the line Plugin +
		// "Dispatch()" becomes "Dispatch()".
		return string.Join("\n", output.Split('\n').Where(line => line.StartsWith(Plugin)).Select(line => line.Substring(Plugin.Length)));
	}

	[Fact]
	public void AndroidScreenButtonsSendTheirCalls()
	{
		// Anchored at both ends, so the exact sequence of calls is checked. Random numbers are
		// matched by pattern, not by value: [1-9]\d{0,5} takes a positive number of up to six
		// digits with no leading zero.
		Assert.Matches(@"^instance\(\)\nSetLogParam\(True, True\)\n"
			+ @"StartMutualTracker\(UA-00000000-3, \)\nStartMutualTracker\(UA-00000000-4, \)\nStartMutualTracker\(UA-00000000-5, \)\n"
			+ @"SendView\(Menu\)\nSendEvent\(hardware, press_button, back_button, 0\)\nSendEvent\(play_page, Label, next_level, (1?[1-9]|10)\)\n"
			+ @"SendTiming\(Menu_duration, [1-9]\d{0,5}, , \)\nSendTiming\(Level_duration, [1-9]\d{0,5}, Level, (1?[1-9]|10)\)\n"
			+ @"Dispatch\(\)\nDispatch\(\)$",
			Calls(Run("GAAndroidTestScene", "StartMutual 3", "StartMutual 4", "StartMutual 5", "SendView", "SendEvent",
				"SendEvent Value", "SendTiming", "SendTiming Name + Label", "Dispatch")));
	}

	[Fact]
	public void StartMutualPairsTrackersByLanguage()
	{
		// The language is set with --lang. Russian and Bulgarian expect the -4 tracker as partner,
		// and the default English expects -5.
		Assert.Contains("StartMutualTracker(UA-00000000-3, UA-00000000-4)", Calls(Run("--lang", "Russian", "GAAndroidTestScene", "StartMutual")));
		Assert.Contains("StartMutualTracker(UA-00000000-3, UA-00000000-4)", Calls(Run("--lang", "Bulgarian", "GAAndroidTestScene", "StartMutual")));
		Assert.Contains("StartMutualTracker(UA-00000000-3, UA-00000000-5)", Calls(Run("GAAndroidTestScene", "StartMutual")));
	}

	[Fact]
	public void HardwareKeysQuitAndPauseIsLogged()
	{
		// Each run should end with SetLogParam then Dispatch, with no SendView(Menu) after them.
		// That shows the key ended the run, because Main stops at quitAsked before it acts on
		// SendView. On the web screen, no hit is logged after the key.
		string output = Run("GAAndroidTestScene", "pause", "resume", "Escape", "SendView");
		Assert.Contains("OnApplicationPause True\nOnApplicationFocus False\nOnApplicationPause False\nOnApplicationFocus True\n", output);
		Assert.EndsWith("SetLogParam(True, True)\nDispatch()", Calls(output));
		foreach (string key in new[] { "Menu", "Home" })
		{
			Assert.EndsWith("SetLogParam(True, True)\nDispatch()", Calls(Run("GAAndroidTestScene", key, "SendView")));
			Assert.DoesNotContain("Google.analytics", Run("GAWebTestScene", key, "PageView"));
		}
		Assert.DoesNotContain("Google.analytics", Run("GAWebTestScene", "Escape", "PageView"));
	}

	[Fact]
	public void DeviceMessagesReachOnlyAnEnabledListener()
	{
		// No "No object" line shows that GAAndroidManager stays active across the load. A single
		// echo shows that the listener answers only while its scene's object is active, since that
		// object is deactivated on loading the web scene.
		string output = Run("GAAndroidTestScene", "GAAndroidManager.onSomething=hello", "GAWeb Scene", "GAAndroidManager.onSomething=hello");
		Assert.DoesNotContain("No object", output);
		Assert.Single(Regex.Matches(output, "onSomethingEvent: hello"));
	}

	[Fact]
	public void SceneButtonsSwitchScreens()
	{
		// [\s\S]* spans the lines between listings. Kept objects are listed first because they
		// were made earlier. After the unknown scene, SendView still reaches the plugin, so the
		// Android screen stayed loaded.
		Assert.Matches(@"Active objects: GAAndroidUIManager, GAAndroidManager\n[\s\S]*"
			+ @"Active objects: GAAndroidManager, GAAndroidUIManagerWeb\nButton PageView [\s\S]*"
			+ @"Active objects: GAAndroidManager, GAAndroidUIManager\n[\s\S]*"
			+ @"FlurryAndroidTestScene is not in this build\n" + Regex.Escape(Plugin + "SendView(Menu)"),
			Run("GAAndroidTestScene", "GAWeb Scene", "GAAndroid Scene", "FlurryAndroid Scene", "SendView"));
	}

	[Fact]
	public void WebScreenLogsItsHits()
	{
		// Each hit ends in "\n" because Debug.Log writes it with WriteLine.
		Assert.EndsWith("Google.analytics.logPageView(page1)\nGoogle.analytics.logPageView(threeThree, Im the page title)\n"
			+ "Google.analytics.logEvent(page3, action1, label2)\nGoogle.analytics.logEvent(page2, category1, action2, label3)\n"
			+ "Google.analytics.logEvent(page3, category2, action3, label, 669)\n",
			Run("GAWebTestScene", "PageView", "PageView with Title", "logEvent 3", "logEvent 4", "logEvent with value"));
	}

	[Fact]
	public void MainSceneActivatesTheAnalyticsObjectForTheLanguage()
	{
		// Besides mainScript, only the object named for the chosen language's field stays active.
		Assert.Contains("Active objects: mainScript, android_ru\n", Run("--lang", "Russian", "MainScene"));
		Assert.Contains("Active objects: mainScript, android_com\n", Run("MainScene"));
	}
}
