// Stand-in for Unity's legacy Animation and Mecanim's Animator: named clip states whose time advances by
// their speed until the clip's length; the Animator keeps float and bool parameters. Nothing is posed.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class AnimationClip : Object
    {
        public float length;
    }

    [Serializable]
    public class AnimationState
    {
        public string name;
        public AnimationClip clip;
        public float speed = 1, time, weight;
        public bool enabled;
        public float length { get { return clip ? clip.length : 0; } }
        public float normalizedTime { get { return length > 0 ? time / length : 0; } set { time = value * length; } }
    }

    public partial class Animation : IEnumerable
    {
        [SerializeField] List<AnimationState> states = new List<AnimationState>();

        public AnimationState this[string name] { get { return states.Find(s => s.name == name); } }
        public int GetClipCount() { return states.Count; }
        public IEnumerator GetEnumerator() { return states.GetEnumerator(); }

        public void AddClip(AnimationClip clip, string newName)
        {
            states.RemoveAll(s => s.name == newName);
            states.Add(new AnimationState { name = newName, clip = clip });
        }

        // Plays the named state from its start unless it is playing already; the others stop.
        public bool Play(string animation)
        {
            AnimationState state = this[animation];
            if (state == null) return false;
            foreach (AnimationState s in states) if (s != state) Stop(s);
            if (!state.enabled) { state.enabled = true; state.time = 0; }
            state.weight = 1;
            return true;
        }

        static void Stop(AnimationState s) { s.enabled = false; s.time = 0; s.weight = 0; }

        void Update()
        {
            foreach (AnimationState s in states)
                if (s.enabled && (s.time += Time.deltaTime * s.speed) >= s.length) Stop(s);
        }
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, float> floats = new Dictionary<string, float>();
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public float GetFloat(string name) { float v; floats.TryGetValue(name, out v); return v; }
        public void SetFloat(string name, float value) { floats[name] = value; }
        public bool GetBool(string name) { bool v; bools.TryGetValue(name, out v); return v; }
        public void SetBool(string name, bool value) { bools[name] = value; }
    }
}
