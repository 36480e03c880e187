// Stand-in for the Unity engine's built-in components: audio, animator, physics bodies, camera and the navigation agent; no sound or picture is made.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;

        public bool isPlaying
        {
            // Always false, because Play does nothing here; in Unity, isPlaying is true while the
            // clip sounds.
            get { return false; }
        }

        public void Play()
        {
        }
    }

    public class AudioListener : Behaviour
    {
    }

    public class Animator : Behaviour
    {
        private Dictionary<string, bool> bools = new Dictionary<string, bool>();
        public float speed = 1f;

        public void SetBool(string name, bool value)
        {
            bools[name] = value;
        }

        public bool GetBool(string name)
        {
            bool value;
            return bools.TryGetValue(name, out value) && value;
        }

        internal override Component Clone()
        {
            Animator copy = (Animator)base.Clone();
            copy.bools = new Dictionary<string, bool>(bools);
            return copy;
        }
    }

    public class Collider : Component
    {
    }

    public class CharacterController : Collider
    {
        public float radius = 0.5f;
        public float height = 2f;
    }

    public class Rigidbody : Component
    {
        public bool isKinematic;
    }

    public class Camera : Behaviour
    {
        public static Camera main
        {
            get
            {
                return Engine.Active().Where(go => go.tag == "MainCamera")
                    .Select(go => go.GetComponent<Camera>()).FirstOrDefault(camera => camera && camera.enabled);
            }
        }
    }

    public class NavMeshAgent : Behaviour
    {
        public float speed = 3.5f;
        public float stoppingDistance;
        public Vector3 destination;
        public bool hasPath { get; private set; }

        public void SetDestination(Vector3 target)
        {
            destination = target;
            hasPath = true;
        }

        /// <summary>
        /// Moves in a straight line toward destination and stops stoppingDistance short; Unity's
        /// agent follows a path over the baked NavMesh.
        /// </summary>
        private void Update()
        {
            if (!hasPath)
            {
                return;
            }
            Vector3 gap = destination - transform.position;
            float step = speed * Time.deltaTime;
            if (gap.magnitude > stoppingDistance && step > 0f)
            {
                transform.position = transform.position + gap * (System.Math.Min(step, gap.magnitude - stoppingDistance) / gap.magnitude);
            }
        }
    }
}
