/*
 * Base for components that move an object on the isometric grid over time. Awake finds or adds the
 * IsoTransform and stores it. MoveTo then starts a coroutine that waits, eases the position toward
 * a target frame by frame, and runs a callback at the end. The waitForSeconds helpers run a
 * callback, or nothing, after a pause.
 */
using System;
using System.Collections;
using Assets.UltimateIsometricToolkit.Scripts.Core;
using UnityEngine;

namespace UltimateIsometricToolkit
{
	[RequireComponent(typeof(IsoTransform))]
	public abstract class AbstractIsoObjectController : MonoBehaviour
	{
		[HideInInspector]
		public IsoTransform IsoTransform;

		public delegate float EasingFunction(float currrentTime);


		protected AbstractIsoObjectController ()
		{

		}

		void Awake()
		{
			IsoTransform = this.GetOrAddComponent<IsoTransform>();
		}

		protected	void MoveTo(Vector3 newPostion, EasingFunction easingFunction, Action callback, float delay, float duration) {
			StartCoroutine (CustomEasing (callback, newPostion, delay, duration, easingFunction));
		}


		private IEnumerator CustomEasing( Action cb, Vector3 to, float delay, float duration, EasingFunction function){
			// The start point is read when the coroutine starts, which is before the delay.
			Vector3 from = IsoTransform.Position;
			yield return new WaitForSeconds (delay);
			float currentLerpTime = 0;
			while( currentLerpTime < duration){
				currentLerpTime += Time.deltaTime;
				// The easing function receives elapsed seconds, not a 0–1 fraction. For a 2 s
				// move, returning t/2 reaches the target at t = 2.
				var functionValue = function (currentLerpTime);
				IsoTransform.Position = from + (to - from) * functionValue;
				yield return null;
			}
			// The last frame can run past duration, so this snaps exactly onto the target.
			IsoTransform.Position = to;

			cb ();

		}



		protected void waitForSeconds(float duration, Action callback){
			StartCoroutine (_waitForSeconds (duration, callback));
		}


		protected void waitForSeconds(float duration){
			StartCoroutine (_waitForSeconds (duration, () => {}));
		}	

		private static IEnumerator _waitForSeconds ( float duration, Action cb) {
			yield return new WaitForSeconds (duration);
			cb();
		}




	}
}
