// Stand-in for the Unity engine's Animator: Play sets the state, and as the state's clip plays the
// events that the placeholder data (src/Resources) lists for that clip are sent to the object's scripts.
using System.Collections.Generic;

namespace UnityEngine
{
    public struct AnimatorStateInfo
    {
        readonly string state;
        internal AnimatorStateInfo(string state) { this.state = state; }
        public bool IsName(string name) { return state == name; }
    }

    public class Animator : Behaviour
    {
        string state = "idle";
        float stateTime;
        int nextEvent;
        List<(float time, string function)> events = new List<(float, string)>();

        public void Play(string stateName) { Play(stateName, -1, 0f); }

        public void Play(string stateName, int layer, float normalizedTime)
        {
            state = stateName;
            stateTime = 0f;
            nextEvent = 0;
            events = Resources.ClipEvents(stateName);
        }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) { return new AnimatorStateInfo(state); }

        internal static void Advance(float dt)
        {
            foreach (GameObject go in Player.Live())
            {
                Animator a = go.GetComponent<Animator>();
                if (a == null || !go.activeInHierarchy) continue;
                a.stateTime += dt;
                while (a.nextEvent < a.events.Count && a.events[a.nextEvent].time <= a.stateTime)
                {
                    string function = a.events[a.nextEvent++].function;
                    Player.SendMessage(go, function, null);
                }
            }
        }
    }
}
