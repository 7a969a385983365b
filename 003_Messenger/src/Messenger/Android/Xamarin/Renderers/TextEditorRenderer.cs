/*
 * Editor renderer that uses a custom native edit text and measures without letting the hint affect
 * the desired size. It switches the editor between growing with its text and a pinned height with
 * scrolling. The switch happens as the text's line count reaches the element's MaxLines.
 */
using System;
using System.ComponentModel;
using Android.Content;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Messenger.Xamarin.TextEditor;

namespace Messenger.Android.Xamarin.Renderers
{
    public class TextEditorRenderer : EditorRenderer
    {
        internal Context ctx;

        public TextEditorView CustomElement => (TextEditorView)this.Element;

        protected override FormsEditText CreateNativeControl()
        {
            return new CustomFormsEditText(this.ctx);
        }

        public override SizeRequest GetDesiredSize(int widthConstraint, int heightConstraint)
        {
            // Без этого хука не будет работать хайдинг хинта, поэтому хак
            string hint = this.Control.Hint;
            // The hint is cleared only for the base measurement and restored right after, so the
            // measured size reflects the text alone.
            if (!string.IsNullOrEmpty(hint))
            {
                this.Control.Hint = string.Empty;
            }
            SizeRequest desired = base.GetDesiredSize(widthConstraint, heightConstraint);
            this.Control.Hint = hint;

            // Никогда больше этой мелочишки
            double min1 = this.Context.ToPixels(10.0);
            // The minimum width is 10 units converted to pixels, or the requested width if that is
            // smaller. The minimum height equals the requested height.
            desired.Minimum = new Size(Math.Min(min1, desired.Request.Width), desired.Request.Height);

            return desired;
        }

        protected override void OnElementPropertyChanged(object s, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(s, e);
            var view = this.Control;

            if (string.Equals(e.PropertyName, Editor.TextProperty.PropertyName))
            {
                int lines = view.LineCount;
                int maximum = this.CustomElement.MaxLines;

                // Once the height has been pinned, it is released when the text drops below
                // MaxLines or becomes blank.
                if (this.Element.HeightRequest > 0.0)
                {
                    if (maximum > lines || string.IsNullOrWhiteSpace(view.Text))
                    {
                        // -1 removes the height request, so the editor grows with its content
                        // again.
                        this.Element.HeightRequest = -1.0;
                        view.VerticalScrollBarEnabled = false;
                    }
                }
            }

            if (string.Equals(e.PropertyName, VisualElement.HeightProperty.PropertyName))
            {
                int lines = view.LineCount;
                int maximum = this.CustomElement.MaxLines;
                // When a height change lands exactly on MaxLines lines, the current height is
                // pinned and scrolling is enabled. Further lines then scroll instead of enlarging
                // the editor.
                if (lines == maximum)
                {
                    double height = this.Element.Height;
                    this.Element.HeightRequest = height;
                    view.VerticalScrollBarEnabled = true;
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }
    }
}
