// The start: the shown Xamarin.Forms page as text (title, labels, entries with placeholders, buttons), and the typed
// commands that act on it (tap a view by its text or, for a tappable view that shows no text, by its number #n; type into an entry
// by its number or placeholder).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Xamarin.Forms;

namespace Messenger.Start
{
    static class Screen
    {
        static List<Element> inputs = new List<Element>(), pictures = new List<Element>();

        internal static Page CurrentPage()
        {
            var page = global::Xamarin.Forms.Application.Current?.MainPage;
            if (page == null)
                return null;
            var modal = page.Navigation.ModalStack.LastOrDefault();
            if (modal != null)
                page = modal;
            while (true)
            {
                switch (page)
                {
                    case NavigationPage n when n.CurrentPage != null: page = n.CurrentPage; continue;
                    case FlyoutPage f when f.Detail != null: page = f.Detail; continue;
                    case TabbedPage t when t.CurrentPage != null: page = t.CurrentPage; continue;
                    case CarouselPage c when c.CurrentPage != null: page = c.CurrentPage; continue;
                }
                return page;
            }
        }

        static IEnumerable<Element> Children(Element e) => ((IElementController)e).LogicalChildren;

        static IEnumerable<Element> Visible(Element e)
        {
            if (e is VisualElement v && !v.IsVisible)
                yield break;
            yield return e;
            // A container of pages (NavigationContainer, NavigationPage, TabbedPage, ...) shows only the page in front.
            var children = e.GetType().GetProperty("CurrentPage")?.GetValue(e) is Page front ? new Element[] { front }
                : e is Messenger.Xamarin.FastList.FastListView list ? Rows(list) : Children(e);
            foreach (var c in children)
                foreach (var d in Visible(c))
                    yield return d;
        }

        static string Prop(Element e, string name) => e.GetType().GetProperty(name)?.GetValue(e) as string;

        static string TextOf(Element e) => e switch
        {
            Label l => l.FormattedText?.ToString() ?? l.Text,
            Button b => b.Text,
            _ => Prop(e, "Text"),
        };

        static bool IsInput(Element e) => e is InputView || e.GetType().GetProperty("Placeholder") != null && e.GetType().GetProperty("Text")?.CanWrite == true;

        static bool IsTappable(Element e) => e is Button || e is View v && v.GestureRecognizers.OfType<TapGestureRecognizer>().Any();

        // A FastListView's rows are made by the platform list (not logical children): here each row is made from its item
        // (made again when the item changes), kept per list and key, with the list as its parent.
        static readonly System.Runtime.CompilerServices.ConditionalWeakTable<Element, Dictionary<string, (Fabulous.ViewElement, View)>> rows =
            new System.Runtime.CompilerServices.ConditionalWeakTable<Element, Dictionary<string, (Fabulous.ViewElement, View)>>();

        static IEnumerable<Element> Rows(Messenger.Xamarin.FastList.FastListView list)
        {
            var kept = rows.GetOrCreateValue(list);
            var items = list.Items ?? new Fabulous.ViewElement[0];
            var shown = new List<Element>();
            for (var i = 0; i < items.Length; i++)
            {
                var key = items[i].TryGetKey() is var k && k.IsSome ? k.Value : "#" + i;
                var view = kept.TryGetValue(key, out var row) && ReferenceEquals(row.Item1, items[i]) ? row.Item2 : (View)items[i].Create();
                view.Parent = list;
                kept[key] = (items[i], view);
                shown.Add(view);
            }
            return shown;
        }

        // The context menu a `hold` opened (a ContextMenuEffectRouter and its entries), shown like a dialog until one is tapped.
        static Messenger.Xamarin.Effects.ContextMenuEffectRouter menuRouter;
        static Messenger.Xamarin.Effects.ContextMenuItem[] menu;

