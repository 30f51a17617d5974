/*
 * Stand-in for Android.Views (Mono.Android), not the real host: a view tree that the Phone inflates,
 * searches by id and taps.
 */
using System;
using System.Collections.Generic;
using Android.Content;

namespace Android.Views
{
    public enum ViewStates { Visible = 0, Invisible = 4, Gone = 8 }

    public class View : Java.Lang.Object
    {
        public View(Context context) { }

        public int Id { get; set; } = -1;
        public ViewStates Visibility { get; set; }
        public event EventHandler Click;

        /// <summary>
        /// Unlike Android's findViewById, which gives null for the no-id value -1, a search for -1
        /// here matches the first view that has no id.
        /// </summary>
        internal virtual View Find(int id) => Id == id ? this : null;
        internal virtual void PerformClick() => Click?.Invoke(this, EventArgs.Empty);
        internal virtual IEnumerable<View> Children => Array.Empty<View>();
        internal virtual string Describe() => "";
    }

    public class ViewGroup : View
    {
        readonly List<View> children = new List<View>();

        public ViewGroup(Context context) : base(context) { }

        public void AddView(View child) => children.Add(child);
        public void RemoveAllViews() => children.Clear();

        internal override IEnumerable<View> Children => children;

        internal override View Find(int id)
        {
            if (Id == id)
                return this;
            foreach (var child in children)
            {
                var found = child.Find(id);
                if (found != null)
                    return found;
            }
            return null;
        }
    }
}
