// Stand-in for the phone: starts the app at its MainLauncher activity, takes a user's commands and prints the screen.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using Android.App;
using Android.Host;
using Android.Views;
using Android.Webkit;
using Android.Widget;

namespace Device
{
    public class Device
    {
        public Device(Assembly app)
        {
            AndroidHost.Start(app);
            AndroidHost.Run(() => { });
        }

        public Activity Top { get { return AndroidHost.Top; } }
        public Dialog Dialog { get { return AndroidHost.ShowingDialogs().LastOrDefault(d => d.Owner == Top || d.Owner == null); } }

        // Runs one command line; returns false for "quit".
        public bool Execute(string line)
        {
            var parts = line.Trim().Split(new[] { ' ' }, 2);
            var arg = parts.Length > 1 ? parts[1].Trim() : "";
            switch (parts[0])
            {
                case "": case "screen": break;
                case "tap": Tap(arg); break;
                case "type": var p = arg.Split(new[] { ' ' }, 2); Type(p[0], p.Length > 1 ? p[1] : ""); break;
                case "choose": var c = arg.Split(new[] { ' ' }, 2); Choose(c[0], c[1]); break;
                case "button": Button(arg); break;
                case "date": Date(DateTime.Parse(arg)); break;
                case "number": var n = arg.Split(' '); Number(int.Parse(n[0]), int.Parse(n[1])); break;
                case "menu": Menu(arg); break;
                case "follow": Follow(arg); break;
                case "back": Back(); break;
                case "wait": WaitIdle(arg == "" ? 10 : double.Parse(arg)); break;
                case "quit": return false;
                default: throw new ArgumentException("Unknown command: " + parts[0]);
            }
            return true;
        }

        public bool WaitIdle(double seconds = 10) { return AndroidHost.WaitIdle(TimeSpan.FromSeconds(seconds)); }

        public void Tap(string idOrText) { AndroidHost.Run(() => { if (!Find<View>(idOrText).TapTarget().PerformClick()) throw new InvalidOperationException(idOrText + " does not take a tap"); }); }

        // A user's typing replaces the text and clears the field's error, as on Android.
        public void Type(string id, string text) { AndroidHost.Run(() => { var field = Find<TextView>(id); field.Text = text; field.Error = null; }); }

        // Chooses a ListView's row or a Spinner's item, by its text or else by its position.
        public void Choose(string id, string rowOrText)
        {
            AndroidHost.Run(() =>
            {
                var list = Find<AdapterView>(id);
                int row = Enumerable.Range(0, list.Adapter.Count).Where(i => Texts(list.Adapter.GetView(i, null, list)).Contains(rowOrText)).DefaultIfEmpty(-1).First();
                if (row < 0) row = int.Parse(rowOrText);
                if (list is Spinner) ((Spinner)list).SetSelection(row); else list.PerformItemClick(row);
            });
        }

        public void Button(string text) { AndroidHost.Run(() => ((AlertDialog)Dialog).Press(text)); }

        public void Date(DateTime date) { AndroidHost.Run(() => ((DatePickerDialog)Dialog).Date = date); }

        public void Number(int index, int value) { AndroidHost.Run(() => Pickers().ElementAt(index).Pick(value)); }

        public void Menu(string titleOrId)
        {
            AndroidHost.Run(() =>
            {
                if (Dialog != null) throw new InvalidOperationException("A dialog is open");
                var item = Top.OpenOptionsMenu().Items.First(i => i.Title == titleOrId || AndroidHost.ResourceName("Id", i.ItemId) == titleOrId);
                Top.OnOptionsItemSelected(item);
            });
        }

        public void Follow(string url) { AndroidHost.Run(() => Top.ContentView.Descendants().OfType<WebView>().First().Navigate(url)); }

        // Back closes a cancelable dialog, else the top activity.
        public void Back()
        {
            AndroidHost.Run(() =>
            {
                var dialog = Dialog;
                if (dialog != null) { if (dialog.Cancelable) dialog.Cancel(); }
                else Top.Finish();
            });
        }

        IEnumerable<NumberPicker> Pickers()
        {
            var view = (Dialog as AlertDialog)?.View;
            return view == null ? Enumerable.Empty<NumberPicker>() : view.Descendants().OfType<NumberPicker>();
        }