        /// <summary>A long press on the view showing text: the nearest view (up its parents) with a context menu effect opens its menu.</summary>
        internal static void Hold(string text)
        {
            var page = CurrentPage();
            var all = page == null ? new List<Element>() : Visible(page).ToList();
            var target = all.FirstOrDefault(e => string.Equals(TextOf(e), text, StringComparison.OrdinalIgnoreCase))
                ?? all.FirstOrDefault(e => TextOf(e)?.Contains(text, StringComparison.OrdinalIgnoreCase) == true);
            for (var e = target; e != null; e = e.Parent)
                if (e is View v && v.Effects.OfType<Messenger.Xamarin.Effects.ContextMenuEffectRouter>().FirstOrDefault() is var r && r?.Items != null)
                {
                    menuRouter = r;
                    menu = r.Items(r.AttachedObject).Select(x => x.Item1).Where(x => x.Enabled).ToArray();
                    return;
                }
            Console.WriteLine(target == null ? $"! nothing shows \"{text}\"" : $"! \"{text}\" has no context menu");
        }

        /// <summary>The `press` / `release` commands: a finger down on (then up from) the page's microphone button, as the
        /// button's touch handling reports it (its PressStarted / PressReleased commands).</summary>
        internal static void Press(bool down)
        {
            var page = CurrentPage();
            var button = page == null ? null : Visible(page).OfType<Messenger.Xamarin.RecordingVoice.RecordingVoiceView>().FirstOrDefault();
            var command = down ? button?.PressStartedCommand : button?.PressReleasedCommand;
            if (command == null)
                Console.WriteLine("! no microphone button on the page");
            else
                command();
        }

        internal static string Render()
        {
            var page = CurrentPage();
            var sb = new StringBuilder();
            if (menu != null)
            {
                sb.AppendLine("+++ menu +++");
                foreach (var item in menu)
                    sb.AppendLine($"  < {item.Title} >");
                return sb.ToString();
            }
            var dialog = global::Xamarin.Forms.Platform.Android.PlatformDialog.Current;
            if (dialog != null)
            {
                sb.AppendLine($"+++ {dialog.Title} +++");
                if (!string.IsNullOrEmpty(dialog.Message))
                    sb.AppendLine("  " + dialog.Message);
                foreach (var button in dialog.Buttons)
                    sb.AppendLine($"  < {button} >");
                return sb.ToString();
            }
            if (page == null)
                return "(no page)\n";
            sb.AppendLine($"=== {page.Title ?? page.GetType().Name} ===");
            inputs = new List<Element>();
            pictures = new List<Element>();
            foreach (var e in Visible(page))
            {
                if (IsInput(e))
                {
                    inputs.Add(e);
                    sb.AppendLine($"  [{inputs.Count}] {Prop(e, "Placeholder")}: {Prop(e, "Text")}");
                }
                else if (e is Button b)
                    sb.AppendLine($"  < {b.Text} >");
                else if (e is Page p && p != page && !string.IsNullOrEmpty(p.Title))
                    sb.AppendLine($"  -- {p.Title} --");
                else if (Address(e) is { } address)
                    sb.AppendLine($"  web page: {address}");
                else
                {
                    var text = e is Label || e.GetType().GetProperty("Text")?.PropertyType == typeof(string) ? TextOf(e) : null;
                    if (!string.IsNullOrWhiteSpace(text))
                        sb.AppendLine(IsTappable(e) ? $"  < {text} >" : $"  {text}");
                    // A tappable view that shows no text (a photo, a sticker, a set's tile) or only an icon font's glyph (private use
                    // area, e.g. a group chat's call icon): `tap #n` taps it.
                    else if (IsTappable(e) && Visible(e).All(x => string.IsNullOrWhiteSpace(TextOf(x)) || TextOf(x).All(c => c >= '\uE000' && c <= '\uF8FF')))
                    {
                        pictures.Add(e);
                        sb.AppendLine($"  < #{pictures.Count} {e.GetType().Name} >");
                    }
                }
            }
            return sb.ToString();
        }

