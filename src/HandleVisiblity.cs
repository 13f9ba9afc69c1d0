/*
 * Pauses the Animator while no camera sees this object's renderer, and resumes it when one does.
 */
using UnityEngine;


public class HandleVisiblity : MonoBehaviour
{
		public Animator animator;

		void OnBecameInvisible() {

				Debug.Log ("OnBecameInvisible ....................");
				animator.enabled = false;

		}

		void OnBecameVisible ()
		{
				animator.enabled = true;
				Debug.Log ("OnBecameVisible _________________.");
		}


}
