// Stand-in for the Android host: activities, intents, bundles, dialogs and preferences, run headless by Android.Host.AndroidHost.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Android.Content;
using Android.Host;
using Android.OS;
using Android.Views;
using Android.Widget;

namespace Android.App
{
    public enum Result { Canceled = 0, Ok = -1 }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Label { get; set; }
        public bool MainLauncher { get; set; }
        public string Icon { get; set; }
        public Android.Content.PM.ConfigChanges ConfigurationChanges { get; set; }
    }

    public class Activity : Context
    {
        readonly Dictionary<int, Dialog> managedDialogs = new Dictionary<int, Dialog>();
        internal Activity Caller;
        internal int RequestCode;
        bool finished;
        internal bool Destroyed;

        public Intent Intent { get; set; }
        public View ContentView { get; private set; }
        public IMenu OptionsMenu { get; private set; }
        public LayoutInflater LayoutInflater { get { return new LayoutInflater(this); } }
        public MenuInflater MenuInflater { get { return new MenuInflater(); } }
        public string Label { get { return ((ActivityAttribute)Attribute.GetCustomAttribute(GetType(), typeof(ActivityAttribute)))?.Label; } }

        protected virtual void OnCreate(Bundle savedInstanceState) { }
        protected virtual void OnDestroy() { }
        protected virtual void OnActivityResult(int requestCode, Result resultCode, Intent data) { }
        protected virtual Dialog OnCreateDialog(int id) { return null; }
        public virtual bool OnCreateOptionsMenu(IMenu menu) { return false; }
        public virtual bool OnOptionsItemSelected(IMenuItem item) { return false; }

        /// <summary>
        /// OnCreate always gets a null bundle in this stub, unlike Android, which passes the saved
        /// state when it recreates an activity.
        /// </summary>
        internal void CallCreate() { OnCreate(null); }
        internal void CallDestroy() { Destroyed = true; OnDestroy(); }
        internal void CallActivityResult(int requestCode, Result resultCode, Intent data) { OnActivityResult(requestCode, resultCode, data); }

        // The options menu is made the first time the user opens it.
        public IMenu OpenOptionsMenu()
        {
            if (OptionsMenu == null)
            {
                var menu = new Menu();
                if (OnCreateOptionsMenu(menu)) OptionsMenu = menu;
            }
            return OptionsMenu;
        }

        public void SetContentView(int layoutResId) { SetContentView(AndroidHost.Inflate(this, layoutResId)); }
        public void SetContentView(View view) { ContentView = view; }

        public T FindViewById<T>(int id) where T : View
        {
            return ContentView?.FindViewById<T>(id);
        }

        public void StartActivity(Type type) { StartActivity(new Intent(this, type)); }
        public void StartActivity(Intent intent) { AndroidHost.StartActivity(this, intent, -1); }
        public void StartActivityForResult(Type type, int requestCode) { AndroidHost.StartActivity(this, new Intent(this, type), requestCode); }

        public void Finish()
        {
            if (finished) return;
            finished = true;
            AndroidHost.Finish(this);
        }

        public void RunOnUiThread(Action action)
        {
            if (AndroidHost.IsUiThread) action(); else AndroidHost.Post(action);
        }

        /// <summary>
        /// Android calls OnPrepareDialog before each show of a managed dialog; this stub does not.
        /// </summary>
        public void ShowDialog(int id)
        {
            Dialog dialog;
            if (!managedDialogs.TryGetValue(id, out dialog)) managedDialogs[id] = dialog = OnCreateDialog(id);
            dialog.Show();
        }
    }

    public class Dialog
    {
        public Activity Owner { get; private set; }
        public Dialog(Context context) { Owner = context as Activity; }

        public bool Cancelable { get; private set; } = true;
        public void SetCancelable(bool flag) { Cancelable = flag; }

        // As on Android, a destroyed activity has no window left to show a dialog in.
        public virtual void Show()
        {
            // Android throws WindowManager.BadTokenException in this case; this stub throws
            // InvalidOperationException instead.
            if (Owner != null && Owner.Destroyed) throw new InvalidOperationException("Unable to add window: the activity is destroyed");
            lock (AndroidHost.Dialogs) if (!AndroidHost.Dialogs.Contains(this)) AndroidHost.Dialogs.Add(this);
        }

        public void Dismiss() { lock (AndroidHost.Dialogs) AndroidHost.Dialogs.Remove(this); }
        public void Cancel() { Dismiss(); }
    }

    public class ProgressDialog : Dialog
    {
        public string Message { get; private set; }
        public ProgressDialog(Context context) : base(context) { }

        public static ProgressDialog Show(Context context, string title, string message)
        {
            // The title is ignored in this stub; Android's ProgressDialog.Show sets it as the
            // dialog's title.
            var dialog = new ProgressDialog(context) { Message = message };
            dialog.Show();
            return dialog;
        }
    }

    public class AlertDialog : Dialog
    {
        public string Title { get; internal set; }
        public string Message { get; internal set; }
        public View View { get; internal set; }
        internal readonly Dictionary<DialogButtonType, Tuple<string, EventHandler<DialogClickEventArgs>>> Buttons = new Dictionary<DialogButtonType, Tuple<string, EventHandler<DialogClickEventArgs>>>();
        readonly Dictionary<int, Button> buttonViews = new Dictionary<int, Button>();

        public AlertDialog(Context context) : base(context) { }

        public IEnumerable<string> ButtonTexts { get { return Buttons.Values.Select(b => b.Item1); } }

        public override void Show()
        {
            foreach (var b in Buttons)
                if (!buttonViews.ContainsKey((int)b.Key)) buttonViews[(int)b.Key] = new Button(Owner) { Text = b.Value.Item1 };
            base.Show();
        }

        // Null until the dialog has been shown, as on Android.
        public Button GetButton(int whichButton)
        {
            Button button;
            return buttonViews.TryGetValue(whichButton, out button) ? button : null;
        }

        // A user's press of a button: its handler runs and the dialog closes.
        public void Press(string text)
        {
            var pair = Buttons.First(b => b.Value.Item1 == text);
            var view = GetButton((int)pair.Key);
            if (view != null && !view.Enabled) throw new InvalidOperationException("Button " + text + " is disabled");
            OnPress(pair.Key);
            pair.Value.Item2?.Invoke(this, new DialogClickEventArgs());
            Dismiss();
        }

        protected virtual void OnPress(DialogButtonType which) { }

        public class Builder
        {
            readonly AlertDialog dialog;
            public Builder(Context context) { dialog = new AlertDialog(context); }
            public Builder SetTitle(string title) { dialog.Title = title; return this; }
            public Builder SetMessage(string message) { dialog.Message = message; return this; }
            public Builder SetView(View view) { dialog.View = view; return this; }
            public Builder SetCancelable(bool cancelable) { dialog.SetCancelable(cancelable); return this; }
            public Builder SetPositiveButton(string text, EventHandler<DialogClickEventArgs> handler) { dialog.Buttons[DialogButtonType.Positive] = Tuple.Create(text, handler); return this; }
            public Builder SetNegativeButton(string text, EventHandler<DialogClickEventArgs> handler) { dialog.Buttons[DialogButtonType.Negative] = Tuple.Create(text, handler); return this; }
            /// <summary>
            /// Create returns the same dialog on every call in this stub, while Android's
            /// Builder.create makes a new one each time.
            /// </summary>
            public AlertDialog Create() { return dialog; }
            public AlertDialog Show() { dialog.Show(); return dialog; }
        }
    }

    public class DatePickerDialog : AlertDialog
    {
        readonly EventHandler<DateSetEventArgs> callBack;
        public DateTime Date { get; set; }

        public DatePickerDialog(Context context, EventHandler<DateSetEventArgs> callBack, int year, int monthOfYear, int dayOfMonth) : base(context)
        {
            this.callBack = callBack;
            Date = new DateTime(year, monthOfYear + 1, dayOfMonth);
            Buttons[DialogButtonType.Positive] = Tuple.Create<string, EventHandler<DialogClickEventArgs>>("OK", null);
            Buttons[DialogButtonType.Negative] = Tuple.Create<string, EventHandler<DialogClickEventArgs>>("Cancel", null);
        }

        protected override void OnPress(DialogButtonType which)
        {
            if (which == DialogButtonType.Positive) callBack(this, new DateSetEventArgs(Date));
        }

        public class DateSetEventArgs : EventArgs
        {
            public DateSetEventArgs(DateTime date) { Date = date; }
            public DateTime Date { get; private set; }
        }
    }
}

