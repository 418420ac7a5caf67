// The host's scene builders: each makes the objects of one scene, with the fields that the
// scripts look up or dereference. Objects are named as the scripts look them up, else after the
// component they carry.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using static Build;

public static partial class Scenes
{
    public static void Register()
    {
        Engine.RegisterScene("Splash", Splash);
        Engine.RegisterScene("Loading", Loading);
        Engine.RegisterScene("Menu", Menu);
        for (int theme = 1; theme <= 4; theme++) Engine.RegisterScene("Theme" + theme, Theme);
        Engine.RegisterScene("MultiPlayer", MultiPlayer);
    }

    /// <summary>The first scene: the loading circle, first-run values and the objects that live through scene loads.</summary>
    static void Splash()
    {
        Add<Track>("Track");
        AudioManager audio = Add<AudioManager>("AudioManager");
        audio.gameObject.AddComponent<AudioSource>();
        audio._camAudio = Add<AudioSource>("EffectsAudio", audio.gameObject);
        foreach (var field in typeof(AudioManager).GetFields().Where(f => f.FieldType == typeof(AudioClip)))
            field.SetValue(audio, Clip(field.Name));
        AdMobManager ads = Add<AdMobManager>("AdMobManager");
        ads.coinReward = 100;
        Add<Servicemanager>("Servicemanager");
        Add<UnlockSetter>("UnlockSetter");
        LoadMenu loader = Add<LoadMenu>("LoadMenu");
        loader.LoadingCircle = Img("LoadingCircle", loader.gameObject).gameObject;
    }

    /// <summary>The relay scene: shows the progress and opens LevelProgress.loadLevelName.</summary>
    static void Loading()
    {
        LevelProgress progress = Add<LevelProgress>("LevelProgress");
        progress.loadingText = Txt("LoadingText", progress.gameObject);
        progress.ProgressBar = Img("ProgressBar", progress.gameObject);
    }
}
