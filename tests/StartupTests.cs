/*
 * Launches twice on one preferences file. The first launch writes the defaults and loads Menu, and
 * the second launch keeps a saved change rather than the default.
 */
using UnityEngine;
using Xunit;

public class StartupTests
{
	[Fact]
	public void FirstLaunchWritesTheDefaultsAndLoadsMenuAndASecondLaunchKeepsAChange()
	{
		string prefs = Play.NewPrefs();
		Play.Launch(prefs);
		Play.Do("frame");

		Assert.Contains("LoadLevel Menu", Play.Log);
		Assert.Equal("Menu", Application.loadedLevelName);
		Assert.Equal(0.5f, PlayerPrefs.GetFloat("MusicV"));
		Assert.Equal(0.48f, PlayerPrefs.GetFloat("Accelerometer"));
		Assert.Equal(28, PlayerPrefs.GetInt("ESP"));
		Assert.Equal(300f, PlayerPrefs.GetFloat("Level50YT"));
		Assert.Equal(22, PlayerPrefs.GetInt("OnlyOnceA"));

		// Save writes the change to the file that the second launch reads.
		PlayerPrefs.SetFloat("MusicV", 0.8f);
		PlayerPrefs.Save();
		Play.Launch(prefs);
		Play.Do("frame");

		Assert.Equal(0.8f, PlayerPrefs.GetFloat("MusicV"));
		Assert.Equal(3, PlayerPrefs.GetInt("AdNetwork"));
	}
}
