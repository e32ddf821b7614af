/*
 * Sets the attached Image to half opacity while music is muted and full opacity otherwise,
 * rechecking the muted state at Start and after each Mute call.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonMute : MonoBehaviour {

    private Image btn_image;

    private void Awake() {
        btn_image = GetComponent<Image> ();
    }

    /// <summary>
    /// Start runs after Awake, so btn_image is already set when the first alpha is applied.
    /// </summary>
    private void Start() {
        ChangeImageAlpha(MusicManager.Instance.IsMuted);
    }

    public void Mute() {
        MusicManager.Instance.Mute();

        // Update button image

        ChangeImageAlpha(MusicManager.Instance.IsMuted);
    }

    private void ChangeImageAlpha(bool muted) {
        Color newAlpha = btn_image.color;
        newAlpha.a = muted ? 0.5f : 1;
        btn_image.color = newAlpha;
    }
}
