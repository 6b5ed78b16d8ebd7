// Stand-in for the engine's uGUI (namespaces UnityEngine.UI, UnityEngine.Events): only the members
// the game's scripts call. A Button runs its onClick on the "OnClick" message the Player's click
// sends.
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();
        public void AddListener(UnityAction call) { listeners.Add(call); }
        public void RemoveListener(UnityAction call) { listeners.Remove(call); }
        public void Invoke() { foreach (var call in listeners.ToArray()) call(); }
    }
}

namespace UnityEngine.UI
{
    public class Button : MonoBehaviour
    {
        public class ButtonClickedEvent : Events.UnityEvent { }

        public ButtonClickedEvent onClick { get; } = new ButtonClickedEvent();

        void OnClick() { if (isActiveAndEnabled) onClick.Invoke(); }
    }

    public class Text : MonoBehaviour
    {
        public string text { get; set; } = "";
    }
}
