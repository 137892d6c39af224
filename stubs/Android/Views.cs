// Stand-in for the Android host: views, widgets, adapters, menus and the WebView, run headless (no drawing).
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Host;

namespace Android.Views
{
    public enum ViewStates { Visible = 0, Invisible = 4, Gone = 8 }

    [Flags]
    public enum GravityFlags { Center = 17 }

    public class View
    {
        public View(Context context) { }

        public ViewGroup Parent { get; internal set; }
        public int Id { get; set; } = -1;
        public Java.Lang.Object Tag { get; set; }
        public ViewStates Visibility { get; set; }
        public bool Enabled { get; set; } = true;
        public bool Clickable { get; set; } = true;
        public bool Focusable { get; set; }
        public bool Selected { get; set; }

        public event EventHandler Click;

        /// <summary>
        /// GetX always gives 0 and GetY gives the view's index among its parent's children, or 0
        /// without a parent, unlike Android, where both give a position in pixels.
        /// </summary>
        public float GetX() { return 0; }
        public float GetY() { return Parent == null ? 0 : Parent.Children.IndexOf(this); }
        /// <summary>
        /// Nothing takes focus: this always returns true, where Android returns false for a view
        /// that cannot take focus.
        /// </summary>
        public bool RequestFocus() { return true; }
        public void ScrollTo(int x, int y) { }

        // A user's tap: a view that is disabled or not clickable ignores it.
        public bool PerformClick()
        {
            if (!Enabled || !Clickable) return false;
            OnTap();
            Click?.Invoke(this, EventArgs.Empty);
            return true;
        }

        protected virtual void OnTap() { }

        // A tap on a view that takes none goes to the nearest parent that takes it.
        public View TapTarget()
        {
            for (var v = this; v != null; v = v.Parent)
                if (v.Click != null || v is Android.Widget.CompoundButton) return v;
            return this;
        }

        public virtual IEnumerable<View> Descendants() { yield return this; }

        public T FindViewById<T>(int id) where T : View
        {
            return (T)Descendants().FirstOrDefault(v => v.Id == id);
        }
    }

    public class ViewGroup : View
    {
        internal readonly List<View> Children = new List<View>();
        public ViewGroup(Context context) : base(context) { }

        public virtual void AddView(View child)
        {
            // There is no check for a child that already has a parent, where Android throws.
            child.Parent = this;
            Children.Add(child);
        }

        /// <summary>
        /// The removed children keep their Parent here, unlike Android, which clears it.
        /// </summary>
        public virtual void RemoveAllViews() { Children.Clear(); }

        public override IEnumerable<View> Descendants()
        {
            return new[] { this }.Concat(Children.SelectMany(c => c.Descendants()));
        }
    }

    public class LayoutInflater
    {
        readonly Context context;
        public LayoutInflater(Context context) { this.context = context; }
        /// <summary>
        /// root is ignored and the view is never added to it, unlike Android, which attaches the
        /// view to a root that is not null.
        /// </summary>
        public View Inflate(int resource, ViewGroup root) { return AndroidHost.Inflate(context, resource); }
    }

    public interface IMenuItem
    {
        int ItemId { get; }
        string Title { get; }
    }

    public interface IMenu
    {
        IList<IMenuItem> Items { get; }
    }

    public class MenuInflater
    {
        class Item : IMenuItem
        {
            public int ItemId { get; set; }
            public string Title { get; set; }
        }

        public void Inflate(int menuRes, IMenu menu)
        {
            foreach (var e in AndroidHost.ReadResource("menu", menuRes, "Menu").Elements())
            {
                var id = (string)e.Attribute(AndroidHost.A + "id");
                menu.Items.Add(new Item { ItemId = AndroidHost.ResourceId("Id", id.Substring(id.IndexOf('/') + 1)), Title = AndroidHost.Text((string)e.Attribute(AndroidHost.A + "title")) });
            }
        }
    }
}

namespace Android.App
{
    class Menu : Android.Views.IMenu
    {
        public IList<Android.Views.IMenuItem> Items { get; } = new List<Android.Views.IMenuItem>();
    }
}

namespace Android.Widget
{
    using Android.Views;

    public enum Orientation { Horizontal = 0, Vertical = 1 }
    public enum ToastLength { Short = 0, Long = 1 }

