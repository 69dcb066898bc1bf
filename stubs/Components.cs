// Stand-in for the Unity engine's built-in components and assets: lights, sound, renderers and
// animation keep state only; cameras, rays, colliders and rigidbodies do the plain physics that
// ../shared/GAME.md describes. Not the engine.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Texture : Object { }
	public class Sprite : Object { }
	public class AudioClip : Object { }

	public class Material
	{
		public Texture mainTexture;
	}

	public enum LightShadows { None, Hard }

	public class Light : Behaviour
	{
		public LightShadows shadows = LightShadows.Hard;
	}

	public class AudioSource : Behaviour
	{
		public bool paused;

		/// <summary>
		/// Both overloads do nothing here, while Unity plays the clip.
		/// </summary>
		public void PlayOneShot(AudioClip clip) { }
		public void PlayOneShot(AudioClip clip, float volumeScale) { }
		public void Pause() { paused = true; }
		public void UnPause() { paused = false; }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material = new Material();

		// Each copy gets its own material, as the engine's renderer.material does.
		internal override void Copied() { material = new Material { mainTexture = material.mainTexture }; }
	}

	public class MeshRenderer : Renderer { }
	public class SkinnedMeshRenderer : Renderer { }

	public class Animator : Behaviour
	{
		public string state;

		public void Play(string stateName, int layer, float normalizedTime) { state = stateName; }
	}

	public struct Ray
	{
		public Vector3 origin;
		public Vector3 direction;

		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
	}

	public struct RaycastHit
	{
		public Vector3 point;
		public float distance;
		public Collider collider;
	}

	// A pinhole camera with the screen's size.
	public class Camera : Behaviour
	{
		public float fieldOfView = 60f;

		public Ray ScreenPointToRay(Vector3 position)
		{
			float tanHalf = (float)Math.Tan(fieldOfView * Math.PI / 360.0);
			float nx = position.x / Screen.width * 2f - 1f;
			float ny = position.y / Screen.height * 2f - 1f;
			Vector3 dir = new Vector3(nx * tanHalf * Screen.width / Screen.height, ny * tanHalf, 1f);
			return new Ray(transform.position, transform.rotation * dir);
		}
	}

	public static class LayerMask
	{
		static readonly string[] names = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "", "Raycast" };

		public static int NameToLayer(string layerName) { return Array.IndexOf(names, layerName); }

		public static int GetMask(params string[] layerNames)
		{
			return layerNames.Select(NameToLayer).Where(i => i >= 0).Aggregate(0, (mask, i) => mask | (1 << i));
		}
	}

	public class Collider : Component
	{
		public bool isTrigger;
	}

	public class BoxCollider : Collider { }

	public class SphereCollider : Collider
	{
		public float radius = 0.5f;

		internal float worldRadius
		{
			get { Vector3 s = transform.lossyScale; return radius * Math.Max(Math.Abs(s.x), Math.Max(Math.Abs(s.y), Math.Abs(s.z))); }
		}
	}

	public class Collision
	{
		public GameObject gameObject;
	}

	public enum RigidbodyConstraints { None }

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public Vector3 angularVelocity;
		public bool freezeRotation;
		public RigidbodyConstraints constraints;

		// Mass 1, over one fixed step.
		public void AddForce(Vector3 force) { velocity = velocity + force * 0.02f; }

		public void MoveRotation(Quaternion rot) { transform.rotation = rot; }

		/// <summary>
		/// Here only the direction from the centre is used. Unity also weakens the push with
		/// distance, gives none beyond explosionRadius and applies upwardsModifier.
		/// </summary>
		public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius, float upwardsModifier)
		{
			AddForce((transform.position - explosionPosition).normalized * explosionForce);
		}
	}

	public static class Physics
	{
		static HashSet<(SphereCollider, SphereCollider)> touching = new HashSet<(SphereCollider, SphereCollider)>();

		// The nearest hit on the horizontal plane through each collider of the masked layers.
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
		{
			hitInfo = new RaycastHit { distance = float.MaxValue };
			foreach (Collider c in Engine.scene.Where(g => !g.destroyed && (layerMask & (1 << g.layer)) != 0).SelectMany(g => g.GetComponents<Collider>())) {
				if (ray.direction.y == 0f) {
					continue;
				}
				float t = (c.transform.position.y - ray.origin.y) / ray.direction.y;
				if (t >= 0f && t <= maxDistance && t < hitInfo.distance) {
					hitInfo = new RaycastHit { point = ray.origin + ray.direction * t, distance = t, collider = c };
				}
			}
			return hitInfo.collider != null;
		}

		// Moves each rigidbody by its velocity, then finds new overlaps of sphere colliders where one
		// side has a rigidbody and the other has none; a solid touch stops the moving body.
		internal static void Step(float dt)
		{
			Dictionary<Rigidbody, Vector3> before = new Dictionary<Rigidbody, Vector3>();
			foreach (Rigidbody rb in Object.FindObjectsOfType<Rigidbody>()) {
				before[rb] = rb.transform.position;
				rb.transform.position = rb.transform.position + rb.velocity * dt;
			}
			SphereCollider[] spheres = Object.FindObjectsOfType<SphereCollider>();
			HashSet<(SphereCollider, SphereCollider)> now = new HashSet<(SphereCollider, SphereCollider)>();
			List<(SphereCollider, SphereCollider)> entered = new List<(SphereCollider, SphereCollider)>();
			foreach (SphereCollider a in spheres) {
				Rigidbody rb = a.GetComponent<Rigidbody>();
				if (rb == null) {
					continue;
				}
				foreach (SphereCollider b in spheres) {
					if (b.GetComponent<Rigidbody>() != null || Vector3.Distance(a.transform.position, b.transform.position) >= a.worldRadius + b.worldRadius) {
						continue;
					}
					now.Add((a, b));
					if (!touching.Contains((a, b))) {
						entered.Add((a, b));
					}
					if (!a.isTrigger && !b.isTrigger) {
						rb.transform.position = before[rb];
						rb.velocity = Vector3.zero;
					}
				}
			}
			touching = now;
			foreach ((SphereCollider a, SphereCollider b) in entered) {
				if (a.isTrigger || b.isTrigger) {
					Engine.Send(a.gameObject, "OnTriggerEnter", b);
					Engine.Send(b.gameObject, "OnTriggerEnter", a);
				} else {
					Engine.Send(a.gameObject, "OnCollisionEnter", new Collision { gameObject = b.gameObject });
					Engine.Send(b.gameObject, "OnCollisionEnter", new Collision { gameObject = a.gameObject });
				}
			}
		}
	}
}
