using UnityEngine;

/// <summary>
/// Holds the game's sound clips and plays them: effects through _camAudio, background music
/// through the AudioSource on this object. Lives through scene loads.
/// </summary>
public class AudioManager : MonoBehaviour
{
    public static AudioManager _instance;
    public AudioSource _camAudio;
    public AudioClip MenuBg, playArea, levelCompleted, levelFial;
    public AudioClip Hit1, kick1, flipHit, gotHit, heroDie;
    public AudioClip enemyDie, enemyHit1, enemyWithWeapon, enemyReaction1, enemyReaction2;

    void Awake()
    {
        _instance = this;
        DontDestroyOnLoad(gameObject);
    }

    /// <summary>
    /// Switches the background music to the given clip.
    /// </summary>
    public void ChangeSound(AudioClip clip)
    {
        AudioSource music = GetComponent<AudioSource>();
        music.clip = clip;
        music.Play();
    }
}