    public class Toast
    {
        string text;
        /// <summary>
        /// Context and duration are ignored and Show displays nothing: the text only becomes
        /// AndroidHost.LastToast, which a later toast replaces.
        /// </summary>
        public static Toast MakeText(Context context, string text, ToastLength duration) { return new Toast { text = text }; }
        public void Show() { AndroidHost.LastToast = text; }
    }

    public class LinearLayout : ViewGroup
    {
        public LinearLayout(Context context) : base(context) { }
        public Orientation Orientation { get; set; }
        /// <summary>
        /// Gravity is ignored.
        /// </summary>
        public void SetGravity(GravityFlags gravity) { }
    }

    public class ScrollView : ViewGroup
    {
        public ScrollView(Context context) : base(context) { }
    }

    public class TextView : View
    {
        public TextView(Context context) : base(context) { }
        public string Text { get; set; }
        public string Hint { get; set; }
        public string Error { get; set; }
    }

    public class EditText : TextView
    {
        public EditText(Context context) : base(context) { }
    }

    public class Button : TextView
    {
        public Button(Context context) : base(context) { }
    }

    public class ImageView : View
    {
        public ImageView(Context context) : base(context) { }
        public int ImageResource { get; private set; }
        public void SetImageResource(int resId) { ImageResource = resId; }
    }

    public class CompoundButton : Button
    {
        bool isChecked;
        public CompoundButton(Context context) : base(context) { }

        public event EventHandler<CheckedChangeEventArgs> CheckedChange;

        // Raises CheckedChange only when the state really changes.
        public bool Checked
        {
            get { return isChecked; }
            set
            {
                if (isChecked == value) return;
                isChecked = value;
                CheckedChange?.Invoke(this, new CheckedChangeEventArgs());
                if (value && this is RadioButton) (Parent as RadioGroup)?.ChildChecked((RadioButton)this);
            }
        }

        protected override void OnTap() { Checked = !Checked; }

        public class CheckedChangeEventArgs : EventArgs { }
    }

    public class Switch : CompoundButton
    {
        public Switch(Context context) : base(context) { }
    }

    public class RadioButton : CompoundButton
    {
        public RadioButton(Context context) : base(context) { }
        protected override void OnTap() { Checked = true; }
    }

    // Keeps one child checked and reports the checked id; removing views raises nothing.
    public class RadioGroup : LinearLayout
    {
        public RadioGroup(Context context) : base(context) { }

        public event EventHandler<CheckedChangeEventArgs> CheckedChange;

        public override void AddView(View child)
        {
            base.AddView(child);
            var button = child as RadioButton;
            if (button != null && button.Checked) ChildChecked(button);
        }

        /// <summary>
        /// An id that no child has, -1 included, makes First throw, unlike Android, where -1 clears
        /// the selection.
        /// </summary>
        public void Check(int id) { Children.OfType<RadioButton>().First(b => b.Id == id).Checked = true; }

        internal void ChildChecked(RadioButton button)
        {
            foreach (var other in Children.OfType<RadioButton>().Where(b => b != button)) other.Checked = false;
            CheckedChange?.Invoke(this, new CheckedChangeEventArgs(button.Id));
        }

        public class CheckedChangeEventArgs : EventArgs
        {
            public CheckedChangeEventArgs(int checkedId) { CheckedId = checkedId; }
            public int CheckedId { get; private set; }
        }
    }

    public interface IListAdapter
    {
        int Count { get; }
        Java.Lang.Object GetItem(int position);
        View GetView(int position, View convertView, ViewGroup parent);
    }

    public abstract class BaseAdapter : IListAdapter
    {
        public abstract int Count { get; }
        public abstract long GetItemId(int position);
        public abstract View GetView(int position, View convertView, ViewGroup parent);
        public abstract Java.Lang.Object GetItem(int position);
    }

    public abstract class BaseAdapter<T> : BaseAdapter
    {
        public abstract T this[int position] { get; }
        public override Java.Lang.Object GetItem(int position) { return new Java.Lang.Object(this[position]); }
    }

    public class ArrayAdapter<T> : BaseAdapter<T>
    {
        readonly Context context;
        readonly IList<T> objects;

        public ArrayAdapter(Context context, int textViewResourceId, IList<T> objects)
        {
            this.context = context;
            this.objects = objects;
        }

