// Stand-in for Unity's objects and components (Unity is an engine that is not on these machines):
// only the members that the scripts and the host call. A GameObject holds its components; Host runs
// the scripts among them.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }

        public static implicit operator bool(Object o) => (object) o != null;
        public override string ToString() => name;

        // A copy of a GameObject with a copy of each of its components, in the scene at that place.
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            var source = (GameObject) original;
            var copy = new GameObject(source.name + "(Clone)") { tag = source.tag };
            foreach (var component in source.components)
                if (!(component is Transform))
                {
                    var clone = (Component) component.MemberwiseClone();
                    clone.gameObject = copy;
                    copy.components.Add(clone);
                }
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return copy;
        }

        // Gone from the scene t seconds of game time from the first call.
        public static void Destroy(Object obj, float t) => Host.due.TryAdd(obj, Time.time + t);
    }

    public class GameObject : Object
    {
        public string tag;
        public bool active = true;
        public readonly List<Component> components = new List<Component>();

        // A new GameObject stands in the scene at once, as in Unity.
        public GameObject(string name)
        {
            this.name = name;
            AddComponent<Transform>();
            Host.scene.Add(this);
        }

        public Transform transform => (Transform) components[0];
        public void SetActiveRecursively(bool state) => active = state;
        public T GetComponent<T>() where T : Component => (T) components.Find(c => c is T);

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        // Calls that method, private or public, on each component that has it.
        public void SendMessage(string methodName, object value = null)
        {
            foreach (var component in components.ToArray())
                Host.Call(component, methodName, value);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public Transform transform => gameObject.transform;
        public AudioSource audio => gameObject.GetComponent<AudioSource>();
        public Animation animation => gameObject.GetComponent<Animation>();
        public Rigidbody rigidbody => gameObject.GetComponent<Rigidbody>();
        public Renderer renderer => gameObject.GetComponent<Renderer>();
        public Light light => gameObject.GetComponent<Light>();
    }

    public class MonoBehaviour : Component
    {
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;

        public Vector3 eulerAngles
        {
            get => rotation.eulerAngles;
            set => rotation = Quaternion.Euler(value.x, value.y, value.z);
        }

        public Vector3 forward
        {
            get => rotation * Vector3.forward;
            // Faces that way with no roll: turned about y, then tipped about x.
            set => rotation = Quaternion.Euler((float) (-Math.Atan2(value.y, Math.Sqrt(value.x * value.x + value.z * value.z)) * 180 / Math.PI),
                (float) (Math.Atan2(value.x, value.z) * 180 / Math.PI), 0);
        }

        public void Translate(float x, float y, float z) => position = position + rotation * new Vector3(x, y, z);
        public void Rotate(float xAngle, float yAngle, float zAngle) => rotation = rotation * Quaternion.Euler(xAngle, yAngle, zAngle);
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public bool isKinematic;
        public void AddForce(Vector3 force) => velocity = velocity + force * Time.deltaTime;
    }

    public class Collider : Component
    {
        public Rigidbody attachedRigidbody => gameObject.GetComponent<Rigidbody>();
    }

    public class ControllerColliderHit
    {
        public Collider collider;
        public Vector3 moveDirection;
    }

    public class AudioSource : Component
    {
        // The sound device's stand-in: each clip played once, with its volume, until the host clears it.
        public static readonly List<(AudioClip clip, float volume)> played = new List<(AudioClip, float)>();
        public AudioClip clip;
        public AudioClip playing;

        public void Play() => playing = clip;
        public void PlayOneShot(AudioClip clip, float volumeScale = 1) => played.Add((clip, volumeScale));
    }

    public class Animation : Component
    {
        public string playing;
        public void Play(string animation) => playing = animation;
    }

    public class Light : Component
    {
        public Color color;
    }

    public class Renderer : Component
    {
        public Material material = new Material();
    }

    public class Material
    {
        public Texture mainTexture;
    }

    public class AudioClip : Object
    {
    }

    public class GUISkin : Object
    {
    }

    public class Texture : Object
    {
        public int width, height;
        public override string ToString() => $"{name} {width}x{height}";
    }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
    }

    public class AddComponentMenuAttribute : Attribute
    {
        public AddComponentMenuAttribute(string menuName) { }
    }
}
