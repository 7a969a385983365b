/*
 * Displays a Uri in a Xamarin.Forms WebView that fills the page vertically, using Fabulous view
 * elements. Model holds the Uri and compares by it alone. Message has a single value, Return. view
 * wraps the Uri in a URL source and builds a ViewElement with two attributes. The three closure
 * classes give Fabulous a way to create the WebView, apply attribute changes to it, and handle
 * children, which here does nothing.
 */
using Fabulous;
using Fabulous.XamarinForms;
using Microsoft.FSharp.Core;
using System;
using Xamarin.Forms;

namespace Messenger
{
    public static class WebPage
    {
        internal const string Tag = "Messenger/WebPage";

        [Serializable]
        public sealed class Model : IEquatable<Model>
        {
            /// <summary>
            /// This is the model's only state: equality, hashing and view all read it. The
            /// constructor accepts null, and so do equality and hashing.
            /// </summary>
            internal System.Uri UriValue;
            public Model(System.Uri uri)
            {
                UriValue = uri;
            }
            public System.Uri Uri => UriValue;

            public override string ToString()
            {
                return "{ Uri = " + UriValue + " }";
            }

            public bool Equals(Model obj)
            {
                if (obj == null)
                {
                    return false;
                }
                // The static object.Equals returns true when both Uris are null and otherwise
                // compares them with Uri.Equals.
                return Equals(UriValue, obj.UriValue);
            }

            public override bool Equals(object obj)
            {
                return Equals(obj as Model);
            }

            public override int GetHashCode()
            {
                unchecked
                {
                    // A null Uri hashes to the constant alone; unchecked lets the addition wrap
                    // instead of throwing on overflow.
                    return -1640531527 + (UriValue == null ? 0 : UriValue.GetHashCode());
                }
            }
        }

        [Serializable]
        public sealed class Message : IEquatable<Message>, IComparable<Message>, IComparable
        {
            /// <summary>
            /// This is one shared instance, so every Return is the same object.
            /// </summary>
            internal static readonly Message _unique_Return = new Message();
            internal Message()
            {
            }
            public static Message Return => _unique_Return;

            public int Tag => 0;

            public override string ToString()
            {
                return "Return";
            }

            public int CompareTo(Message obj)
            {
                // Since Return is the only case, any two non-null messages compare equal (0), and
                // any message sorts after null (1).
                return obj != null ? 0 : 1;
            }

            public int CompareTo(object obj)
            {
                // The cast throws InvalidCastException for a non-Message argument; null passes
                // through and gives 1.
                return CompareTo((Message)obj);
            }

            public bool Equals(Message obj)
            {
                return obj != null;
            }

            public override bool Equals(object obj)
            {
                return Equals(obj as Message);
            }

            public override int GetHashCode()
            {
                return 0;
            }
        }

        public static ViewElement view(Model model, FSharpFunc<Message, Unit> dispatch)
        {
            // AbsoluteUri throws InvalidOperationException for a relative Uri, so the model must
            // hold an absolute one.
            var source = new UrlWebViewSource { Url = model.UriValue.AbsoluteUri };
            // A capacity of 2 matches the two attributes added below.
            var attribs = new AttributesBuilder(2);
            attribs.Add<LayoutOptions>(ViewAttributes.VerticalOptionsAttribKey, LayoutOptions.FillAndExpand);
            attribs.Add<WebViewSource>(ViewAttributes.WebViewSourceAttribKey, source);
            return ViewElement.Create<WebView>(new WebViewCreator(), new WebViewUpdater(), new ChildUpdater(), attribs);
        }

        [Serializable]
        internal sealed class WebViewCreator : FSharpFunc<Unit, WebView>
        {
            internal WebViewCreator()
            {
            }
            public override WebView Invoke(Unit unitVar)
            {
                return new WebView();
            }
        }

        [Serializable]
        internal sealed class WebViewUpdater : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, WebView, Unit>
        {
            internal WebViewUpdater()
            {
            }
            public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, WebView target)
            {
                // Fabulous compares the previous element, when there is one, with curr and applies
                // the differing attributes to the existing WebView.
                ViewBuilders.UpdateWebView(prev, curr, target);
                // null is how F# Unit is represented when returned from C#.
                return null;
            }
        }

        [Serializable]
        internal sealed class ChildUpdater : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, object, Unit>
        {
            internal ChildUpdater()
            {
            }
            public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target)
            {
                // Nothing is done for children, and null again stands for Unit.
                return null;
            }
        }
    }
}
