// Stand-in for the Unity engine: Component, Behaviour and the built-in components (colliders, renderers, audio, animator, particles, camera).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Component : Object
    {
        [NonSerialized] internal GameObject go;
        [NonSerialized] internal bool held, awoken, on, startRan;
        public GameObject gameObject => go;
        public Transform transform => go.transform;
        public override string name { get => go?.name; set => go.name = value; }

        public T GetComponent<T>() => go.GetComponent<T>();
        public Component GetComponent(Type type) => go.GetComponent(type);
        public T[] GetComponents<T>() => go.GetComponents<T>();
        public T GetComponentInChildren<T>() => go.GetComponentInChildren<T>();
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) => go.GetComponentsInChildren<T>(includeInactive);
        public T GetComponentInParent<T>() => go.GetComponentInParent<T>();
        public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) => go.SendMessage(methodName, value, options);
        public void SendMessage(string methodName, SendMessageOptions options) => go.SendMessage(methodName, null, options);

        public Collider collider => GetComponent<Collider>();
        public Renderer renderer => GetComponent<Renderer>();
        public AudioSource audio => GetComponent<AudioSource>();
        public ParticleSystem particleSystem => GetComponent<ParticleSystem>();

        internal virtual bool Wanted => true;
        // Called when the component starts or stops being enabled in an active scene object.
        internal virtual void Switch(bool on) { }
    }

    public class Behaviour : Component
    {
        bool _enabled = true;
        public bool enabled
        {
            get => _enabled;
            set { if (_enabled == value) return; _enabled = value; EngineHost.Refresh(this); }
        }
        internal override bool Wanted => _enabled;
    }

    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class BoxCollider : Collider { }

    public class MeshCollider : Collider
    {
        public Mesh sharedMesh { get; set; }
    }

    public class Renderer : Component
    {
        public bool enabled { get; set; } = true;
        public bool castShadows { get; set; } = true;
        public bool receiveShadows { get; set; } = true;
        public string sortingLayerName { get; set; } = "Default";
        /// <summary>
        /// This is only the enabled flag combined with the object's active state, whereas Unity
        /// reports true only while some camera renders the object.
        /// </summary>
        public bool isVisible => enabled && gameObject.activeInHierarchy;
    }

    public class MeshRenderer : Renderer { }
    public class ParticleSystemRenderer : Renderer { }

    // Silent: a clip "plays" for its length in game time.
    public class AudioSource : Behaviour
    {
        [NonSerialized] float start;
        [NonSerialized] bool playing;
        public AudioClip clip { get; set; }
        public bool loop { get; set; }
        public bool playOnAwake { get; set; } = true;
        public bool isPlaying => playing && clip && (loop || Time.time < start + clip.length);
        public void Play()
        {
            playing = clip;
            start = Time.time;
            if (playing) Debug.Log("sound: " + clip.name);
        }
        public void Stop() => playing = false;
        internal override void Switch(bool on)
        {
            if (on && playOnAwake) Play();
            else if (!on) Stop();
        }
    }

    public class Animator : Behaviour { }

    // A placeholder system: it plays for `duration` seconds of game time, then stops unless `loop`.
    [RequireComponent(typeof(ParticleSystemRenderer))]
    public class ParticleSystem : Component
    {
        [NonSerialized] float start;
        [NonSerialized] bool playing;
        public float duration = 1f;
        public bool loop;
        public bool playOnAwake = true;
        public bool isPlaying => playing && (loop || Time.time < start + duration);
        IEnumerable<ParticleSystem> Systems(bool withChildren) =>
            withChildren ? GetComponentsInChildren<ParticleSystem>() : new[] { this };
        public void Play(bool withChildren = true)
        {
            foreach (var p in Systems(withChildren)) { p.playing = true; p.start = Time.time; }
        }
        public void Stop(bool withChildren = true)
        {
            foreach (var p in Systems(withChildren)) p.playing = false;
        }
        internal override void Switch(bool on)
        {
            if (on && playOnAwake) Play(false);
            else if (!on) playing = false;
        }
    }

    // An orthographic view centred on the camera's position: one world unit = half the screen height.
    public class Camera : Behaviour
    {
        public static Camera main
        {
            get
            {
                // The first enabled camera in creation order is taken here, with no tag check,
                // whereas Unity's Camera.main looks for an enabled camera tagged MainCamera.
                foreach (var g in EngineHost.Scene())
                    if (g.GetComponent<Camera>() is Camera c && c.on) return c;
                return null;
            }
        }
        float Scale => Screen.height / 2f;
        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            // Only the camera's position counts here: its rotation and any projection settings are
            // ignored, unlike in Unity.
            var c = transform.position;
            return new Vector3(Screen.width / 2f + (p.x - c.x) * Scale, Screen.height / 2f + (p.y - c.y) * Scale, p.z - c.z);
        }
    }
}
