// Stand-in for the parts of Unity's UI (UnityEngine.UI) that the game's scripts and its start call.
using System;
using System.Collections.Generic;

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
    }

    public class Button : Component
    {
        public class ButtonClickedEvent
        {
            readonly List<Action> calls = new List<Action>();

            public void AddListener(Action call)
            {
                calls.Add(call);
            }

            public void Invoke()
            {
                calls.ForEach(call => call());
            }
        }

        public bool interactable = true;
        public readonly ButtonClickedEvent onClick = new ButtonClickedEvent();

        // Whether a click acts now: only when interactable and its object is active.
        public bool pressable
        {
            // Unity also requires active parents; here objects have none.
            get { return interactable && gameObject.activeSelf; }
        }

        public void Press()
        {
            if (pressable)
            {
                onClick.Invoke();
            }
        }
    }
}
