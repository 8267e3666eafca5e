/*
 * Moves a player sprite on the isometric grid in response to arrow keys, or to on-screen buttons
 * that call PlayerInput, and keeps a point to reset it to. Awake stores the instance in a static
 * field and caches the transform, animator and renderer. PlayerInput drops blocked moves, then
 * translates, flips and animates the sprite. Update turns the animator off when no key or button
 * is held.
 */
using System;
using Assets.UltimateIsometricToolkit.Scripts.Core;
using UnityEngine;
using UltimateIsometricToolkit.physics;

namespace UltimateIsometricToolkit.controller{
	[AddComponentMenu("UIT/CharacterController/Simple Controller")]
	public class SimpleIsoObjectController : MonoBehaviour {


		IsoTransform _isoTransform;
		Animator animator;
		SpriteRenderer spriteRenderer;

		public float Speed = 10f;
		public Direction currentDirection = Direction.None;
		/// <summary>
		/// PlayerInput ignores any direction equal to this one.
		/// </summary>
		public Direction NotAllowed = Direction.None;
		public Direction NotAllowed2 = Direction.None;

		/// <summary>
		/// Vector3.zero here means that no reset point has been recorded yet.
		/// </summary>
		public Vector3 LastResetPosition = Vector3.zero;
		public Direction LastResetDirection = Direction.Forward;

		const string waveHand	= "wave_hand";
		const string walk_front	= "walk_front";
		const string walk_back	= "wave_back";


		public static SimpleIsoObjectController Instance;
		public Vector3 currentPosition;

		public Rules LastRuleFollowed;
		string currentAnimation;

		public bool isZebraCrossingShown = false;
		public bool Level2 = false;

		public PlayerButtonController[] playerButtonControllers;

		void Awake ()
		{
			Instance = this;
			_isoTransform = this.GetOrAddComponent<IsoTransform>();
			animator = gameObject.GetComponent<Animator> ();
			spriteRenderer = gameObject.GetComponent<SpriteRenderer> ();
		}
			
		void Start () {
		


		}

		void Update () {
			// The keys are checked in this order, so only one direction moves the player per
			// frame, and Up wins.
			if (Input.GetKey (KeyCode.UpArrow)) {
				
				PlayerInput (Direction.Forward);

			} else if (Input.GetKey (KeyCode.DownArrow)) {
				PlayerInput (Direction.Back);
					
			} else if (Input.GetKey (KeyCode.LeftArrow)) {
				PlayerInput (Direction.Left);

			} else if (Input.GetKey (KeyCode.RightArrow)) {
				PlayerInput (Direction.Right);

			} else if (!isControllersAnyButtonPressed()) {
				if (animator.enabled) {
					animator.enabled = false;
				}	
			}


		}

		bool isControllersAnyButtonPressed(){
			// This needs at least four controllers assigned; with fewer, the indexing throws.
			return playerButtonControllers [0].isHolded || playerButtonControllers [1].isHolded || playerButtonControllers [2].isHolded || playerButtonControllers [3].isHolded;
		}

		void Moveplayer(Vector3 dir, bool frontFace, string anim){
			
			// The step is scaled by frame time, so Speed is in units per second. For example,
			// Speed 10 over a 0.02 s frame moves 0.2 units.
			_isoTransform.Translate(dir * Speed * Time.deltaTime);
			currentPosition = _isoTransform.Position;

			spriteRenderer.flipX = !frontFace;
			// The trigger fires only on a change, so holding one direction does not re-fire it
			// every frame.
			if ((currentAnimation != anim) && (animator != null)) {
				animator.SetTrigger (anim);
				currentAnimation = anim;	
			}

		}

		public void PlayerInput( Direction dir){
			
			if (NotAllowed == dir || isZebraCrossingShown || UIHandler.Instance.PopupShown) {
				return;
			}

			if (currentDirection != dir) {
				currentDirection = dir;
			}
			animator.enabled = true;
			switch (dir) {

			// Screen directions map to grid axes: Left is +z, Right is −z, Forward is +x and Back
			// is −x.
			case Direction.Left:
				Moveplayer (Vector3.forward, true, walk_back);
				break;

			case Direction.Right:
				Moveplayer (Vector3.back, true, walk_front);
				break;

			case Direction.Forward:
				Moveplayer (Vector3.right, false, walk_back);
				break;

			case Direction.Back:
				Moveplayer (Vector3.left, false, walk_front);
				break;
			case Direction.None:
				break;
			default:
				break;
			}

			// The first accepted move records the reset point. If that point is the origin, a
			// later move records it again.
			if (LastResetPosition.Equals(Vector3.zero)) {
				SetupLastResetPostion(currentPosition);
			}
		}

		public void SetRuleFollowed(Rules rule){
			LastRuleFollowed = rule;
		}


		public void ResetPlayer(){
			// This steps once in the stored direction to restore facing and animation, but only if
			// PlayerInput accepts the move.
			_isoTransform.Position = LastResetPosition;
			PlayerInput (LastResetDirection);
		}

		public void SetupLastResetPostion(Vector3 pos){
			// Height is dropped, so the reset point lies at y = 0.
			LastResetPosition = new Vector3 (pos.x, 0, pos.z);
			LastResetDirection = currentDirection;
			Debug.Log ("Reset position : " + LastResetPosition);	
		}

		void OnIsoCollisionEnter(IsoCollision isoCollisionInfo) {
			// The cast assumes a box collider; any other collider type throws
			// InvalidCastException.
			var _isoCollider = (IsoBoxCollider)isoCollisionInfo.isoCollider;
				string mgs = gameObject.name + " enters collision with " + isoCollisionInfo.isoCollider.name + " \n== size : " + _isoCollider.Size + " \n== Center : " + _isoCollider.Center  ;
			Debug.Log (mgs);
		}

	}
}
