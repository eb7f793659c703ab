// Stand-in for the Unity engine: audio, animator, camera, colliders and raycast, text mesh, sprite and nav agent.
using System.Collections.Generic;

namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
        bool paused;

        public float volume = 1f;
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
            paused = false;
        }

        public void Stop()
        {
            isPlaying = false;
            paused = false;
        }

        public void Pause()
        {
            if (!isPlaying) return;
            isPlaying = false;
            paused = true;
        }

        public void UnPause()
        {
            if (!paused) return;
            isPlaying = true;
            paused = false;
        }

        /// <summary>A disabled source, or one on a deactivated object, stops.</summary>
        internal override void EnabledChanged(bool nowEnabled)
        {
            if (!nowEnabled) Stop();
        }
    }

    public struct AnimatorStateInfo
    {
        internal string state;
        public bool IsName(string name) => state == name;
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<int, string> states = new Dictionary<int, string>();
        readonly Dictionary<int, float> weights = new Dictionary<int, float>();

        public void Play(string stateName, int layer = -1) => states[layer < 0 ? 0 : layer] = stateName;

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            states.TryGetValue(layerIndex, out string state);
            return new AnimatorStateInfo { state = state };
        }

        public void SetLayerWeight(int layerIndex, float weight) => weights[layerIndex] = weight;
        public float GetLayerWeight(int layerIndex) => weights.TryGetValue(layerIndex, out float w) ? w : layerIndex == 0 ? 1 : 0;
    }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60f;

        /// <summary>The first enabled camera on an active object tagged MainCamera.</summary>
        public static Camera main
        {
            get
            {
                foreach (GameObject go in EngineHost.objects)
                {
                    if (go.tag != "MainCamera" || !go.activeInHierarchy) continue;
                    Camera cam = go.GetComponent<Camera>();
                    if (cam != null && cam.enabled) return cam;
                }
                return null;
            }
        }
    }

    public class Canvas : Behaviour { }

    public class Collider : Component
    {
        public bool enabled = true;

        /// <summary>The distance along the ray to this collider, or a negative number when missed.</summary>
        internal virtual float Hit(Vector3 origin, Vector3 direction) => -1;
    }

    public class SphereCollider : Collider
    {
        public Vector3 center;
        public float radius = 0.5f;

        internal override float Hit(Vector3 origin, Vector3 direction)
        {
            // The centre is added unrotated and unscaled, and the radius ignores the object's
            // scale, unlike Unity's SphereCollider, which moves, rotates and scales both with the
            // transform.
            Vector3 toCentre = transform.position + center - origin;
            float along = Vector3.Dot(toCentre, direction);
            float missSquared = Vector3.Dot(toCentre, toCentre) - along * along;
            if (missSquared > radius * radius) return -1;
            float inside = (float)System.Math.Sqrt(radius * radius - missSquared);
            // Unlike Unity, whose raycasts skip colliders that contain the origin, an origin
            // inside the sphere here gives the distance to the exit point; a sphere lying wholly
            // behind the origin gives a negative number, a miss.
            float distance = along - inside >= 0 ? along - inside : along + inside;
            return distance;
        }
    }

    public struct RaycastHit
    {
        public Collider collider { get; internal set; }
        public float distance { get; internal set; }
    }

    public static class Physics
    {
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = default;
            Vector3 dir = direction.normalized;
            float best = float.MaxValue;
            foreach (GameObject go in EngineHost.objects)
            {
                if (!go.activeInHierarchy) continue;
                foreach (Component c in go.components)
                {
                    if (!(c is Collider col) || !col.enabled) continue;
                    float d = col.Hit(origin, dir);
                    if (d < 0 || d > maxDistance || d >= best) continue;
                    best = d;
                    hitInfo = new RaycastHit { collider = col, distance = d };
                }
            }
            return hitInfo.collider != null;
        }
    }

    public class TextMesh : Component
    {
        public string text = "";
    }

    /// <summary>A blank placeholder image that has a name.</summary>
    public class Sprite : Object
    {
        /// <summary>Host call: a placeholder sprite, as the scene's art.</summary>
        public Sprite(string name) { this.name = name; }
    }
}

namespace UnityEngine.AI
{
    public class NavMeshAgent : Behaviour
    {
        Vector3 target;
        bool moving;

        public float speed = 3.5f;
        public bool isStopped => !moving;

        /// <summary>Setting it starts the agent towards that point.</summary>
        public Vector3 destination
        {
            get => target;
            set
            {
                target = value;
                moving = true;
            }
        }

        public void Stop() => moving = false;

        internal override void EngineUpdate()
        {
            // The agent slides straight at the target at full speed, with no path, acceleration or
            // turning, unlike Unity's agent, which follows the baked NavMesh.
            if (moving) transform.position = Vector3.MoveTowards(transform.position, target, speed * Time.deltaTime);
        }
    }
}
