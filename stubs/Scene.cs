// Stand-in for the engine (UnityEngine): the camera, a ray cast against sphere colliders (no physics
// engine), the animator, sound and the old GUI texture, with the members the scripts call.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float fieldOfView = 60;

        /// <summary>The first enabled camera whose object is tagged MainCamera.</summary>
        public static Camera main => Object.FindObjectsOfType<Camera>().FirstOrDefault(c => c.enabled && c.tag == "MainCamera");

        /// <summary>From the camera along its forward, turned by the point's offset from the screen centre.</summary>
        public Ray ScreenPointToRay(Vector3 point)
        {
            float scale = (float)Math.Tan(fieldOfView * Mathf.Deg2Rad / 2) / (Screen.height / 2f);
            Vector3 local = new Vector3((point.x - Screen.width / 2f) * scale, (point.y - Screen.height / 2f) * scale, 1);
            return new Ray(transform.position, transform.rotation * local.normalized);
        }
    }

    public struct Ray
    {
        public Vector3 origin, direction;
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
    }

    public struct RaycastHit
    {
        public Vector3 point;
        public Transform transform;
    }

    public class SphereCollider : Component
    {
        public float radius = 0.5f;
    }

    public static class Physics
    {
        /// <summary>The nearest active sphere collider that the ray meets; layers outside the mask are skipped.</summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            hitInfo = new RaycastHit();
            Vector3 d = direction.normalized;
            float nearest = maxDistance;
            foreach (SphereCollider s in Object.FindObjectsOfType<SphereCollider>())
            {
                Vector3 to = s.transform.position - origin;
                float along = to.x * d.x + to.y * d.y + to.z * d.z;
                float miss = to.magnitude * to.magnitude - along * along;
                float t = along - (float)Math.Sqrt(s.radius * s.radius - miss);
                if ((layerMask & 1 << s.gameObject.layer) == 0 || miss > s.radius * s.radius || t < 0 || t > nearest)
                    continue;
                nearest = t;
                hitInfo.point = origin + d * t;
                hitInfo.transform = s.transform;
            }
            return hitInfo.transform != null;
        }
    }

    public class Animator : Behaviour
    {
        /// <summary>Filled by the scene where the controller's state has another name than its bool.</summary>
        public readonly Dictionary<string, string> states = new Dictionary<string, string>();
        string current = "";
        double entered;

        /// <summary>The current state is named after the bool last set true.</summary>
        public void SetBool(string name, bool value)
        {
            if (!value)
                return;
            current = states.TryGetValue(name, out string state) ? state : name;
            entered = Time.now;
        }

        /// <summary>normalizedTime: seconds in the state over a 1 s clip.</summary>
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            return new AnimatorStateInfo { name = current, normalizedTime = (float)(Time.now - entered) };
        }
    }

    public struct AnimatorStateInfo
    {
        internal string name;
        public float normalizedTime;
        public bool IsName(string name) => this.name == name;
    }

    public class AudioSource : Behaviour
    {
        public bool mute;
        double until = -1;
        // A half-second clip.
        public void Play() => until = Time.now + 0.5;
        public bool isPlaying => Time.now < until;
    }

    public class GUITexture : Behaviour
    {
        public Rect pixelInset;
        public bool HitTest(Vector2 screenPosition) => pixelInset.Contains(screenPosition);
    }
}

namespace UnityEngine.UI
{
    public class Slider : MonoBehaviour { public float value; }
    public class Text : MonoBehaviour { public string text = ""; }
    public class Image : MonoBehaviour { public Color color = new Color(1, 1, 1, 1); }
}

namespace UnityEngine.AI
{
    /// <summary>No path finding: it keeps its destination and whether it is stopped.</summary>
    public class NavMeshAgent : Behaviour
    {
        public Vector3 destination;
        public bool isStopped;

        public bool SetDestination(Vector3 target)
        {
            destination = target;
            return true;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    // Nothing calls it; the scripts' using needs the namespace.
    public static class SceneManager { }
}
