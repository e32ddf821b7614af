/*
 * Deactivates the animated GameObject when the animator leaves the attached state.
 */
using UnityEngine;

public class DisableAfterAnimation: StateMachineBehaviour {

	override public void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) {
		animator.gameObject.SetActive (false);
	}

}
