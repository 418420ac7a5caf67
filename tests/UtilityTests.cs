/*
 * Checks helpers that have no gameplay of their own: the screenshot key and maker, the texture
 * loader, the id factory, settings, the Delit component and the analytics log. The file tests run
 * in a temporary folder made the current directory. A finally block restores the old directory and
 * deletes the folder.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class UtilityTests : GameTest
{
    [Fact]
    public void KeyGWritesANumberedBlankScreenshot()
    {
        string folder = Directory.CreateTempSubdirectory().FullName;
        string before = Directory.GetCurrentDirectory();
        Directory.SetCurrentDirectory(folder);
        try
        {
            StartAtMenu();
            Type("key G", "key G");
            // Two presses of G save numbered screenshots; the file name holds the product name and
            // the size 1280X720, and the saved counter reaches 2.
            Assert.True(File.Exists(Path.Combine(folder, Application.productName + "_ScreenShot-1280X720-1.png")));
            Assert.Equal(2, PlayerPrefs.GetInt("number"));
        }
        finally
        {
            Directory.SetCurrentDirectory(before);
            Directory.Delete(folder, true);
        }
    }

    [Fact]
    public void ScreenshotMakerHandsOnAScreenSizedTextureAfterTheFrame()
    {
        StartAtMenu();
        Texture2D shot = null;
        // GetScreenshot does not run the callback before it returns; the callback fires after the
        // frame, hence the short wait.
        SA_ScreenShotMaker.Instance.OnScreenshotReady = t => shot = t;
        SA_ScreenShotMaker.Instance.GetScreenshot();
        Assert.Null(shot);
        Type("wait 0.02");
        Assert.Equal(Screen.width, shot.width);
        Assert.Equal(Screen.height, shot.height);
        // The maker still delivers a screenshot after a scene load.
        Engine.LoadNow("Loading");
        shot = null;
        SA_ScreenShotMaker.Instance.OnScreenshotReady = t => shot = t;
        SA_ScreenShotMaker.Instance.GetScreenshot();
        Type("wait 0.02");
        Assert.NotNull(shot);
    }

    /// <summary>
    /// Polls at most 500 times, sleeping 10 ms and advancing 0.02 s each round, so a load gets
    /// about 5 s of real time and 10 s of game time before the test fails.
    /// </summary>
    static Texture2D Load(string url)
    {
        Texture2D loaded = null;
        bool called = false;
        WWWTextureLoader loader = WWWTextureLoader.Create();
        loader.OnLoad += t => { loaded = t; called = true; };
        loader.LoadTexture(url);
        for (int i = 0; i < 500 && !called; i++)
        {
            System.Threading.Thread.Sleep(10);
            Type("wait 0.02");
        }
        Assert.True(called);
        return loaded;
    }

    [Fact]
    public void TextureLoaderHandsOnTheTextureOrNull()
    {
        StartAtMenu();
        string folder = Directory.CreateTempSubdirectory().FullName;
        string before = Directory.GetCurrentDirectory();
        Directory.SetCurrentDirectory(folder);
        try
        {
            Type("key G");
            string file = Directory.GetFiles(folder, "*.png")[0];
            Assert.Equal(1280, Load(new Uri(file).AbsoluteUri).width);
            // A missing file still fires the callback, with a null texture.
            Assert.Null(Load(new Uri(Path.Combine(folder, "missing.png")).AbsoluteUri));
        }
        finally
        {
            Directory.SetCurrentDirectory(before);
            Directory.Delete(folder, true);
        }
    }

    [Fact]
    public void IdsCountUpAndAreKeptAndRandomStringsAreEightLettersOrDigits()
    {
        Assert.Equal(1, SA_IdFactory.NextId);
        Assert.Equal(2, SA_IdFactory.NextId);
        // The counter survives an engine reset, so the next id is 3.
        Engine.Reset();
        Assert.Equal(3, SA_IdFactory.NextId);
        Assert.Matches("^[A-Z0-9]{8}$", SA_IdFactory.RandomString);
    }

    [Fact]
    public void SettingsAndDelit()
    {
        StartAtMenu();
        SettingsManager settings = Find<SettingsManager>("Settings");
        Type("press Settings Sensitivity 0.5");
        Assert.Equal(0.5f, settings.sensitivity);
        Type("press Settings ResetSensitivity", "press Settings InvertYAxis");
        Assert.Equal(1f, settings.sensitivity);
        Assert.True(settings.invert);
        // Adding a Delit object unlocks all 40 levels within one frame.
        new GameObject("Delit").AddComponent<Delit>();
        Type("wait 0.02");
        Assert.Equal(40, PlayerPrefs.GetInt("unlockedLevls"));
    }

    [Fact]
    public void AnalyticsEventsArePrinted()
    {
        StartAtMenu();
        // Analytics events are only printed, one from the splash and one from the menu.
        Assert.Contains("Kochava event: SplashScreenShown", output.ToString());
        Assert.Contains("Kochava event: Menu Scene", output.ToString());
    }
}
