/*
 * Checks the two loading scenes on their own. The splash turns its circle, saves first-run values
 * and opens the menu. The loading scene shows its progress and opens whichever scene it is given.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class StartTests : GameTest
{
    [Fact]
    public void SplashOpensMenuWithFirstRunValuesSaved()
    {
        Engine.LoadNow("Splash");
        GameObject circle = GameObject.Find("LoadingCircle");
        Type("wait 0.05");
        Assert.Equal("Splash", Scene);
        Assert.Equal(30f, circle.transform.localEulerAngles.z, 2);
        Type("wait 1");
        Assert.Equal("Menu", Scene);
        Assert.Equal("00000000000000000000", PlayerPrefs.GetString("unlockedStars"));
        Assert.Equal("00000", PlayerPrefs.GetString("unlockedStrength"));
        Assert.Equal("false", StaticVariables.tutoShown);
        Assert.True(Active("MenuPage"));
        Assert.True(Active("AudioManager"));
    }

    [Fact]
    public void LoadingShowsProgressAndOpensTheSceneItIsGiven()
    {
        // The loading scene takes its target name from this static.
        LevelProgress.loadLevelName = "Splash";
        Engine.LoadNow("Loading");
        Text text = GameObject.Find("LoadingText").GetComponent<Text>();
        Type("wait 0.05");
        Assert.Equal("Loading 20%", text.text);
        Type("wait 0.2");
        Assert.Equal("Splash", Scene);
    }
}
