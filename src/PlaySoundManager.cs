/*
 * Plays one-shot sound effects and a looping background track from two AudioSources that Awake
 * adds to its own object. The saved on and off choices are read at start and applied as mute
 * flags. Effects are skipped while muted, and the music is started or stopped when its switch
 * changes. Instance points at the last object to wake.
 */
using UnityEngine;

/// <summary>
/// 音效与背景音乐：音效 Music/&lt;name&gt;，开关读自存档。
/// </summary>
public class PlaySoundManager : MonoBehaviour
{
    public static PlaySoundManager Instance;
    private const string BgMusicName = "bg_Music";
    private AudioSource soundSource;
    private AudioSource musicSource;

    void Awake()
    {
        Instance = this;
        soundSource = gameObject.AddComponent<AudioSource>();
        musicSource = gameObject.AddComponent<AudioSource>();
        musicSource.loop = true;
        musicSource.clip = ResourceManager.Load<AudioClip>(GameConfigSelf.ResourcesPath_Music + BgMusicName);
        SetSound(PlayerPrefsTool.GetDataForBool(PlayerPrefsTool.Option_Sound, true));
        SetMusic(PlayerPrefsTool.GetDataForBool(PlayerPrefsTool.Option_Music, true));
    }

    public void PlayAudio(string name)
    {
        PlayAudio(name, 1f);
    }

    public void PlayAudio(string name, float volume)
    {
        if (soundSource.mute)
            return;
        // The clip is loaded by name on every call, and a missing clip is skipped.
        AudioClip clip = ResourceManager.Load<AudioClip>(GameConfigSelf.ResourcesPath_Music + name);
        if (clip != null)
            soundSource.PlayOneShot(clip, volume);
    }

    /// <summary>
    /// 音效开关
    /// </summary>
    public void SetSound(bool isOn)
    {
        soundSource.mute = !isOn;
    }

    /// <summary>
    /// 背景音乐开关
    /// </summary>
    public void SetMusic(bool isOn)
    {
        musicSource.mute = !isOn;
        if (isOn && musicSource.clip != null)
            musicSource.Play();
        else
            musicSource.Stop();
    }
}
