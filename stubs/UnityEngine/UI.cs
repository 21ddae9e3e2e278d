// Stand-ins for Unity's UI components (UnityEngine.UI.Text and Button) and TextMeshPro's
// TMPro.TextMeshProUGUI: they hold what would be drawn.
using System;
using UnityEngine;

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = string.Empty;
        public Color color = Color.white;
    }

    public class Button : Component
    {
        public bool interactable = true;
        public readonly ButtonClickedEvent onClick = new ButtonClickedEvent();

        /// <summary>
        /// Offers no RemoveListener, unlike Unity's UnityEvent.
        /// </summary>
        public class ButtonClickedEvent
        {
            private Action calls;

            public void AddListener(Action call)
            {
                calls += call;
            }

            public void Invoke()
            {
                calls?.Invoke();
            }
        }
    }
}

namespace TMPro
{
    public class TextMeshProUGUI : Component
    {
        public string text = string.Empty;
        public Color color = Color.white;
    }
}
