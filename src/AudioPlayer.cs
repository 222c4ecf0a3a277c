/*
 * Plays one clip at a time on an AudioSource added to the SoundMgr object, loading each clip by
 * path through YooAsset and keeping the last load handle.
 */
using UnityEngine;
using YooAsset;

public class AudioPlayer
{
    public SoundMgr soundMgr;
    public AudioSource audioSource;
    public string path;
    AssetHandle loadHandle;
    public AudioPlayer(SoundMgr soundMgr)
    {
        this.soundMgr = soundMgr;
        audioSource = soundMgr.gameObject.AddComponent<AudioSource>();
    }

    public async void PlaySound(string path, bool isLoop, float soundVal)
    {
        // The old handle is released, whatever its path.
        if (loadHandle != null)
        {
            loadHandle.Release();
        }
        this.path = path;
        loadHandle = YooAssets.LoadAssetAsync<AudioClip>(path);
        await loadHandle.Task;
        AudioClip clip = loadHandle.GetAssetObject<AudioClip>();
        // If loading fails, whatever is already playing keeps playing.
        if (clip == null)
        {
            return;
        }
        audioSource.Stop();
        audioSource.clip = clip;
        audioSource.loop = isLoop;
        audioSource.volume = soundVal;
        audioSource.Play();
    }
}
