// Stand-in for UnityEngine built-in components (rendering, physics, camera, audio, particles, animation): holders of the values set on them, nothing simulated.
namespace UnityEngine
{
    public class Renderer : Component
    {
        public bool enabled = true;
        private Material ownMaterial;

        public Material material
        {
            get
            {
                if (ownMaterial == null)
                {
                    ownMaterial = new Material();
                }
                return ownMaterial;
            }
            set { ownMaterial = value; }
        }
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public Vector3 angularVelocity;
        public bool isKinematic;

        public void Sleep()
        {
            velocity = Vector3.zero;
            angularVelocity = Vector3.zero;
        }
    }

    public class Collider : Component
    {
        public bool isTrigger;
    }

    public class WheelCollider : Collider
    {
        public float rpm;
    }

    public struct ContactPoint
    {
        public Vector3 point;
        public Vector3 normal;
    }

    // Built by the host or a test and handed to OnCollisionEnter.
    public class Collision
    {
        public GameObject gameObject;
        public Collider collider;
        public Vector3 relativeVelocity;
        public ContactPoint[] contacts = new ContactPoint[0];

        public Transform transform
        {
            get { return gameObject != null ? gameObject.transform : null; }
        }
    }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60;

        // The first enabled camera on an active object tagged "MainCamera".
        public static Camera main
        {
            get
            {
                foreach (Camera c in FindObjectsOfType<Camera>())
                {
                    if (c != null && c.enabled && c.gameObject.activeInHierarchy && c.gameObject.tag == "MainCamera")
                    {
                        return c;
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// Both conversions return the position unchanged here; Unity maps between screen and world
        /// space through the camera's projection and transform.
        /// </summary>
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            return position;
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            return position;
        }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        public bool playOnAwake = true;
        public bool mute;
        public float volume = 1;
        public float pitch = 1;
        private bool playing;

        /// <summary>
        /// Stays true from Play until Stop, however short the clip; Unity's isPlaying turns false
        /// once a non-looping clip ends.
        /// </summary>
        public bool isPlaying
        {
            get { return playing && enabled; }
        }

        // A disabled source does not play; a muted one plays silently.
        public void Play()
        {
            if (!enabled || !gameObject.activeInHierarchy)
            {
                return;
            }
            playing = true;
            if (!mute)
            {
                Debug.Log("[sound] play " + (clip != null ? clip.name : name));
            }
        }

        public void Stop()
        {
            playing = false;
        }
    }

    public class ParticleSystem : Component
    {
        public float emissionRate = 10;
        public bool isPlaying;

        public void Play()
        {
            isPlaying = true;
        }

        public void Stop()
        {
            isPlaying = false;
        }
    }

    public class Animator : Behaviour
    {
        /// <summary>
        /// Does nothing here; Unity sets the named trigger parameter on the Animator.
        /// </summary>
        public void SetTrigger(string name)
        {
        }
    }

    public class LensFlare : Behaviour
    {
        public float brightness = 1;
    }
}
