// The host example: does Android's part and no more. It creates MainActivity, runs its OnCreate,
// prints the screen as text and carries out typed commands (see Help).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using Android.Content;
using DraviRia;
using Plugin.FilePicker;
using Plugin.Media;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Platform.Android;
using ZXing.Net.Mobile.Forms;

namespace AndroidHost
{
    public class Host
    {
        public const string Help = "commands: show | type <placeholder>=<text> | tap <text> | select <picker>=<item or MM/dd/yyyy> | open <view model> | menu | answer <button> | back | intent [key=value ...] | scan <code> | pick <file> | photo <file> | log | quit";

        int logged, pluginsLogged;

        public RALRIVEL.Droid.MainActivity Activity { get; private set; }
        public TimeSpan Wait { get; set; } = TimeSpan.FromSeconds(30);

        public string Start()
        {
            Activity = new RALRIVEL.Droid.MainActivity();
            Activity.PerformCreate(null);
            return Settle();
        }

        /// <summary>Runs one command, lets the app finish what it does, and returns the screen.</summary>
        public string Run(string line)
        {
            var words = line.Trim().Split(new[] { ' ' }, 2);
            string verb = words[0], arg = words.Length > 1 ? words[1].Trim() : "";
            string error = null;
            if (HeadlessPlatform.Dialogs.Count > 0 && new[] { "tap", "type", "select", "menu", "back" }.Contains(verb))
                return "! answer the open alert first" + Environment.NewLine + Settle();
            switch (verb)
            {
                case "show": break;
                case "type": error = Type(arg); break;
                case "tap": error = Tap(arg) ? null : "nothing to tap: " + arg; break;
                case "select": error = Select(arg); break;
                case "menu":
                    if (Application.Current.MainPage is BaseRootPage root) root.OnToggleMenu(); else error = "no menu";
                    break;
                case "answer": error = HeadlessPlatform.Answer(arg) ? null : "no such button: " + arg; break;
                case "back": Activity.OnBackPressed(); break;
                case "intent":
                    var intent = new Intent();
                    foreach (var pair in arg.Split(' ', StringSplitOptions.RemoveEmptyEntries))
                        intent.PutExtra(pair.Split('=')[0], pair.Contains('=') ? pair.Substring(pair.IndexOf('=') + 1) : "");
                    if (intent.Extras == null)
                        intent.PutExtra("pushAction", "");
                    Activity.PerformNewIntent(intent);
                    break;
                case "open": error = Open(arg); break;
                case "scan": error = ZXingScannerView.Current?.Scan(arg) == true ? null : "the scanner is not scanning"; break;
                case "pick": CrossFilePicker.FileToPick = arg; break;
                case "photo": CrossMedia.PhotoFile = arg; break;
                case "log": return string.Join(Environment.NewLine, Android.Stub.Recorded.Events.Concat(Plugins.PluginLog.Entries));
                default: error = Help; break;
            }
            var screen = Settle();
            return error == null ? screen : "! " + error + Environment.NewLine + screen;
        }

        string Settle()
        {
            if (!HeadlessPlatform.RunUntilIdle(Wait))
                return "! still busy" + Environment.NewLine + Screen();
            return Screen();
        }

        IEnumerable<Element> Visible(Element element)
        {
            if (element is VisualElement visual && !visual.IsVisible)
                yield break;
            yield return element;
            var children = element is ListView ? Enumerable.Empty<Element>() : ((IElementController)element).LogicalChildren;
            foreach (var child in children.Where(c => !(c is Page)))
                foreach (var inner in Visible(child))
                    yield return inner;
        }

        Page Shown => PopupNavigation.Instance.PopupStack.LastOrDefault() ?? (MenuOpen ? ((BaseRootPage)Application.Current.MainPage).Master : HeadlessPlatform.CurrentPage);

        bool MenuOpen => Application.Current?.MainPage is BaseRootPage root && root.IsPresented;

