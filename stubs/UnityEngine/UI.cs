// Stand-in for the two Unity UI components (UnityEngine.UI) that the game's scripts call.
using System;

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    // The scene wires the click to a handler, so that the host can press the button.
    public class Button : Behaviour
    {
        public Action onClick;
    }
}