namespace Android.Content
{
    public class Context { }

    public enum DialogButtonType { Positive = -1, Negative = -2 }

    public class DialogClickEventArgs : EventArgs { }

    public class Intent
    {
        /// <summary>
        /// The context is ignored here; Android uses it to name the package of the component.
        /// </summary>
        public Intent(Context packageContext, Type type) { Component = type; }
        public Type Component { get; private set; }
        public Android.OS.Bundle Extras { get; private set; }

        public Intent PutExtra(string name, object value)
        {
            if (Extras == null) Extras = new Android.OS.Bundle();
            Extras.Values[name] = value;
            return this;
        }
    }

    public interface ISharedPreferences
    {
        string GetString(string key, string defValue);
    }
}

namespace Android.Content.PM
{
    [Flags]
    public enum ConfigChanges { Orientation = 0x80, KeyboardHidden = 0x20, ScreenSize = 0x400 }
}

namespace Android.OS
{
    public class Bundle
    {
        internal readonly Dictionary<string, object> Values = new Dictionary<string, object>();

        // A missing key, or a value of another type, gives the type's default.
        T Get<T>(string key) { object v; return Values.TryGetValue(key, out v) && v is T ? (T)v : default(T); }
        public int GetInt(string key) { return Get<int>(key); }
        public long GetLong(string key) { return Get<long>(key); }
        public double GetDouble(string key) { return Get<double>(key); }
        public string GetString(string key) { return Get<string>(key); }
    }
}

