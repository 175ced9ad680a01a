// Stand-in for the Unity engine's audio (UnityEngine, UnityEngine.Audio): clips, sources, the mixer, its groups and snapshots are plain
// holders of what the code sets on them; nothing is heard. A blank clip has no length, so a source stays playing only while it loops.
using System.Collections.Generic;
using UnityEngine.Audio;

namespace UnityEngine
{
    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        bool playing;

        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1f;
        public float pitch { get; set; } = 1f;
        public bool loop { get; set; }
        public float time { get; set; }
        public AudioMixerGroup outputAudioMixerGroup { get; set; }
        public bool isPlaying => playing && loop && clip != null && isActiveAndEnabled;

        public void Play() => playing = true;
        public void Stop() => playing = false;

        /// <summary>Plays the clip over the source's own; a blank clip ends at once.</summary>
        public void PlayOneShot(AudioClip clip)
        {
        }
    }
}

namespace UnityEngine.Audio
{
    public class AudioMixerGroup : Object
    {
    }

    public class AudioMixerSnapshot : Object
    {
        public AudioMixer audioMixer { get; internal set; }

        public void TransitionTo(float timeToReach)
        {
            audioMixer.snapshot = this;
            Debug.Log("Mixer snapshot: " + name);
        }
    }

    public class AudioMixer : Object
    {
        readonly Dictionary<string, float> values = new Dictionary<string, float>();
        readonly Dictionary<string, AudioMixerSnapshot> snapshots = new Dictionary<string, AudioMixerSnapshot>();

        /// <summary>The snapshot last transitioned to.</summary>
        public AudioMixerSnapshot snapshot { get; internal set; }

        public bool SetFloat(string name, float value)
        {
            values[name] = value;
            return true;
        }

        public bool GetFloat(string name, out float value) => values.TryGetValue(name, out value);

        /// <summary>A blank mixer asset holds each snapshot the code looks for, made when first looked for.</summary>
        public AudioMixerSnapshot FindSnapshot(string name) =>
            snapshots.TryGetValue(name, out var found) ? found : snapshots[name] = new AudioMixerSnapshot { name = name, audioMixer = this };
    }
}
