// Stands in for Unity's camera, physics, animation, audio and asset types: only what the game's scripts call.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// The screen is 800 by 600 pixels, at 100 to a unit around the camera, looking along its z.
    /// </summary>
    public class Camera : Behaviour
    {
        public static Camera main => Object.FindObjectOfType<Camera>();
        public float nearClipPlane = 0.3f;

        public Vector3 ScreenToWorldPoint(Vector3 position) =>
            transform.position + new Vector3((position.x - 400) / 100, (position.y - 300) / 100, position.z);
    }

    /// <summary>
    /// A sphere around its object's position.
    /// </summary>
    public class Collider : Component
    {
        public float radius = 0.5f;
    }

    public struct RaycastHit
    {
        public Vector3 point;
    }

    public static class Physics
    {
        /// <summary>
        /// The nearest collider along the ray; one that holds the origin is not hit, as in Unity.
        /// </summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = default;
            bool hit = false;
            Vector3 d = direction / direction.magnitude;
            foreach (Collider c in Engine.All<Collider>())
            {
                Vector3 fromCentre = origin - c.transform.position;
                float along = Vector3.Dot(fromCentre, d);
                float outside = Vector3.Dot(fromCentre, fromCentre) - c.radius * c.radius;
                // NaN when the line misses the sphere, and then no comparison holds.
                float distance = -along - (float)Math.Sqrt(along * along - outside);
                if (outside > 0 && distance >= 0 && distance <= maxDistance)
                {
                    maxDistance = distance;
                    hitInfo.point = origin + d * distance;
                    hit = true;
                }
            }
            return hit;
        }
    }

    public struct AnimatorStateInfo
    {
    }

    public class StateMachineBehaviour
    {
        public virtual void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
        }
    }

    public class Animator : Behaviour
    {
        /// <summary>
        /// The states that triggers enter, by trigger, with their behaviours; a state ends a frame later.
        /// </summary>
        public readonly Dictionary<string, StateMachineBehaviour> states = new Dictionary<string, StateMachineBehaviour>();

        /// <summary>
        /// Switches a pose, which nothing draws here.
        /// </summary>
        public void SetBool(string name, bool value)
        {
        }

        public void SetTrigger(string name)
        {
            if (states.TryGetValue(name, out StateMachineBehaviour state))
                Engine.After(this, Time.deltaTime, () => state.OnStateExit(this, new AnimatorStateInfo(), 0));
        }
    }

    public class AnimationClip : Object
    {
    }

    public class SpriteRenderer : Behaviour
    {
    }

    public class Canvas : Behaviour
    {
    }

    public class RectTransform : Component
    {
        public Rect rect;
    }

    public class TextAsset : Object
    {
        public TextAsset(string text) => this.text = text;

        public string text { get; }
    }

    public class AudioClip : Object
    {
    }

    /// <summary>
    /// Stands in for the sound device: playing a clip prints its name.
    /// </summary>
    public class AudioSource : Behaviour
    {
        public void PlayOneShot(AudioClip clip) => Console.WriteLine("sound " + clip.name);
    }
}
