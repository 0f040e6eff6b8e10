// Stand-in of the Unity engine's events and UI components (not the engine): plain values,
// nothing is drawn. The host clicks a button by invoking its onClick.
using UnityEngine.Events;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);
    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);

    public class UnityEvent
    {
        UnityAction calls;

        public void AddListener(UnityAction call) => calls += call;
        public void Invoke() => calls?.Invoke();
    }

    public class UnityEvent<T0>
    {
        UnityAction<T0> calls;

        public void AddListener(UnityAction<T0> call) => calls += call;
        public void Invoke(T0 arg0) => calls?.Invoke(arg0);
    }
}

namespace UnityEngine.UI
{
    public class Button : Behaviour
    {
        public UnityEvent onClick = new UnityEvent();
    }

    public class Text : Behaviour
    {
        public string text;
        public Color color;
    }

    public class Image : Behaviour
    {
        public float fillAmount = 1;
    }

    public class ToggleGroup : Behaviour { }

    public class Toggle : Behaviour
    {
        bool on;
        public ToggleGroup group;
        public UnityEvent<bool> onValueChanged = new UnityEvent<bool>();

        // A new value turns the group's other toggles off, then tells the listeners.
        public bool isOn
        {
            get => on;
            set
            {
                if (on == value) return;
                on = value;
                if (on && group)
                    foreach (var t in FindObjectsOfType<Toggle>(true))
                        if (t != this && t.group == group) t.isOn = false;
                onValueChanged.Invoke(on);
            }
        }
    }
}
