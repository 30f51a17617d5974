/*
 * Stand-in for Android.Widget (Mono.Android), not the real host: the widgets the layout and the
 * code create. A check box flips before its Click handlers run, as on Android.
 */
using Android.Content;
using Android.Views;

namespace Android.Widget
{
    public class LinearLayout : ViewGroup
    {
        public LinearLayout(Context context) : base(context) { }
    }

    public class ScrollView : ViewGroup
    {
        public ScrollView(Context context) : base(context) { }
    }

    public class TextView : View
    {
        public TextView(Context context) : base(context) { }

        public string Text { get; set; } = "";

        internal override string Describe() => Text;
    }

    public class Button : TextView
    {
        public Button(Context context) : base(context) { }

        internal override string Describe() => "[" + Text + "]";
    }

    public class CheckBox : Button
    {
        public CheckBox(Context context) : base(context) { }

        public bool Checked { get; set; }

        internal override void PerformClick()
        {
            Checked = !Checked;
            base.PerformClick();
        }

        internal override string Describe() => (Checked ? "[x] " : "[ ] ") + Text;
    }
}
