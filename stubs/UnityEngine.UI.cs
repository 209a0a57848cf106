// Stand-in for Unity's UI module (UnityEngine.UI): the members of its widgets that the garage
// script, its example and its tests use.
using System;

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text { get; set; } = "";
    }

    public class Image : Component
    {
        public Sprite overrideSprite { get; set; }
    }

    public class Slider : Component
    {
        float current;

        /// <summary>
        /// Kept within the slider's range, 0 to 1.
        /// </summary>
        public float value
        {
            get => current;
            set => current = Math.Clamp(value, 0f, 1f);
        }
    }

    public class Button : Behaviour
    {
    }
}
