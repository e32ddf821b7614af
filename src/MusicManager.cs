using UnityEngine;

public class MusicManager : MonoBehaviour
{
    AudioSource audioSource;
    static MusicManager _Instance;

    public static MusicManager Instance
    {
        get
        {
            if (_Instance == null)
            {
                _Instance = FindObjectOfType<MusicManager>();
                DontDestroyOnLoad(_Instance.gameObject);
            }

            return _Instance;
        }
    }

    void Awake()
    {
        // Like AudioManager, the first instance is kept across scene loads and later copies remove themselves.
        if (Instance != this)
        {
            Destroy(gameObject);
            return;
        }

        audioSource = GetComponent<AudioSource>();
        audioSource.loop = true;
        audioSource.mute = IsMuted;
    }

    // The choice is saved, so it holds across scenes and restarts.
    public bool IsMuted
    {
        get
        {
            return AEDatabase.GetBool("music_muted");
        }
    }

    public void Mute()
    {
        AEDatabase.SetBool("music_muted", !IsMuted);
        audioSource.mute = IsMuted;
    }

    public void PlayBackgroundMusic(bool play)
    {
        if (play && !audioSource.isPlaying)
        {
            audioSource.Play();
        }
        else if (!play && audioSource.isPlaying)
        {
            audioSource.Stop();
        }
    }
}
