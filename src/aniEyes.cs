/*
 * Drives two Spine eye animations, children 1 and 2 of the target, always setting the same
 * animation index on both. setTarget must run before any other method, since it resolves the
 * target and both animations.
 */
using UnityEngine;
using Spine.Unity;

class aniEyes : MonoBehaviour {


		SkeletonAnimation ani1;
		SkeletonAnimation ani2;
		Transform target;
		public void setTarget(Transform _target) {
			target = _target;
			ani1 = _target.GetChild(1).GetComponent<SkeletonAnimation> ();
			ani2 = _target.GetChild (2).GetComponent<SkeletonAnimation> ();

			// Both animations share one speed between 0.9 and 1.1, so separate instances run
			// slightly out of step.
			ani2.state.TimeScale = ani1.state.TimeScale = 1 + Random.Range (-0.1f, 0.1f);
		}
		public void normal() {
			SpineUtil.setAnimationIndex (ani1, 0, true);
			SpineUtil.setAnimationIndex (ani2, 0, true);
		}

		public void Eat() {
			target.GetChild (3).gameObject.SetActive (true);
			SpineUtil.setAnimationIndex (ani1, 3, true);
			SpineUtil.setAnimationIndex (ani2, 3, true);
		}
		public void end() {
			smile ();
			target.GetChild (3).gameObject.SetActive (false);
		}

		public void wink() {
			SpineUtil.setAnimationIndex (ani1, 2, false);
			SpineUtil.setAnimationIndex (ani2, 2, false);
		}

		public void smile() {
			SpineUtil.setAnimationIndex (ani1, 1, true);
			SpineUtil.setAnimationIndex (ani2, 1, true);
		}



}
