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

        // A click on the button: it acts only when interactable and its object is active.
        public void Press()
        {
            if (interactable && gameObject.activeSelf)
            {
                onClick.Invoke();
            }
        }
    }
}
