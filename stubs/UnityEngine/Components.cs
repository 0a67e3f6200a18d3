// Stand-in for the Unity engine (not the engine itself): the built-in components and assets.
// Nothing is drawn or heard: renderers, cameras, sounds and animations keep and report their state.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;

namespace UnityEngine
{
	public class Texture : Object
	{
		public int width = 64, height = 64;
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { this.width = width; this.height = height; }

		/// <summary>A blank (transparent) PNG of the texture's size: there is no renderer.</summary>
		public byte[] EncodeToPNG()
		{
			MemoryStream raw = new MemoryStream();
			using (ZLibStream z = new ZLibStream(raw, CompressionLevel.Fastest, true))
			{
				byte[] row = new byte[1 + width * 4];
				for (int y = 0; y < height; y++) z.Write(row, 0, row.Length);
			}
			MemoryStream png = new MemoryStream();
			png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }, 0, 8);
			byte[] header = new byte[13];
			BigEndian(header, 0, width);
			BigEndian(header, 4, height);
			header[8] = 8; header[9] = 6;
			Chunk(png, "IHDR", header);
			Chunk(png, "IDAT", raw.ToArray());
			Chunk(png, "IEND", new byte[0]);
			return png.ToArray();
		}

		static void BigEndian(byte[] b, int at, int v) { b[at] = (byte)(v >> 24); b[at + 1] = (byte)(v >> 16); b[at + 2] = (byte)(v >> 8); b[at + 3] = (byte)v; }

		static void Chunk(Stream s, string type, byte[] data)
		{
			byte[] len = new byte[4], crc = new byte[4];
			BigEndian(len, 0, data.Length);
			byte[] body = System.Text.Encoding.ASCII.GetBytes(type).Concat(data).ToArray();
			uint c = 0xFFFFFFFF;
			foreach (byte x in body)
			{
				c ^= x;
				for (int k = 0; k < 8; k++) c = (c & 1) != 0 ? 0xEDB88320 ^ (c >> 1) : c >> 1;
			}
			BigEndian(crc, 0, (int)~c);
			s.Write(len, 0, 4);
			s.Write(body, 0, body.Length);
			s.Write(crc, 0, 4);
		}
	}

	public class Material : Object
	{
		public Texture mainTexture;
		public Color color = Color.white;
		public Material() { }
		public Material(Material source) { name = source.name; mainTexture = source.mainTexture; color = source.color; }
	}

	/// <summary>
	/// Clear has an empty body here, while Unity's Mesh.Clear removes the mesh's vertex data and
	/// triangle indices.
	/// </summary>
	public class Mesh : Object { public void Clear() { } }
	public class AnimationClip : Object { }
	public class AudioClip : Object { public float length = 1f; }

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material sharedMaterial;
		bool mOwnMaterial;
		/// <summary>As in Unity, the first read gives this renderer its own copy of the material.</summary>
		public Material material
		{
			get
			{
				if (!mOwnMaterial && sharedMaterial != null) { sharedMaterial = new Material(sharedMaterial); mOwnMaterial = true; }
				return sharedMaterial;
			}
			set { sharedMaterial = value; mOwnMaterial = true; }
		}
	}

	public class MeshRenderer : Renderer { }

	public class GUITexture : Behaviour
	{
		public Texture texture;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;

		public void Play()
		{
			if (clip == null) return;
			Engine.Sounds.Add(new KeyValuePair<string, string>(gameObject.name, clip.name));
		}
		public void PlayOneShot(AudioClip c) { if (c != null) Engine.Sounds.Add(new KeyValuePair<string, string>(gameObject.name, c.name)); }
	}

	public enum WrapMode { Default = 0, Once = 1, Loop = 2, PingPong = 4, ClampForever = 8 }
	public enum PlayMode { StopSameLayer = 0, StopAll = 4 }

	public class AnimationState
	{
		public string name;
		public float speed = 1f, length = 1f;
		public WrapMode wrapMode;
	}

	/// <summary>Keeps which clip plays and until when; a clip lasts its state's length over its speed.</summary>
	public class Animation : Behaviour
	{
		readonly Dictionary<string, AnimationState> mStates = new Dictionary<string, AnimationState>();
		public WrapMode wrapMode;
		string mPlaying;
		float mEnd;

		public AnimationState this[string name]
		{
			get
			{
				// An unknown name adds a new state with length 1 and speed 1, whereas Unity's
				// indexer gives null for a name that has no clip.
				if (!mStates.TryGetValue(name, out AnimationState s)) mStates[name] = s = new AnimationState { name = name };
				return s;
			}
		}

		public bool Play(string name) { return Play(name, PlayMode.StopSameLayer); }
		/// <summary>
		/// This stub ignores mode and always returns true, while Unity's Play returns false when
		/// there is no clip of that name to play. With length 1 and speed 2 started at Time.time 5,
		/// IsPlaying stays true until 5.5.
		/// </summary>
		public bool Play(string name, PlayMode mode)
		{
			AnimationState s = this[name];
			mPlaying = name;
			mEnd = (s.wrapMode == WrapMode.Loop || wrapMode == WrapMode.Loop) ? float.MaxValue : Time.time + s.length / Math.Max(0.01f, Math.Abs(s.speed));
			return true;
		}
		public bool IsPlaying(string name) { return mPlaying == name && Time.time < mEnd; }
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public float mass = 1f;
		public bool freezeRotation;
		/// <summary>Kept, not simulated: the force becomes velocity as if applied for one step.</summary>
		public void AddForce(Vector3 force) { velocity += force / Math.Max(mass, 0.0001f) * Engine.Step; }
	}

	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
		public virtual Bounds bounds { get { return new Bounds(transform.position, transform.lossyScale); } }
		internal bool Live { get { return enabled && !mDestroyed && gameObject.activeInHierarchy; } }
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;
		public override Bounds bounds { get { return new Bounds(transform.TransformPoint(center), Abs(Vector3.Scale(size, transform.lossyScale))); } }
		internal static Vector3 Abs(Vector3 v) { return new Vector3(Math.Abs(v.x), Math.Abs(v.y), Math.Abs(v.z)); }
	}

	/// <summary>Moves its object, stands on a plain ground at y = 0, and sends OnTriggerEnter and
	/// OnTriggerExit for the trigger colliders it comes into or leaves.</summary>
	public class CharacterController : Collider
	{
		public Vector3 center;
		public float radius = 0.5f, height = 2f;
		public Vector3 velocity;
		public bool isGrounded;
		readonly HashSet<Collider> mInside = new HashSet<Collider>();

		public override Bounds bounds
		{
			get { Vector3 s = BoxCollider.Abs(transform.lossyScale); return new Bounds(transform.TransformPoint(center), new Vector3(2 * radius * s.x, height * s.y, 2 * radius * s.z)); }
		}

		public CollisionFlags Move(Vector3 motion)
		{
			Vector3 p = transform.position + motion;
			float foot = (transform.TransformPoint(center) - transform.position).y - height * transform.lossyScale.y / 2;
			isGrounded = p.y + foot <= 0.001f;
			if (isGrounded) p.y = -foot;
			velocity = motion / Engine.Step;
			transform.position = p;
			Physics.Triggers(this, mInside);
			return isGrounded ? CollisionFlags.Below : CollisionFlags.None;
		}
	}

	[Flags] public enum CollisionFlags { None = 0, Sides = 1, Above = 2, Below = 4 }

	public struct RaycastHit
	{
		public Vector3 point, normal;
		public float distance;
		public Collider collider;
	}

	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);

		/// <summary>Against the bounds of the enabled colliders; as in Unity a collider that the
		/// ray starts inside is not hit.</summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float distance)
		{
			hit = new RaycastHit();
			Vector3 d = direction.normalized;
			float best = distance;
			foreach (Collider c in Engine.AllComponents(false).OfType<Collider>().Where(c => c.Live))
			{
				Bounds b = c.bounds;
				if (b.Contains(origin)) continue;
				float t = Enter(b, origin, d);
				// The normal is always the reversed ray direction, not the face normal Unity
				// reports. The nearest entry up to distance wins.
				if (t >= 0 && t <= best) { best = t; hit.collider = c; hit.distance = t; hit.point = origin + d * t; hit.normal = -d; }
			}
			return hit.collider != null;
		}

		static float Enter(Bounds b, Vector3 o, Vector3 d)
		{
			float lo = 0, hi = float.PositiveInfinity;
			for (int i = 0; i < 3; i++)
			{
				float min = b.min[i], max = b.max[i];
				if (Math.Abs(d[i]) < 1e-7f) { if (o[i] < min || o[i] > max) return -1; continue; }
				float t1 = (min - o[i]) / d[i], t2 = (max - o[i]) / d[i];
				lo = Math.Max(lo, Math.Min(t1, t2));
				hi = Math.Min(hi, Math.Max(t1, t2));
				if (lo > hi) return -1;
			}
			return lo;
		}

		internal static void Triggers(CharacterController mover, HashSet<Collider> inside)
		{
			Bounds mb = mover.bounds;
			List<Collider> now = Engine.AllComponents(false).OfType<Collider>()
				.Where(c => c.Live && c.isTrigger && c.gameObject != mover.gameObject && c.bounds.Intersects(mb)).ToList();
			foreach (Collider c in inside.ToList().Where(c => !now.Contains(c)))
			{
				inside.Remove(c);
				if (c) c.gameObject.SendMessage("OnTriggerExit", mover, SendMessageOptions.DontRequireReceiver);
				mover.gameObject.SendMessage("OnTriggerExit", c, SendMessageOptions.DontRequireReceiver);
			}
			foreach (Collider c in now.Where(c => !inside.Contains(c)))
			{
				inside.Add(c);
				c.gameObject.SendMessage("OnTriggerEnter", mover, SendMessageOptions.DontRequireReceiver);
				mover.gameObject.SendMessage("OnTriggerEnter", c, SendMessageOptions.DontRequireReceiver);
			}
		}
	}

	/// <summary>A perspective camera: screen and world points convert through its transform.</summary>
	public class Camera : Behaviour
	{
		public float fieldOfView = 60f, nearClipPlane = 0.3f;
		public bool orthographic;
		public Rect rect = new Rect(0, 0, 1, 1);
		public float orthographicSize = 1f;

		public static Camera main
		{
			get { return Engine.AllComponents(false).OfType<Camera>().FirstOrDefault(c => c.enabled && c.tag == "MainCamera"); }
		}

		float HalfHeight(float z) { return orthographic ? orthographicSize : (float)Math.Tan(fieldOfView * Mathf.Deg2Rad / 2) * z; }
		float Aspect { get { return (float)Screen.width / Screen.height; } }

		/// <summary>
		/// The viewport rect and nearClipPlane are not used here, whereas Unity maps through the
		/// camera's pixel rect. A point at the screen centre with z 10 lands 10 units along the
		/// camera's forward axis.
		/// </summary>
		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			float h = HalfHeight(p.z);
			Vector3 local = new Vector3((p.x / Screen.width * 2 - 1) * h * Aspect, (p.y / Screen.height * 2 - 1) * h, p.z);
			return transform.position + transform.rotation * local;
		}

		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 l = Quaternion.Inverse(transform.rotation) * (p - transform.position);
			float h = HalfHeight(Math.Abs(l.z) < 1e-5f ? 1e-5f : l.z);
			return new Vector3((l.x / (h * Aspect) + 1) / 2 * Screen.width, (l.y / h + 1) / 2 * Screen.height, l.z);
		}
	}
}