namespace Android.Preferences
{
    public static class PreferenceManager
    {
        class Preferences : ISharedPreferences
        {
            public string GetString(string key, string defValue)
            {
                string value;
                lock (AndroidHost.Preferences) return AndroidHost.Preferences.TryGetValue(key, out value) ? value : defValue;
            }
        }

        public static ISharedPreferences GetDefaultSharedPreferences(Context context) { return new Preferences(); }

        // Puts each preference's android:defaultValue where the key has no value yet.
        public static void SetDefaultValues(Context context, int resId, bool readAgain)
        {
            lock (AndroidHost.Preferences)
                foreach (var p in AndroidHost.ReadResource("xml", resId, "Xml").Descendants())
                {
                    var key = (string)p.Attribute(AndroidHost.A + "key");
                    var value = (string)p.Attribute(AndroidHost.A + "defaultValue");
                    if (key != null && value != null && !AndroidHost.Preferences.ContainsKey(key)) AndroidHost.Preferences[key] = value;
                }
        }
    }

    // Shows each list preference as its title and a radio list of its entries; a choice is kept at once.
    public class PreferenceActivity : Android.App.Activity
    {
        public void AddPreferencesFromResource(int preferencesResId)
        {
            var screen = new LinearLayout(this);
            // Only ListPreference elements directly under the root are shown in this stub;
            // Android's PreferenceActivity also shows other preference types and nested ones.
            foreach (var p in AndroidHost.ReadResource("xml", preferencesResId, "Xml").Elements().Where(e => e.Name.LocalName == "ListPreference"))
            {
                var key = (string)p.Attribute(AndroidHost.A + "key");
                var entries = AndroidHost.Array((string)p.Attribute(AndroidHost.A + "entries"));
                var values = AndroidHost.Array((string)p.Attribute(AndroidHost.A + "entryValues"));
                var current = PreferenceManager.GetDefaultSharedPreferences(this).GetString(key, null);
                screen.AddView(new TextView(this) { Text = AndroidHost.Text((string)p.Attribute(AndroidHost.A + "title")) });
                var group = new RadioGroup(this);
                for (int i = 0; i < entries.Length; i++)
                    group.AddView(new RadioButton(this) { Id = i + 1, Text = entries[i], Checked = values[i] == current });
                group.CheckedChange += (s, e) => { lock (AndroidHost.Preferences) AndroidHost.Preferences[key] = values[e.CheckedId - 1]; };
                screen.AddView(group);
            }
            SetContentView(screen);
        }
    }
}

namespace Android.Runtime
{
    public static class ResourceIdManager
    {
        public static void UpdateIdValues() { }
    }
}

namespace Android
{
    public static class Resource
    {
        public static class Layout
        {
            public const int SimpleSpinnerItem = 17367048;
            public const int SimpleSpinnerDropDownItem = 17367049;
        }
    }
}

namespace Java.Lang
{
    // Wraps a .NET value where Android hands a Java object (a view's tag, an adapter's item).
    public class Object
    {
        public Object(object value) { Value = value; }
        public object Value { get; private set; }
        public static implicit operator Object(int value) { return new Object(value); }
        public static explicit operator int(Object value) { return (int)value.Value; }
    }
}
