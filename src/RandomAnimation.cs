/*
 * Plays Animation1, Animation2 or Animation3 at random, one after another, and uses each clip's
 * length to know when to pick the next.
 */
using UnityEngine;

public class RandomAnimation : MonoBehaviour {
	private string AnimationName ;
	private bool playing ;

		void Start () {
			playing = false;	
		}

		void Update () {
		AnimationName = "Animation"+ Random.Range(1,4);
		

			if (!playing) {
				playing = true;
				transform.animation.Play(AnimationName);
				Invoke ("resetBool",animation[AnimationName].length);

			}
		}

		void resetBool(){


				playing = false;


		}
}