        public override T this[int position] { get { return objects[position]; } }
        public override int Count { get { return objects.Count; } }
        public override long GetItemId(int position) { return position; }
        public int GetPosition(T item) { return objects.IndexOf(item); }
        public void SetDropDownViewResource(int resource) { }
        /// <summary>
        /// textViewResourceId, SetDropDownViewResource and convertView are ignored: each call
        /// builds a new TextView holding the item's string, where Android inflates the given
        /// layout.
        /// </summary>
        public override View GetView(int position, View convertView, ViewGroup parent) { return new TextView(context) { Text = Convert.ToString(objects[position]) }; }
    }

    public class AdapterView : ViewGroup
    {
        public AdapterView(Context context) : base(context) { }

        public IListAdapter Adapter { get; set; }
        public event EventHandler<ItemClickEventArgs> ItemClick;
        public event EventHandler<ItemSelectedEventArgs> ItemSelected;

        public Java.Lang.Object GetItemAtPosition(int position) { return Adapter.GetItem(position); }

        // A user's tap on a row.
        public void PerformItemClick(int position)
        {
            ItemClick?.Invoke(this, new ItemClickEventArgs(position));
        }

        protected void OnItemSelected(int position)
        {
            ItemSelected?.Invoke(this, new ItemSelectedEventArgs(position));
        }

        public class ItemClickEventArgs : EventArgs
        {
            public ItemClickEventArgs(int position) { Position = position; }
            public int Position { get; private set; }
        }

        public class ItemSelectedEventArgs : EventArgs
        {
            public ItemSelectedEventArgs(int position) { Position = position; }
            public int Position { get; private set; }
        }
    }

    public class ListView : AdapterView
    {
        public ListView(Context context) : base(context) { }
        /// <summary>
        /// This does nothing, where Android redraws the rows.
        /// </summary>
        public void InvalidateViews() { }
    }

    public class Spinner : AdapterView
    {
        int reported = -1;
        public Spinner(Context context) : base(context) { }

        /// <summary>
        /// This starts at 0 even with no adapter, where Android gives -1.
        /// </summary>
        public int SelectedItemPosition { get; private set; }

        public void SetSelection(int position) { SelectedItemPosition = position; }

        // Called by the host's layout pass: a selection is reported once, after it is shown.
        internal void ReportSelection()
        {
            if (Adapter == null || SelectedItemPosition < 0 || SelectedItemPosition >= Adapter.Count || SelectedItemPosition == reported) return;
            reported = SelectedItemPosition;
            OnItemSelected(reported);
        }
    }

    public class NumberPicker : LinearLayout
    {
        int value;
        public NumberPicker(Context context) : base(context) { }

        public int MinValue { get; set; }
        public int MaxValue { get; set; }
        public string[] DisplayedValues { get; private set; }
        public event EventHandler<ValueChangeEventArgs> ValueChanged;

        // Set from code it raises nothing, as on Android.
        public int Value { get { return Math.Min(Math.Max(value, MinValue), MaxValue); } set { this.value = value; } }

        public void SetDisplayedValues(string[] displayedValues) { DisplayedValues = displayedValues; }

        // A user's change of the value.
        public void Pick(int newValue)
        {
            // ValueChanged is raised even when the value stays the same, unlike Android, which
            // raises it only on a real change.
            Value = newValue;
            ValueChanged?.Invoke(this, new ValueChangeEventArgs());
        }

        public class ValueChangeEventArgs : EventArgs { }
    }
}

namespace Android.Webkit
{
    public class WebSettings
    {
        public bool JavaScriptEnabled { get; set; }
    }

    public class WebViewClient
    {
        public virtual bool ShouldOverrideUrlLoading(WebView view, string url) { return false; }
    }

    // Loads no page: it keeps the address it was asked to show.
    public class WebView : Android.Views.View
    {
        WebViewClient client;
        public WebView(Context context) : base(context) { }

        public WebSettings Settings { get; } = new WebSettings();
        public string Url { get; private set; }

        public void SetWebViewClient(WebViewClient client) { this.client = client; }
        public void LoadUrl(string url) { Url = url; }

        // A navigation of the page itself (a link or a redirect): the client may take it over.
        public void Navigate(string url)
        {
            if (client == null || !client.ShouldOverrideUrlLoading(this, url)) Url = url;
        }
    }
}
