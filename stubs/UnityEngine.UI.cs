// A stand-in for Unity's UI that draws nothing.
using System;

namespace UnityEngine.UI;

public class Image : Component { public Color color; }

public class Button : Component
{
    public ButtonClickedEvent onClick = new();
    public class ButtonClickedEvent
    {
        Action listeners;
        public void AddListener(Action call) => listeners += call;
        public void Invoke() => listeners?.Invoke();
    }
}