        // A web view shows its address: a Xamarin.Forms WebView its source, a renderer's native one the page it loaded.
        static string Address(Element e) => e is WebView { Source: UrlWebViewSource web } ? web.Url
            : e is VisualElement v && global::Xamarin.Forms.Platform.Android.Platform.GetRenderer(v) is { } r
                && r.GetType().GetProperty("Control")?.GetValue(r) is global::Android.Webkit.WebView { Url: { } url } ? url : null;

        internal static void Tap(string text)
        {
            if (menu != null)
            {
                var item = menu.FirstOrDefault(x => string.Equals(x.Title, text, StringComparison.OrdinalIgnoreCase))
                    ?? menu.FirstOrDefault(x => x.Title.Contains(text, StringComparison.OrdinalIgnoreCase));
                if (item == null)
                {
                    Console.WriteLine($"! the menu has no \"{text}\"");
                    return;
                }
                var router = menuRouter;
                menu = null;
                router.Clicked?.Invoke(Tuple.Create(item, router.AttachedObject));
                return;
            }
            var dialog = global::Xamarin.Forms.Platform.Android.PlatformDialog.Current;
            if (dialog != null)
            {
                var button = dialog.Buttons.FirstOrDefault(b => string.Equals(b, text, StringComparison.OrdinalIgnoreCase))
                    ?? dialog.Buttons.FirstOrDefault(b => b.Contains(text, StringComparison.OrdinalIgnoreCase));
                if (button == null)
                    Console.WriteLine($"! the dialog has no \"{text}\"");
                else
                    dialog.Choose(button);
                return;
            }
            var page = CurrentPage();
            var all = page == null ? new List<Element>() : Visible(page).ToList();
            var target = text.StartsWith("#") && int.TryParse(text.Substring(1), out var n) && Render() != null && n >= 1 && n <= pictures.Count ? pictures[n - 1]
                : all.FirstOrDefault(e => string.Equals(TextOf(e), text, StringComparison.OrdinalIgnoreCase))
                ?? all.FirstOrDefault(e => TextOf(e)?.Contains(text, StringComparison.OrdinalIgnoreCase) == true);
            if (target == null)
            {
                Console.WriteLine($"! nothing shows \"{text}\"");
                return;
            }
            // The view itself or the nearest container that reacts to a tap.
            for (var e = target; e != null; e = e.Parent)
            {
                if (e is Button button)
                {
                    ((IButtonController)button).SendClicked();
                    return;
                }
                if (e is View view)
                {
                    var tap = view.GestureRecognizers.OfType<TapGestureRecognizer>().FirstOrDefault();
                    if (tap != null)
                    {
                        tap.SendTapped(view);
                        return;
                    }
                    // A view that answers clicks through the click effect (the round buttons of a profile).
                    var click = view.Effects.OfType<Messenger.Xamarin.Effects.ClickEffectRouter>().FirstOrDefault(r => r.ClickCommand != null);
                    if (click != null)
                    {
                        click.ClickCommand();
                        return;
                    }
                }
            }
            Console.WriteLine($"! \"{text}\" does not react to a tap");
        }

        internal static void Type(string arg)
        {
            Render();
            Element input = null;
            var value = "";
            var parts = arg.Split(' ', 2);
            if (int.TryParse(parts[0], out var index) && index >= 1 && index <= inputs.Count)
            {
                input = inputs[index - 1];
                value = parts.Length > 1 ? parts[1] : "";
            }
            else
            {
                // The longest placeholder the argument starts with.
                foreach (var e in inputs.OrderByDescending(e => Prop(e, "Placeholder")?.Length ?? 0))
                {
                    var placeholder = Prop(e, "Placeholder");
                    if (!string.IsNullOrEmpty(placeholder) && arg.StartsWith(placeholder, StringComparison.OrdinalIgnoreCase))
                    {
                        input = e;
                        value = arg.Substring(placeholder.Length).Trim();
                        break;
                    }
                }
            }
            if (input == null)
            {
                Console.WriteLine("! no such entry; use its number or its placeholder");
                return;
            }
            input.GetType().GetProperty("Text").SetValue(input, value);
        }

