// Stand-in for the game engine's scripting API (UnityEngine), a host program that is not rebuilt:
// plain objects, components and values with the members that src/ calls. The life cycle itself
// (scenes, frames, timers, messages) runs in Engine.cs. Activation is per object: a parent's
// SetActive does not reach its children, and nothing is drawn.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// There is no == overload, so a destroyed object still compares unequal to null here, while
    /// Unity's Object reports a destroyed object as equal to null.
    /// </summary>
    public class Object
    {
        string objectName;
        internal bool destroyed;

        public virtual string name { get { return objectName; } set { objectName = value; } }

        public static void Destroy(Object obj) { Engine.Destroy(obj, 0f); }
        public static void Destroy(Object obj, float t) { Engine.Destroy(obj, t); }
        /// <summary>
        /// Only a GameObject can be cloned here; a component passed in fails the cast, whereas
        /// Unity clones the component's object and returns the copy's component.
        /// </summary>
        public static T Instantiate<T>(T original) where T : Object { return (T)(Object)Engine.Clone((GameObject)(Object)original); }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        bool active = true;
        public string tag = "Untagged";
        public readonly Transform transform;

        public GameObject(string name = "GameObject")
        {
            this.name = name;
            transform = (Transform)Attach(new Transform());
            Engine.Register(this);
        }

        public bool activeSelf { get { return active; } }

        public void SetActive(bool value)
        {
            if (active == value || destroyed) return;
            active = value;
            if (value) Engine.Activate(this); else Engine.Deactivate(this);
        }

        public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }

        public T AddComponent<T>() where T : Component, new() { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(Type type)
        {
            Component c = Attach((Component)Activator.CreateInstance(type));
            if (active) Engine.Activate(this);
            return c;
        }

        internal Component Attach(Component c)
        {
            c.gameObject = this;
            components.Add(c);
            return c;
        }
    }

    public class Component : Object
    {
        internal bool awoken, enableCalled, started;
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        public void Invoke(string methodName, float time) { Engine.AddInvoke(this, methodName, time); }
        public void CancelInvoke() { Engine.CancelInvoke(this, null); }
        public void CancelInvoke(string methodName) { Engine.CancelInvoke(this, methodName); }
        public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartRoutine(this, routine); }
    }

    public class Coroutine { }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class Transform : Component
    {
        Vector3 local;
        Transform parentTransform;
        public Vector3 eulerAngles;

        public Vector3 localPosition { get { return local; } set { local = value; } }

        /// <summary>World position: a child follows its parent.</summary>
        public Vector3 position
        {
            // Only the parent's position is added; Unity also applies the parent's rotation and
            // scale.
            get { return parentTransform == null ? local : parentTransform.position + local; }
            set { local = parentTransform == null ? value : value - parentTransform.position; }
        }

        /// <summary>Setting the parent keeps the world position, as the engine does.</summary>
        public Transform parent
        {
            get { return parentTransform; }
            set { Vector3 world = position; parentTransform = value; position = world; }
        }

        public void Rotate(Vector3 eulers) { eulerAngles = eulerAngles + eulers; }

        public void LookAt(Transform target)
        {
            Vector3 d = target.position - position;
            // Turns only about z, toward the target in the x-y plane; Unity turns the forward axis
            // to face the target.
            eulerAngles = new Vector3(0, 0, (float)(Math.Atan2(d.y, d.x) * 180 / Math.PI));
        }
    }

    public class AudioClip : Object
    {
        /// <summary>Seconds the clip plays.</summary>
        public float length = 1f;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        bool playing;
        double startedAt;

        public bool isPlaying { get { return playing && clip != null && Engine.time - startedAt < clip.length; } }
        public void Play() { playing = true; startedAt = Engine.time; }
        public void Stop() { playing = false; }
    }

    public class Animation : Behaviour
    {
        public int timesPlayed;
        public bool Play() { timesPlayed++; return true; }
    }

    public class Animator : Behaviour
    {
        public string state;
        public void Play(string stateName) { state = stateName; }
    }

    public class TrailRenderer : Behaviour { }
    public class Collider : Behaviour { }
    public class Camera : Behaviour { }
    public class AnimationClip : Object { }
    public class Material : Object { }

    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute { }
}
