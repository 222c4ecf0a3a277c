/*
 * Routes music and sound playback: type 0 uses one background player, and any other type byte gets
 * its own player, created on first use. Background and sound volumes are read from LocalDataMgr in
 * Awake, kept in two fields, and saved again whenever they change. Play, pause and stop all look
 * up players by the same type rule.
 */
using System.Collections.Generic;
using UnityEngine;

public class SoundMgr : MonoBehaviour
{
    public static SoundMgr Instance { get; private set; }
    private AudioPlayer BgmAudioSource;
    private Dictionary<byte, AudioPlayer> sourceList = new Dictionary<byte, AudioPlayer>();
    private float soundVal = 1;
    private float bgmVal = 1;
    private void Awake()
    {
        Instance = this;
        BgmAudioSource = new AudioPlayer(this);
        gameObject.AddComponent<AudioListener>();
        soundVal = LocalDataMgr.GetFloat("SoundVal", soundVal);
        bgmVal = LocalDataMgr.GetFloat("BgmVal", bgmVal);
    }

    public float GetVolumeVal(string audioName)
    {
        // Only the exact name BgmVal selects music; any other name reads the sound volume.
        if (audioName == "BgmVal")
        {
            return bgmVal;
        }
        else
        {
            return soundVal;
        }
    }

    public void AddSource(byte id)
    {
        AudioPlayer newSource = new AudioPlayer(this);
        // Dictionary.Add throws if the id already exists, which is why StartPlayAudio checks
        // first.
        sourceList.Add(id, newSource);
    }

    public void SetBgmShow(bool isShow)
    {
        // Mutes or restores music without touching the saved bgmVal, so hiding and then showing
        // returns to the same volume.
        float val = isShow ? bgmVal : 0;
        BgmAudioSource.audioSource.volume = val;
    }

    public void UpdateAudioVal()
    {
        BgmAudioSource.audioSource.volume = bgmVal;
        foreach (var source in sourceList.Values)
        {
            source.audioSource.volume = soundVal;
        }
    }

    public void PauseAudio(SoundType soundType, bool isStop)
    {
        byte type = (byte)soundType;
        AudioPlayer audio = BgmAudioSource;
        if (type > 0)
        {
            // A type that has never played has no player, so the call does nothing.
            if (!sourceList.ContainsKey(type))
                return;
            audio = sourceList[type];
        }
        if (isStop)
        {
            audio.audioSource.Pause();
        }
        else
        {
            audio.audioSource.Play();
        }
    }

    public void StopAudio(SoundType soundType)
    {
        byte type = (byte)soundType;
        AudioPlayer audio = BgmAudioSource;
        if (type > 0)
        {
            if (!sourceList.ContainsKey(type))
                return;
            audio = sourceList[type];
        }
        audio.audioSource.Stop();
    }

    public void SetAudioValue(string audioName, float value)
    {
        // For example, SetAudioValue("SoundVal", 0.5f) sets every sound player to 0.5, saves that
        // value and uses it for later plays.
        if (audioName == "BgmVal")
        {
            BgmAudioSource.audioSource.volume = value;
            LocalDataMgr.SetFloat("BgmVal", value);
            bgmVal = value;
        }
        else
        {
            foreach (var source in sourceList.Values)
            {
                source.audioSource.volume = value;
            }
            LocalDataMgr.SetFloat("SoundVal", value);
            soundVal = value;
        }
    }

    public void PlayAudioAsync(string soundName, SoundType soundType = SoundType.BGM, bool loop = false)
    {
        byte type = (byte)soundType;
        float val = bgmVal;
        // Volume is picked by the same rule as the player: type 0 gets bgmVal and other types get
        // soundVal. Loading finishes later inside AudioPlayer, so this method returns at once.
        if (type > 0)
        {
            val = soundVal;
        }
        StartPlayAudio(soundName, type, loop, val);
    }

    private void StartPlayAudio(string soundName, byte type, bool loop, float volVal)
    {
        string audioPath = PathConst.GetSoundPath(soundName);
        AudioPlayer audio = BgmAudioSource;
        if (type > 0)
        {
            if (!sourceList.ContainsKey(type))
            {
                AddSource(type);
            }
            audio = sourceList[type];
        }
        audio.PlaySound(audioPath, loop, volVal);
    }
}
