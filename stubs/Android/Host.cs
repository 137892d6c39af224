// Stand-in for the Android host: the app's UI thread, its activity stack, dialogs, toasts, preferences and resources.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Xml.Linq;
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;

namespace Android.Host
{
    public static class AndroidHost
    {
        internal static readonly XNamespace A = "http://schemas.android.com/apk/res/android";

        static BlockingCollection<Action> queue;
        static Thread uiThread;
        static int pending;

        public static Type ResourceClass { get; private set; }
        public static string ResourcesFolder { get; private set; }
        public static List<Activity> Activities { get; } = new List<Activity>();
        public static List<Dialog> Dialogs { get; } = new List<Dialog>();
        public static Dictionary<string, string> Preferences { get; } = new Dictionary<string, string>();
        public static List<Exception> Crashes { get; } = new List<Exception>();
        public static string LastToast { get; internal set; }

        public static Activity Top { get { lock (Activities) return Activities.LastOrDefault(); } }

        // Loads the app, clears what an earlier run left and starts its MainLauncher activity on a new UI thread.
        public static void Start(Assembly app)
        {
            ResourceClass = app.GetTypes().First(t => t.Name == "Resource" && t.GetNestedType("Layout") != null);
            ResourcesFolder = Path.Combine(Path.GetDirectoryName(new Uri(app.CodeBase).LocalPath), "Resources");
            CultureInfo.DefaultThreadCurrentCulture = CultureInfo.GetCultureInfo("en-US"); // the phone's locale
            Stop();
            Activities.Clear(); Dialogs.Clear(); Preferences.Clear(); Crashes.Clear(); LastToast = null;
            queue = new BlockingCollection<Action>();
            uiThread = new Thread(Loop) { IsBackground = true, Name = "UI" };
            uiThread.Start();
            var main = app.GetTypes().First(t => t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true);
            StartActivity(null, new Intent(null, main), -1);
        }

        public static void Stop()
        {
            if (queue != null) queue.CompleteAdding();
        }

        static void Loop()
        {
            foreach (var action in queue.GetConsumingEnumerable())
            {
                try { action(); LayoutPass(); }
                catch (Exception e) { lock (Crashes) Crashes.Add(e); }
                finally { Interlocked.Decrement(ref pending); }
            }
        }

        public static bool IsUiThread { get { return Thread.CurrentThread == uiThread; } }

        public static void Post(Action action)
        {
            Interlocked.Increment(ref pending);
            queue.Add(action);
        }

        // Runs the action on the UI thread and waits for it, as a user's touch is handled there.
        public static void Run(Action action)
        {
            Exception error = null;
            var done = new ManualResetEventSlim();
            Post(() => { try { action(); } catch (Exception e) { error = e; } finally { done.Set(); } });
            done.Wait();
            if (error != null) throw new InvalidOperationException(error.Message, error);
        }

        // True when no UI work is pending and the top screen shows no progress dialog, for a short quiet time in a row.
        public static bool WaitIdle(TimeSpan timeout)
        {
            var end = DateTime.UtcNow + timeout;
            int quiet = 0;
            while (DateTime.UtcNow < end)
            {
                bool busy = pending > 0 || ShowingDialogs().Any(d => d is ProgressDialog && d.Owner == Top);
                quiet = busy ? 0 : quiet + 1;
                if (quiet >= 5) return true;
                Thread.Sleep(40);
            }
            return false;
        }

        public static List<Dialog> ShowingDialogs()
        {
            lock (Dialogs) return Dialogs.ToList();
        }

        internal static void StartActivity(Activity from, Intent intent, int requestCode)
        {
            Post(() =>
            {
                var activity = (Activity)Activator.CreateInstance(intent.Component);
                activity.Intent = intent;
                activity.Caller = from;
                activity.RequestCode = requestCode;
                lock (Activities) Activities.Add(activity);
                activity.CallCreate();
            });
        }

        internal static void Finish(Activity activity)
        {
            Post(() =>
            {
                lock (Activities) Activities.Remove(activity);
                lock (Dialogs) Dialogs.RemoveAll(d => d.Owner == activity);
                activity.CallDestroy();
                // The caller always gets Canceled with no data in this stub, which has no
                // SetResult; Android passes whatever result the finishing activity set, and
                // Canceled only when it set none.
                if (activity.RequestCode >= 0 && activity.Caller != null)
                    activity.Caller.CallActivityResult(activity.RequestCode, Result.Canceled, null);
            });
        }

        // A spinner reports a selection that it has not reported yet once it is laid out.
        static void LayoutPass()
        {
            var top = Top;
            if (top == null || top.ContentView == null) return;
            foreach (var spinner in top.ContentView.Descendants().OfType<Spinner>())
                spinner.ReportSelection();
        }

        public static string ResourceName(string kind, int id)
        {
            var field = ResourceClass.GetNestedType(kind)?.GetFields().FirstOrDefault(f => f.IsLiteral && (int)f.GetRawConstantValue() == id);
            return field?.Name;
        }

        public static int ResourceId(string kind, string name)
        {
            var field = ResourceClass.GetNestedType(kind)?.GetField(name);
            if (field == null) throw new InvalidOperationException("No resource " + kind + "." + name);
            return (int)field.GetRawConstantValue();
        }

        public static XElement ReadResource(string folder, int id, string kind)
        {
            return XElement.Load(Path.Combine(ResourcesFolder, folder, ResourceName(kind, id) + ".xml"));
        }

        // Resolves "@string/name" and "@array/name" from values/*.xml; other text is returned as it is.
        public static string Text(string value)
        {
            if (value == null || !value.StartsWith("@string/")) return value;
            return Values("string", value.Substring(8)).Value;
        }

        public static string[] Array(string reference)
        {
            return Values("string-array", reference.Substring(7)).Elements("item").Select(e => e.Value).ToArray();
        }

        static XElement Values(string element, string name)
        {
            return Directory.GetFiles(Path.Combine(ResourcesFolder, "values"), "*.xml")
                .SelectMany(f => XElement.Load(f).Elements(element))
                .First(e => (string)e.Attribute("name") == name);
        }

        public static View Inflate(Context context, int layout)
        {
            return Build(context, ReadResource("layout", layout, "Layout"));
        }

        static View Build(Context context, XElement element)
        {
            var type = new[] { "Android.Widget.", "Android.Webkit.", "Android.Views." }
                .Select(ns => typeof(AndroidHost).Assembly.GetType(ns + element.Name.LocalName)).First(t => t != null);
            var view = (View)Activator.CreateInstance(type, context);
            var id = (string)element.Attribute(A + "id");
            if (id != null) view.Id = ResourceId("Id", id.Substring(id.IndexOf('/') + 1));
            var visibility = (string)element.Attribute(A + "visibility");
            // In this stub any value other than gone makes the view invisible, including visible;
            // Android shows a view whose visibility is visible.
            if (visibility != null) view.Visibility = visibility == "gone" ? ViewStates.Gone : ViewStates.Invisible;
            if (view is TextView text)
            {
                text.Text = Text((string)element.Attribute(A + "text"));
                text.Hint = Text((string)element.Attribute(A + "hint"));
            }
            var src = (string)element.Attribute(A + "src");
            if (src != null) ((ImageView)view).SetImageResource(ResourceId("Drawable", src.Substring(10)));
            foreach (var child in element.Elements())
                ((ViewGroup)view).AddView(Build(context, child));
            if ((string)element.Attribute(A + "checked") == "true") ((CompoundButton)view).Checked = true;
            return view;
        }
    }
}
