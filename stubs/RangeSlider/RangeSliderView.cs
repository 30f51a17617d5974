/*
 * Stand-in for the outside RangeSlider control, not the real one: a two-thumb slider whose thumb
 * values raise LeftValueChanged and RightValueChanged when they move.
 */
using Android.Content;
using Android.Views;

namespace RangeSlider
{
    public delegate void ValueChangedHandler(float value);

    public class RangeSliderView : View
    {
        float leftValue, rightValue;

        public RangeSliderView(Context context) : base(context) { }

        public event ValueChangedHandler LeftValueChanged;
        public event ValueChangedHandler RightValueChanged;

        public float MinValue { get; set; }
        public float MaxValue { get; set; }

        public float LeftValue
        {
            get => leftValue;
            set { if (leftValue != value) { leftValue = value; LeftValueChanged?.Invoke(value); } }
        }

        public float RightValue
        {
            get => rightValue;
            set { if (rightValue != value) { rightValue = value; RightValueChanged?.Invoke(value); } }
        }

        internal override string Describe() => $"{LeftValue} to {RightValue} (of {MinValue} to {MaxValue})";
    }
}