        /// <summary>The `views` command: the renderers made for the shown page's elements (element -> renderer: its native view
        /// tree, down to the views of child renderers), then the fragments the activity holds (the Digest tab's widgets are fragments).</summary>
        internal static string Views(AndroidX.Fragment.App.FragmentActivity activity)
        {
            var page = CurrentPage();
            if (page == null)
                return "(no page)\n";
            var lines = new List<string>();
            foreach (var e in Visible(page))
                if (e is VisualElement v && global::Xamarin.Forms.Platform.Android.Platform.GetRenderer(v) is var r && r != null
                    && !(r is global::Xamarin.Forms.Platform.Android.DefaultRenderer) && !(r is global::Xamarin.Forms.Platform.Android.PageRenderer))
                    lines.Add($"{e.GetType().Name} -> {r.GetType().Name}: {Native(r.GetType().GetProperty("Control")?.GetValue(r) as global::Android.Views.View ?? r.View)}");
            var sb = new StringBuilder($"=== views of {page.Title ?? page.GetType().Name} ===\n");
            foreach (var g in lines.GroupBy(l => l))
                sb.AppendLine("  " + g.Key + (g.Count() > 1 ? $"  (x{g.Count()})" : ""));
            Fragments(activity.SupportFragmentManager, "  ", sb);
            return sb.ToString();
        }

        static string Native(global::Android.Views.View v) => v is global::Android.Views.ViewGroup g && g.ChildCount > 0
            ? $"{v.GetType().Name}({string.Join(", ", Enumerable.Range(0, g.ChildCount).Select(g.GetChildAt).Where(c => !(c is global::Xamarin.Forms.Platform.Android.IVisualElementRenderer)).Select(Native))})"
            : v is global::Android.Widget.ImageView { Drawable: { } d } ? $"{v.GetType().Name}[{d.GetType().Name}]" : v?.GetType().Name;

        /// <summary>The `click` command: a tap on the first native view of that type in the shown page's renderers (as Android
        /// delivers it: the view's click listener, e.g. SelveliaImageView's renderer passing it to the page's tap handler).</summary>
        internal static void Click(string type)
        {
            var page = CurrentPage();
            var view = page == null ? null : Visible(page).OfType<VisualElement>().Select(global::Xamarin.Forms.Platform.Android.Platform.GetRenderer)
                .Where(r => r != null).SelectMany(r => All(r.View)).FirstOrDefault(v => v.GetType().Name == type);
            var router = (view as global::Xamarin.Forms.Platform.Android.IVisualElementRenderer)?.Element.Effects.OfType<Messenger.Xamarin.Effects.ClickEffectRouter>().FirstOrDefault(e => e.ClickCommand != null);
            if (view != null && view.PerformClick()) { }
            else if (router != null)
                router.ClickCommand(); // the click effect listens to touches, which the host has none of
            else
                Console.WriteLine(view == null ? $"! no native {type} on the page" : $"! {type} takes no click");
        }

        static IEnumerable<global::Android.Views.View> All(global::Android.Views.View v) => v is global::Android.Views.ViewGroup g
            ? new[] { v }.Concat(Enumerable.Range(0, g.ChildCount).SelectMany(i => All(g.GetChildAt(i)))) : new[] { v };

        static void Fragments(AndroidX.Fragment.App.FragmentManager manager, string indent, StringBuilder sb)
        {
            foreach (var f in manager.Fragments)
            {
                sb.AppendLine($"{indent}fragment {f.GetType().FullName} [{f.Tag}]: {Native(f.View) ?? "(no view)"}");
                Fragments(f.ChildFragmentManager, indent + "  ", sb);
            }
        }
    }
}
