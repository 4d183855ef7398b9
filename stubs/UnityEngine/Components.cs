// Stand-in for the engine, not the engine: physics, sprite, sound and animation components.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
    }

    public class Collider2D : Component
    {
        public bool isTrigger;
        public Vector2 offset;
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
    }

    public class SpriteRenderer : Component
    {
        public bool enabled = true;
    }

    /// <summary>
    /// Plays nothing aloud: a sound is playing while enabled, its object active and its length not
    /// run out; a looping one starts over each time its length runs out.
    /// </summary>
    public class AudioSource : Behaviour
    {
        public bool playOnAwake, loop;
        /// <summary>
        /// Seconds of the clip this source stands for.
        /// </summary>
        public float length;
        internal float left;

        public bool isPlaying => enabled && gameObject.activeSelf && left > 0;

        public void Play() => left = length;

        public void Stop() => left = 0;

        internal override void Enabled()
        {
            if (playOnAwake)
            {
                Play();
            }
        }
    }

    /// <summary>
    /// Clips stand for the animation assets: each is named after a trigger or "parameter=value" and
    /// holds (time, method) events that are called on the object's scripts as the clip plays.
    /// </summary>
    public class Animator : Behaviour
    {
        public Dictionary<string, (float time, string method)[]> clips = new Dictionary<string, (float, string)[]>();
        readonly Dictionary<string, int> integers = new Dictionary<string, int>();
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        (float time, string method)[] playing;
        float clipTime;
        int next;

        public void SetTrigger(string name) => Play(name);

        public void SetInteger(string name, int value)
        {
            integers[name] = value;
            Play(name + "=" + value);
        }

        public void SetBool(string name, bool value)
        {
            bools[name] = value;
            Play(name + "=" + value);
        }

        public int GetInteger(string name) => integers.GetValueOrDefault(name);

        public bool GetBool(string name) => bools.GetValueOrDefault(name);

        void Play(string clip)
        {
            if (clips.TryGetValue(clip, out var events))
            {
                playing = events;
                clipTime = 0;
                next = 0;
            }
        }

        internal void Step(float deltaTime)
        {
            var clip = playing;
            if (clip == null)
            {
                return;
            }
            clipTime += deltaTime;
            while (playing == clip && next < clip.Length && clip[next].time <= clipTime + 0.0001f)
            {
                gameObject.Send(clip[next++].method);
            }
            if (playing == clip && next == clip.Length)
            {
                playing = null;
            }
        }
    }
}
