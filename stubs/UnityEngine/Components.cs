// Stand-in for the Unity engine (not Unity itself): camera, animator, audio, sprites and UI. Nothing is drawn or heard;
// each keeps the state that the scripts set and read.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float orthographicSize = 5f;

        public static Camera main => Engine.All<Camera>().Find(camera => camera.CompareTag("MainCamera"));
    }

    public class Animator : Behaviour
    {
        /// <summary>The state last played or triggered, for the host to read.</summary>
        public string state = "";
        readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
        readonly Dictionary<string, (string message, float length)> events = new Dictionary<string, (string, float)>();

        /// <summary>Host data: once the trigger's clip has played for length seconds, the animator's object gets the message.</summary>
        public void AddEvent(string trigger, string message, float length) => events[trigger] = (message, length);

        public void Rebind()
        {
            state = "";
            parameters.Clear();
            Engine.timers.RemoveAll(timer => timer.target == this);
        }

        public void Play(string stateName) => state = stateName;

        public void SetTrigger(string name)
        {
            state = name;
            if (events.TryGetValue(name, out var clip)) Engine.timers.Add((this, clip.message, Time.time + clip.length));
        }

        public void SetBool(string name, bool value) => parameters[name] = value;
        public void SetFloat(string name, float value) => parameters[name] = value;
    }

    public class AudioClip : Object
    {
        public float length;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        bool playing;
        float startTime;

        public bool isPlaying => playing && (loop || Time.time < startTime + clip.length);

        public void Play()
        {
            playing = true;
            startTime = Time.time;
        }

        public void Stop() => playing = false;

        // Plays its clip on awake, as Unity's default does.
        void Awake()
        {
            if (clip != null) Play();
        }
    }

    public class Sprite : Object { }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
    }
}

namespace UnityEngine.UI
{
    public class Image : MonoBehaviour
    {
        public Sprite sprite;
    }

    public class Text : MonoBehaviour
    {
        public string text = "";
    }
}
