// Stand-ins for Unity's AudioClip, AudioSource, Animator, Rigidbody and Collider.
using System.Collections.Generic;

namespace UnityEngine
{
    public class AudioClip : Object { }

    public class AudioSource : Component
    {
        public AudioClip clip;
        internal bool playing;
        public bool isPlaying => playing;
        public void Play() => playing = true;
        public void Stop() => playing = false;
    }

    // The game's animation clips are art; their events are given as (parameter, value) -> method,
    // sent to this object when SetInteger enters that value.
    public class Animator : Component
    {
        internal Dictionary<string, int> values = new Dictionary<string, int>();
        internal List<(string parameter, int value, string method)> events = new List<(string, int, string)>();

        public int GetInteger(string name) => values.TryGetValue(name, out int v) ? v : 0;

        public void SetInteger(string name, int value)
        {
            bool entered = GetInteger(name) != value;
            values[name] = value;
            if (entered)
                foreach (var e in events)
                    if (e.parameter == name && e.value == value) gameObject.SendMessage(e.method);
        }
    }

    // A heavily damped body: a force moves the transform by force x deltaTime in that frame.
    public class Rigidbody : Component
    {
        public void AddForce(float x, float y, float z) =>
            transform.localPosition = transform.localPosition + new Vector3(x, y, z) * Time.deltaTime;
    }

    public class Collider : Component
    {
        internal Vector3 size = new Vector3(100, 100, 0);
    }
}
