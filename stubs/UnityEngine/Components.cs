// Stand-in for Unity's engine: built-in components with no engine behind them (renderers, animator, sound, camera, 2D colliders).
using System.Linq;

namespace UnityEngine
{
	public class SpriteRenderer : Component
	{
		public Sprite sprite;
		public bool flipX;
	}

	public class Animator : Behaviour
	{
		// No animation runs here: a trigger only names the state a drawn game would play.
		public void SetTrigger(string name) { }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		double playingUntil = -1;

		// A started clip counts as playing for its length (a looping one, until stopped).
		public bool isPlaying { get { return !paused && (playingUntil < 0 ? false : loop || Engine.time < playingUntil); } }
		public AudioClip lastPlayed { get; private set; }
		public bool paused { get; private set; }

		public void Play()
		{
			if (clip == null) return;
			paused = false;
			lastPlayed = clip;
			playingUntil = Engine.time + clip.length;
			Host.Log("sound " + clip.name);
		}

		public void PlayOneShot(AudioClip oneShot)
		{
			if (oneShot == null) return;
			lastPlayed = oneShot;
			playingUntil = System.Math.Max(playingUntil, Engine.time + oneShot.length);
			Host.Log("sound " + oneShot.name);
		}

		public void Pause()
		{
			if (!isPlaying) return;
			paused = true;
			Host.Log("sound " + lastPlayed.name + " paused");
		}

		public void Stop() { paused = false; playingUntil = -1; }
	}

	public class Camera : Behaviour
	{
		public float orthographicSize = 5f;

		public static Camera main
		{
			get { return Engine.Live().Where(g => g.activeInHierarchy && g.CompareTag("MainCamera")).SelectMany(g => g.components).OfType<Camera>().FirstOrDefault(c => c.enabled); }
		}
	}

	public class CanvasGroup : Component
	{
		float value = 1f;
		public float alpha { get { return value; } set { this.value = Mathf.Clamp01(value); } }
	}

	public class Collider2D : Behaviour
	{
		public bool isTrigger;
		internal virtual Vector2 Size { get { return default(Vector2); } }

		internal bool Overlaps(Collider2D other)
		{
			Vector2 a = transform.position, b = other.transform.position;
			return Mathf.Abs(a.x - b.x) * 2 < Size.x + other.Size.x && Mathf.Abs(a.y - b.y) * 2 < Size.y + other.Size.y;
		}
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2(1, 1);
		internal override Vector2 Size { get { return size; } }
	}
}
