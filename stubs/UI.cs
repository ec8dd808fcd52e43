// Stands in for Unity's UI, events and TextMeshPro: only what the game's scripts call.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        float fill = 1;

        public float fillAmount
        {
            get => fill;
            set => fill = Mathf.Clamp01(value);
        }
    }

    public class Slider : Behaviour
    {
        public float minValue = 0, maxValue = 1;
        float current;

        public float value
        {
            get => current;
            // Clamps into the range as Unity's slider does, but raises no change event, where
            // Unity's slider invokes onValueChanged.
            set => current = value < minValue ? minValue : value > maxValue ? maxValue : value;
        }
    }

    public class Button : Behaviour
    {
        public UnityEngine.Events.UnityEvent onClick = new UnityEngine.Events.UnityEvent();
    }
}

namespace UnityEngine.Events
{
    public class UnityEvent
    {
        readonly List<Action> listeners = new List<Action>();

        public void AddListener(Action call) => listeners.Add(call);

        public void Invoke() => listeners.ForEach(Engine.Guard);
    }
}

namespace TMPro
{
    public class TextMeshProUGUI : Behaviour
    {
        public string text = "";
    }
}
