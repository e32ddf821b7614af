using UnityEngine;

/// <summary>
/// Button clicks play their sound through AudioManager in Button.Click instead.
/// </summary>
public class ButtonSound : MonoBehaviour {

	// Use this for initialization
	void Awake () {
       
	}

   /*
    * Play Button Sound
    */
   public void PlayButtonSound() {
   }

}
