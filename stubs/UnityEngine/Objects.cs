// Stand-in for the Unity engine (4.x API): objects and components, only what the game's scripts call.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        public override string ToString() => name;

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            GameObject source = original as GameObject ?? ((Component)original).gameObject;
            // The copy is always active, whatever the source's activeSelf, while Unity gives the
            // copy the source's active state.
            var copy = new GameObject(source.name + "(Clone)") { tag = source.tag, layer = source.layer };
            copy.components.Clear();
            foreach (Component component in source.components)
            {
                // Each component is copied shallowly, so its reference fields still point at the
                // source's objects. Unity remaps such references into the copied hierarchy.
                var clone = (Component)component.MemberwiseClone();
                clone.gameObject = copy;
                copy.components.Add(clone);
            }
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            Console.WriteLine("Instantiate " + copy.name + " at " + position);
            return original is GameObject ? copy : copy.components[source.components.IndexOf((Component)original)];
        }

        /// <summary>
        /// Only a GameObject can be passed here, because a component fails the cast and throws;
        /// Unity destroys just that component.
        /// </summary>
        public static void Destroy(Object obj, float t = 0) => Engine.destroys.Add((Time.time + t, (GameObject)obj));
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public int layer;
        public bool activeSelf = true;
        // For the host: a prefab is not run until Instantiate copies it into the scene.
        public bool prefab;
        internal List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public Transform transform => GetComponent<Transform>();

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public void SetActive(bool value)
        {
            if (value != activeSelf)
                Console.WriteLine(name + (value ? " set active" : " set inactive"));
            activeSelf = value;
        }

        public static GameObject Find(string name) => Engine.Live().FirstOrDefault(g => g.name == name);
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public Rigidbody rigidbody => GetComponent<Rigidbody>();
        public Animation animation => GetComponent<Animation>();
        public AudioSource audio => GetComponent<AudioSource>();

        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        public static void print(object message) => Console.WriteLine(message);

        public void Invoke(string methodName, float time) => InvokeRepeating(methodName, time, 0);

        public void InvokeRepeating(string methodName, float time, float repeatRate) =>
            Engine.calls.Add((this, methodName, Time.time + time, repeatRate));
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation;

        public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation.eulerAngles = value; }
        public Vector3 forward { get => rotation * Vector3.forward; set => rotation = Quaternion.LookRotation(value); }

        public void Translate(Vector3 translation) => position += rotation * translation;
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
    }

    public class Collider : Component
    {
    }

    public class SphereCollider : Collider
    {
        public float radius = 0.5f;
        internal Vector3 from;
    }

    public enum PlayMode { StopAll }

    public class Animation : Behaviour
    {
        string playing;

        public bool IsPlaying(string name) => playing == name;

        public void Play(string animation, PlayMode mode)
        {
            if (playing != animation)
                Console.WriteLine(gameObject.name + " plays " + animation);
            playing = animation;
        }

        public void CrossFade(string animation, float fadeLength, PlayMode mode) => Play(animation, mode);
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;

        public void Play() => PlayOneShot(clip, 1);

        public void PlayOneShot(AudioClip clip, float volumeScale) => Console.WriteLine(gameObject.name + " sounds " + clip);
    }

    public class Texture : Object { }
    public class Texture2D : Texture { }
    public class AnimationClip : Object { }
    public class AudioClip : Object { }
    public class GUIStyle { public string name; }
    public class GUISkin : Object { public GUIStyle[] customStyles; }
}
