/*
 * Keeps one AudioManager across scene loads and plays short interface sounds through its
 * AudioSource. The Instance getter finds the scene's copy on first use, Awake destroys any other
 * copy, and each sound method plays a one-shot clip.
 */
using UnityEngine;
using UnityEngine.UI;

public class AudioManager : MonoBehaviour
{
    public AudioClip button;
    public AudioClip win;
    public AudioClip loose;
    public AudioClip select_element;


    AudioSource audioSource;
    static AudioManager _Instance;
    

    public static AudioManager Instance
    {
        get
        {
            if (_Instance == null)
            {
                _Instance = FindObjectOfType<AudioManager>();
                DontDestroyOnLoad(_Instance.gameObject);
            }

            return _Instance;
        }
    }

    // Use this for initialization
    void Awake ()
    {
        if (Instance != this)
        {
            Destroy(gameObject);
        }

        audioSource = GetComponent<AudioSource>();
    }

    public void ButtonSound()
    {
        // Button, lose and select sounds play at 0.8 volume scale; the win sound plays at full
        // volume.
        audioSource.PlayOneShot(button, 0.8f);
    }

    public void WinSound()
    {
        audioSource.PlayOneShot(win);
    }

    public void LoseSound()
    {
        audioSource.PlayOneShot(loose, 0.8f);
    }

    public void SelectElement()
    {
        audioSource.PlayOneShot(select_element, 0.8f);
    }
}