        // A dialog is modal: the screen under it takes no input.
        T Find<T>(string idOrText) where T : View
        {
            if (Dialog != null) throw new InvalidOperationException("A dialog is open");
            var view = Top.ContentView.Descendants().Where(Shown).OfType<T>()
                .FirstOrDefault(v => Name(v) == idOrText || (v as TextView)?.Text == idOrText);
            if (view == null) throw new ArgumentException("No " + typeof(T).Name + " " + idOrText + " on the screen");
            return view;
        }

        static bool Shown(View view)
        {
            for (var v = view; v != null; v = v.Parent)
                if (v.Visibility != ViewStates.Visible) return false;
            return true;
        }

        static string Name(View view) { return view.Id == -1 ? null : AndroidHost.ResourceName("Id", view.Id); }

        static IEnumerable<string> Texts(View view)
        {
            return view.Descendants().Where(Shown).OfType<TextView>().Select(t => t.Text).Where(t => !string.IsNullOrEmpty(t));
        }

        // The screen as text: the activity's label, its visible views, then the open dialog and the last toast.
        public string Screen()
        {
            var sb = new StringBuilder();
            AndroidHost.Run(() =>
            {
                var top = Top;
                sb.AppendLine("== " + (top == null ? "(app closed)" : top.Label) + " ==");
                if (top?.ContentView != null)
                    foreach (var v in top.ContentView.Descendants().Where(Shown)) Describe(v, sb);
                var dialog = Dialog;
                if (dialog is ProgressDialog) sb.AppendLine("[progress] " + ((ProgressDialog)dialog).Message);
                var alert = dialog as AlertDialog;
                if (alert != null)
                {
                    sb.AppendLine("[dialog] " + string.Join(" / ", new[] { alert.Title, alert.Message, (alert as DatePickerDialog)?.Date.ToString("yyyy-MM-dd") }.Where(s => !string.IsNullOrEmpty(s))));
                    int i = 0;
                    foreach (var p in Pickers()) sb.AppendLine("  picker " + i++ + ": " + (p.DisplayedValues == null ? p.Value.ToString() : p.DisplayedValues[p.Value - p.MinValue]) + " (" + p.MinValue + ".." + p.MaxValue + ")");
                    sb.AppendLine("  buttons: " + string.Join(" ", alert.ButtonTexts.Select(t => "[" + t + "]")));
                }
                if (AndroidHost.LastToast != null) sb.AppendLine("[toast] " + AndroidHost.LastToast);
                foreach (var e in AndroidHost.Crashes) sb.AppendLine("[crash] " + e.GetType().Name + ": " + e.Message);
            });
            return sb.ToString();
        }

        static void Describe(View v, StringBuilder sb)
        {
            var line = new StringBuilder(v.GetType().Name);
            if (Name(v) != null) line.Append(" #" + Name(v));
            var text = v as TextView;
            if (text != null) line.Append(" \"" + (text.Text ?? text.Hint ?? "") + "\"");
            if (v is CompoundButton) line.Append(((CompoundButton)v).Checked ? " [on]" : " [off]");
            if (!v.Enabled) line.Append(" [disabled]");
            if (text?.Error != null) line.Append(" error: " + text.Error);
            if (v is ImageView && ((ImageView)v).ImageResource != 0) line.Append(" image: " + AndroidHost.ResourceName("Drawable", ((ImageView)v).ImageResource));
            if (v is WebView) line.Append(" url: " + ((WebView)v).Url);
            if (v is Spinner && ((Spinner)v).Adapter != null && ((Spinner)v).SelectedItemPosition >= 0) line.Append(" selected: " + Texts(((Spinner)v).Adapter.GetView(((Spinner)v).SelectedItemPosition, null, (Spinner)v)).FirstOrDefault());
            if (v is ViewGroup && !(v is AdapterView) && Name(v) == null) return;
            sb.AppendLine(line.ToString());
            var list = v as ListView;
            if (list?.Adapter != null)
                for (int i = 0; i < list.Adapter.Count; i++)
                    sb.AppendLine("  row " + i + ": " + string.Join(" | ", Texts(list.Adapter.GetView(i, null, list))).Replace("\n", " "));
        }
    }
}
