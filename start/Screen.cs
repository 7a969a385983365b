// The start: the shown Xamarin.Forms page as text (title, labels, entries with placeholders, buttons), and the typed
// commands that act on it (tap a view by its text, type into an entry by its number or placeholder).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Xamarin.Forms;

namespace Messenger.Start
{
    static class Screen
    {
        static List<Element> inputs = new List<Element>();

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
            var children = e.GetType().GetProperty("CurrentPage")?.GetValue(e) is Page front ? new Element[] { front } : Children(e);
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

        internal static string Render()
        {
            var page = CurrentPage();
            var sb = new StringBuilder();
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
                else
                {
                    var text = e is Label || e.GetType().GetProperty("Text")?.PropertyType == typeof(string) ? TextOf(e) : null;
                    if (!string.IsNullOrWhiteSpace(text))
                        sb.AppendLine(IsTappable(e) ? $"  < {text} >" : $"  {text}");
                }
            }
            return sb.ToString();
        }

        internal static void Tap(string text)
        {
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
            var target = all.FirstOrDefault(e => string.Equals(TextOf(e), text, StringComparison.OrdinalIgnoreCase))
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
    }
}
