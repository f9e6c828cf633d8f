// Stand-in for the Unity engine's built-in components and services the scripts call: physics
// (a collider is a sphere around its object), sound (what was played is kept), Animator, legacy
// Animation (blank clips), NavMeshAgent, GUI drawing (what was drawn is kept), Screen, Handheld,
// WaitForSeconds and the inspector attributes.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Collider : Behaviour
	{
		public float radius = 0.5f;
	}

	public class BoxCollider : Collider
	{
	}

	public struct RaycastHit
	{
		public Vector3 point;
		public Collider collider;
	}

	public static class Physics
	{
		public static Collider[] OverlapSphere(Vector3 position, float radius)
		{
			return Colliders().Where(c => Vector3.Distance(c.transform.position, position) <= radius + c.radius).ToArray();
		}

		/// <summary>
		/// The nearest collider the ray enters within maxDistance; one the ray starts inside is passed.
		/// </summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = new RaycastHit();
			Vector3 ray = direction.normalized;
			float nearest = maxDistance;
			foreach (Collider candidate in Colliders())
			{
				Vector3 toCenter = candidate.transform.position - origin;
				float along = Vector3.Dot(toCenter, ray);
				float centerDistance2 = Vector3.Dot(toCenter, toCenter);
				float miss = centerDistance2 - along * along;
				float r2 = candidate.radius * candidate.radius;
				if (centerDistance2 <= r2 || miss > r2)
					continue;
				float distance = along - (float)Math.Sqrt(r2 - miss);
				if (distance < 0 || distance > nearest)
					continue;
				nearest = distance;
				hitInfo.point = origin + ray * distance;
				hitInfo.collider = candidate;
			}
			return hitInfo.collider != null;
		}

		static IEnumerable<Collider> Colliders()
		{
			return Object.FindObjectsOfType<Collider>().Where(c => c.enabled);
		}
	}

	public class AudioClip : Object
	{
		public AudioClip(string name)
		{
			this.name = name;
		}
	}

	public class AudioSource : Behaviour
	{
		public void PlayOneShot(AudioClip clip)
		{
			Engine.played.Add(clip);
		}

		public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
		{
			Engine.played.Add(clip);
		}
	}

	public class Animator : Behaviour
	{
		Dictionary<string, bool> bools = new Dictionary<string, bool>();

		public void SetBool(string name, bool value) { bools[name] = value; }
		public bool GetBool(string name) { return bools.ContainsKey(name) && bools[name]; }
	}

	public enum WrapMode { Default, Once, Loop }

	/// <summary>
	/// A blank clip: it lasts no time.
	/// </summary>
	public class AnimationState
	{
		public float length;
		public WrapMode wrapMode;
	}

	public class Animation : Behaviour
	{
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		string playing;

		public AnimationState this[string name]
		{
			get
			{
				if (!states.ContainsKey(name))
					states[name] = new AnimationState();
				return states[name];
			}
		}

		public void CrossFade(string animation) { playing = animation; }
		public bool IsPlaying(string name) { return playing == name; }
	}

	/// <summary>
	/// Moves its object straight toward the destination at its speed.
	/// </summary>
	public class NavMeshAgent : Behaviour
	{
		public float speed;
		Vector3 destination;
		bool hasDestination;

		public void SetDestination(Vector3 target)
		{
			destination = target;
			hasDestination = true;
		}

		void Update()
		{
			if (!hasDestination)
				return;
			Vector3 way = destination - transform.position;
			float step = speed * Time.deltaTime;
			transform.position = way.magnitude <= step ? destination : transform.position + way.normalized * step;
		}
	}

	public class Texture2D : Object
	{
		public Texture2D(int width, int height)
		{
		}
	}

	public static class GUI
	{
		public static Color color;

		public static void DrawTexture(Rect position, Texture2D image)
		{
			Engine.drawn.Add(image);
		}
	}

	public static class Screen
	{
		public static int width = 1280;
		public static int height = 720;
	}

	public static class Handheld
	{
		public static void Vibrate()
		{
			Console.WriteLine("(vibrate)");
		}
	}

	public class WaitForSeconds
	{
		public float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public class HeaderAttribute : Attribute
	{
		public HeaderAttribute(string header)
		{
		}
	}

	public class HideInInspector : Attribute
	{
	}
}

namespace UnityEngine.UI
{
}
