/*
 * Button for one pickable element: it plays the select sound, then passes its enum value as an int
 * to the parent Game. SetElement only swaps the shown sprite.
 */
using UnityEngine;
using UnityEngine.UI;

public class SelectableElement : MonoBehaviour
{
    public SelectableElements element;

    Image element_image;
    Game game;

    void Awake()
    {
        element_image = GetComponent<Image>();
        game = GetComponentInParent<Game>();
    }

    public void SetElement(Sprite elementSprite)
    {
        element_image.sprite = elementSprite;
    }

    public void SelectElement()
    {
        AudioManager.Instance.SelectElement();

        game.SelectSelectableElement((int)element);
    }
}
