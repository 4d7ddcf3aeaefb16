/*
 * Extension methods on Animator that set the family characters' animator parameters: booleans for
 * talk, run, joy, sit and walk, a joy trigger, and a random cycle offset.
 */
using UnityEngine;

namespace Core {

	public static class FamilyAnimator {
		public static void SetTalk(this Animator anim, bool isTalk) {
			anim.SetBool("talk", isTalk);
		}

		public static void SetRun(this Animator anim, bool isRun) {
			anim.SetBool("run", isRun);
		}

		public static void SetJoy(this Animator anim) {
			anim.SetTrigger("JoyTrigg");
		}

		public static void SetJoy(this Animator anim, bool isJoy) {
			anim.SetBool("joy", isJoy);
		}

		public static void SetSit(this Animator anim, bool isSit) {
			anim.SetBool("sit", isSit);
		}

		public static void SetRandomOffsetCycles(this Animator anim) {
			// The float Range includes both ends, so the offset lies in 0 to 0.8 and is drawn
			// fresh on each call.
			anim.SetFloat("OffsetCycle", UnityEngine.Random.Range(0f, 0.8f));
		}

		public static void SetWalk(this Animator anim, bool isWalk) {
			anim.SetBool("walk", isWalk);
		}


	}

}