        /// <summary>The screen as text: title, labels, entries, buttons, list rows, the open menu, alert or popup.</summary>
        public string Screen()
        {
            var text = new StringBuilder();
            var page = Shown;
            text.AppendLine("== " + (page?.Title ?? "") + (MenuOpen ? " (menu)" : "") + " ==");
            if (page != null)
                foreach (var element in Visible(page))
                    Describe(element, text);
            foreach (var dialog in HeadlessPlatform.Dialogs)
            {
                if (dialog is AlertArguments alert)
                    text.AppendLine($"[alert] {alert.Title}: {alert.Message} [{alert.Accept}] [{alert.Cancel}]".Replace(" []", ""));
                else if (dialog is ActionSheetArguments sheet)
                    text.AppendLine($"[choose] {sheet.Title}: " + string.Join(" ", sheet.Buttons.Select(b => "[" + b + "]")) + $" [{sheet.Cancel}]");
            }
            foreach (var entry in Android.Stub.Recorded.Events.Skip(logged).Concat(Plugins.PluginLog.Entries.Skip(pluginsLogged)))
                text.AppendLine("[device] " + entry);
            logged = Android.Stub.Recorded.Events.Count;
            pluginsLogged = Plugins.PluginLog.Entries.Count;
            return text.ToString();
        }

        void Describe(Element element, StringBuilder text)
        {
            switch (element)
            {
                case Label label when !string.IsNullOrEmpty(label.Text):
                    text.AppendLine(label.Text.Trim());
                    break;
                case Entry entry:
                    text.AppendLine($"[{entry.Placeholder}: {(entry.IsPassword ? new string('*', entry.Text?.Length ?? 0) : entry.Text)}]");
                    break;
                case Editor editor:
                    text.AppendLine($"[{editor.Placeholder}: {editor.Text}]");
                    break;
                case Button button:
                    text.AppendLine($"<{button.Text}>" + (button.IsEnabled ? "" : " (off)"));
                    break;
                case Picker picker:
                    text.AppendLine($"{{{picker.Title}: {picker.SelectedItem}}}");
                    break;
                case DatePicker date:
                    text.AppendLine($"{{{Title(date)}: {date.Date.ToString(DateFormat, CultureInfo.InvariantCulture)}}}");
                    break;
                case ListView list:
                    foreach (var row in Rows(list))
                        text.AppendLine("- " + row.Item1);
                    break;
                case Xamarin.Forms.Maps.Map map:
                    if (map.VisibleRegion != null)
                        text.AppendLine($"(map) {map.VisibleRegion.Center.Latitude}, {map.VisibleRegion.Center.Longitude}");
                    foreach (var pin in map.Pins)
                        text.AppendLine($"(pin) {pin.Label} {pin.Address}");
                    break;
            }
        }

        /// <summary>Each row of a list as the user reads it, with its group and index.</summary>
        IEnumerable<(string, int, int)> Rows(ListView list)
        {
            if (list.ItemsSource == null)
                yield break;
            var groups = list.IsGroupingEnabled ? list.ItemsSource.Cast<object>().ToList() : new List<object> { list.ItemsSource };
            for (int g = 0; g < groups.Count; g++)
            {
                if (list.IsGroupingEnabled && list.GroupDisplayBinding != null)
                    yield return ("# " + Read(list, groups[g], true), g, -1);
                int i = 0;
                foreach (var item in (IEnumerable)groups[g])
                    yield return (Read(list, item, false), list.IsGroupingEnabled ? g : -1, i++);
            }
        }

        string Read(ListView list, object item, bool header)
        {
            var template = header ? list.GroupHeaderTemplate : list.ItemTemplate;
            if (template is DataTemplateSelector selector)
                template = selector.SelectTemplate(item, list);
            if (template == null)
                return header ? item.ToString() : item?.ToString();
            var cell = (Cell)template.CreateContent();
            cell.BindingContext = item;
            switch (cell)
            {
                case TextCell textCell:
                    return string.Join(" | ", new[] { textCell.Text, textCell.Detail }.Where(s => !string.IsNullOrEmpty(s)));
                case ViewCell viewCell:
                    var lines = new StringBuilder();
                    foreach (var element in Visible(viewCell.View))
                        Describe(element, lines);
                    return string.Join(" | ", lines.ToString().Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries));
            }
            return item.ToString();
        }

