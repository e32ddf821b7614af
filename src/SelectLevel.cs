/*
 * Level button that needs two presses. The first press swaps in the play sprite, hides the stars
 * and reports itself to the parent Levels. The second press stores this level and fades out before
 * loading the game. Star sprites are refreshed from GameData each time the button is enabled.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class SelectLevel : MonoBehaviour
{
    public Sprite unlocked_star, locked_star;
    public Sprite btn_level, btn_play;
    public Image[] stars;

    Image btn_image;
    Levels levels;

    int clickCounter, index;

    void Awake()
    {
        btn_image = GetComponent<Image>();
        levels = GetComponentInParent<Levels>();

        // The level number is the button's position among its siblings, so child order in the
        // hierarchy decides which level it opens.
        index = transform.GetSiblingIndex();
    }

    void Start()
    {
        ResetLevelSelector();
    }

    void OnEnable()
    {
        UnlockStars();
    }

    public void ResetLevelSelector()
    {
        btn_image.sprite = btn_level;

        EnableStars(true);

        clickCounter = 0;
    }

    public void Select()
    {
        if (clickCounter == 0)
        {
            clickCounter++;

            btn_image.sprite = btn_play;
            EnableStars(false);

            levels.SelectLevel(this);
        }
        else if (clickCounter == 1)
        {
            GameData.Instance.currentLevel = index;

            StartCoroutine(LoadGame());
        }
    }

    IEnumerator LoadGame()
    {
        yield return StartCoroutine(Fade.Instance.FadeOut());

        Functions.LoadGame();
    }

    void EnableStars(bool enable)
    {
        for (int i = 0; i < stars.Length; i++)
        {
            stars[i].enabled = enable;
        }
    }

    public void UnlockStars()
    {
        int starsThisLevel = GameData.Instance.GetStars(index);

        for (int i = 0; i < stars.Length; i++)
        {
            // With 2 earned stars and 3 star images, images 0 and 1 show the unlocked sprite and
            // image 2 stays locked.
            stars[i].sprite = (i < starsThisLevel) ? unlocked_star : locked_star;
        }
    }
}
