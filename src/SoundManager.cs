using System;
using DevOne.Patterns;
using UnityEngine;

public class SoundManager : Singleton<SoundManager>
{
    [SerializeField] private AudioClip[] clips;

    /// <summary>
    /// Saved in PlayerPrefs; on until turned off.
    /// </summary>
    public bool IsOn
    {
        get => PlayerPrefs.GetInt("Sound_Key", 1) == 1;
        set => PlayerPrefs.SetInt("Sound_Key", value ? 1 : 0);
    }

    public override void InitInAwake()
    {
    }

    /// <summary>
    /// Plays the clip of that name, only while sound is on.
    /// </summary>
    public void PlayOneShot(string clipName, float volume)
    {
        if (IsOn)
        {
            GetComponent<AudioSource>().PlayOneShot(Array.Find(clips, clip => clip.name == clipName), volume);
        }
    }
}