        string Type(string arg)
        {
            int at = arg.IndexOf('=');
            if (at < 0)
                return "type <placeholder>=<text>";
            string field = arg.Substring(0, at), value = arg.Substring(at + 1);
            var input = Visible(Shown).OfType<InputView>().FirstOrDefault(v => (v as Entry)?.Placeholder == field || (v as Editor)?.Placeholder == field);
            if (input == null)
                return "no such field: " + field;
            input.Text = value.Length > input.MaxLength ? value.Substring(0, input.MaxLength) : value; // as the phone's keyboard would
            return null;
        }

        const string DateFormat = "MM/dd/yyyy";

        /// <summary>A date picker has no title of its own: the user reads the label just before it.</summary>
        static string Title(DatePicker date) =>
            date.Parent is Layout<View> layout && layout.Children.IndexOf(date) is int at && at > 0 ? (layout.Children[at - 1] as Label)?.Text : null;

        string Select(string arg)
        {
            int at = arg.IndexOf('=');
            var date = Visible(Shown).OfType<DatePicker>().FirstOrDefault(p => at > 0 && Title(p) == arg.Substring(0, at));
            if (date != null)
            {
                if (!DateTime.TryParseExact(arg.Substring(at + 1), DateFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out var day))
                    return "date as " + DateFormat;
                date.Date = day;
                return null;
            }
            var picker = Visible(Shown).OfType<Picker>().FirstOrDefault(p => at > 0 && p.Title == arg.Substring(0, at));
            if (picker == null)
                return "no such picker: " + arg;
            var items = picker.ItemsSource?.Cast<object>().Select(i => i.ToString()).ToList() ?? picker.Items.ToList();
            int index = items.IndexOf(arg.Substring(at + 1));
            if (index < 0)
                return "no such item: " + arg.Substring(at + 1);
            picker.SelectedIndex = index;
            return null;
        }

        /// <summary>Shows the page of a view model the way the app's code reaches it: resolved by its view model.</summary>
        string Open(string viewModel)
        {
            var type = typeof(RALRIVEL.Bootstrapper).Assembly.GetTypes().FirstOrDefault(t => t.Name == viewModel);
            if (type == null)
                return "no such view model: " + viewModel;
            var factory = (Factories.IViewFactory)typeof(RALRIVEL.Bootstrapper).GetField("_viewFactory", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic).GetValue(null);
            Page page;
            try
            {
                page = (Page)typeof(Factories.IViewFactory).GetMethods().First(m => m.Name == "Resolve" && m.GetParameters().Length == 1)
                    .MakeGenericMethod(type).Invoke(factory, new object[] { null });
            }
            catch (Exception e) when (e is System.Reflection.TargetInvocationException || e is ArgumentException)
            {
                return "no page for " + viewModel;
            }
            HeadlessPlatform.CurrentPage.Navigation.PushAsync(page);
            return null;
        }

        bool Tap(string target)
        {
            foreach (var element in Visible(Shown))
            {
                if (element is Button button && button.Text == target && button.IsEnabled)
                {
                    ((IButtonController)button).SendClicked();
                    return true;
                }
                if (element is View view && view.GestureRecognizers.OfType<TapGestureRecognizer>().Any()
                    && Visible(view).Any(e => (e as Label)?.Text?.Trim() == target || ((e as Image)?.Source as FileImageSource)?.File == target))
                {
                    view.GestureRecognizers.OfType<TapGestureRecognizer>().First().SendTapped(view);
                    return true;
                }
                if (element is ListView list)
                {
                    foreach (var (text, group, index) in Rows(list))
                    {
                        if (index < 0 || !(text == target || text.StartsWith(target + " |")))
                            continue;
                        if (group < 0)
                            list.NotifyRowTapped(index, null);
                        else
                            list.NotifyRowTapped(group, index, null);
                        return true;
                    }
                }
            }
            return false;
        }
    }
}
