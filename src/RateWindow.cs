using UnityEngine;
using UnityEngine.UI;

public class RateWindow : MonoBehaviour
{
    public Text header, negative_button, positive_button;

    Animator anim;

    int windowState;

    void Awake()
    {
        anim = GetComponent<Animator>();
    }

    void OnEnable()
    {
        windowState = 0;
        header.text = "Enjoying \nSudoku?";
        negative_button.text = "Not really?";
        positive_button.text = "Yes!";

        anim.SetBool("show", true);
    }

    /// <summary>
    /// First press moves the window to a rating question; the second press opens the store page and
    /// closes. windowState starts over each time the window is enabled.
    /// </summary>
    public void PositiveButton()
    {
        windowState++;
        if (windowState == 1)
        {
            header.text = "How about a rating on the google store?";

            negative_button.text = "No, thanks";
            positive_button.text = "Sure!";
        }
        else if (windowState == 2)
        {
            Functions.RateApp();
            CloseWindow();
        }
    }

    /// <summary>
    /// Only hides through the animator; the component stays enabled.
    /// </summary>
    public void CloseWindow()
    {
        anim.SetBool("show", false);
    }
}
