using UnityEngine;

public class Button : MonoBehaviour {

    private Animator anim;

    /// <summary>
    /// anim may be null, so Click animates only when an Animator is present.
    /// </summary>
    private void Awake() {
        anim = GetComponent<Animator> ();
    }

    // Button Clicked - Generate at every button since it is easier
    public void Click() {
        
        // Animation
        if (anim)
            anim.SetTrigger ("pressed");


        // Play Sound (1)
        AudioManager.Instance.ButtonSound ();
    }
}
