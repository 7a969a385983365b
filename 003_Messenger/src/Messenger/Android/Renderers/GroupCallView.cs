/*
 * Hosts a group call's web page inside a Xamarin.Forms view on Android. When the element first
 * attaches, the renderer creates one WebView and gives it a chrome client that watches the page's
 * console output. It then loads the URL built from the element's group name and username. Later
 * changes to visibility, group name or username re-run the matching update. A console line
 * starting with "conference:disconnect" invokes the element's ConferenceEnded callback.
 */
using System;
using System.ComponentModel;
using Android.Content;
using Android.Views;
using Android.Webkit;
using Microsoft.FSharp.Core;
using Messenger.Server;
using Messenger.Xamarin.GroupCallView;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using WebView = Android.Webkit.WebView;

namespace Messenger.Android.Renderers
{
    public class GroupCallChromeClient : WebChromeClient
    {
        /// <summary>
        /// Taken from the element when the WebView is built; it is invoked with null, which stands
        /// for the F# unit value.
        /// </summary>
        internal Action<Unit> conferenceEnded;

        public GroupCallChromeClient(Action<Unit> conferenceEnded)
        {
            this.conferenceEnded = conferenceEnded;
        }

        public override bool OnConsoleMessage(ConsoleMessage message)
        {
            // This is a prefix match, so any console line beginning with this text counts, even
            // with more text after it. Every message, matched or not, still reaches the base
            // handler.
            if (message.Message().StartsWith("conference:disconnect"))
            {
                // The client stays alive for the WebView's later callbacks; the renderer disposes
                // it with the WebView.
                conferenceEnded.Invoke(null);
            }
            return base.OnConsoleMessage(message);
        }
    }

    public class GroupCallViewRenderer : ViewRenderer<GroupCallView, WebView>
    {
        internal Context ctx;
        internal GroupCallChromeClient chromeClient;

        public GroupCallViewRenderer(Context ctx) : base()
        {
            this.ctx = ctx;
        }

        protected override void OnElementChanged(global::Xamarin.Forms.Platform.Android.ElementChangedEventArgs<GroupCallView> e)
        {
            base.OnElementChanged(e);

            // The WebView is built only once. If a later element attaches, it keeps the existing
            // view and a chrome client that holds the first element's ConferenceEnded callback.
            if (Control != null)
            {
                return;
            }

            var x = new WebView(ctx);
            x.SetWebViewClient(new WebViewClient());
            // The reference is kept so that Dispose can release this client.
            x.SetWebChromeClient(chromeClient = new GroupCallChromeClient(Element.ConferenceEnded));
            x.Settings.JavaScriptEnabled = true;
            x.Settings.AllowFileAccessFromFileURLs = false;
            x.Settings.AllowUniversalAccessFromFileURLs = false;
            // Lets the call's audio and video start without a tap inside the page.
            x.Settings.MediaPlaybackRequiresUserGesture = false;

            x.LayoutParameters = new ViewGroup.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);
            x.Visibility = ViewStates.Visible;
            SetNativeControl(x);

            // Control is set by now, so both updates apply the element's current values to the new
            // view.
            updateVisibility();
            updateGroupAndUsername();
        }

        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);

            if (string.Equals(e.PropertyName, VisualElement.IsVisibleProperty.PropertyName))
            {
                updateVisibility();
            }

            if (string.Equals(e.PropertyName, GroupCallViewModule.GroupNameProperty.PropertyName)
                || string.Equals(e.PropertyName, GroupCallViewModule.UsernameProperty.PropertyName))
            {
                updateGroupAndUsername();
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Destroying the WebView ends the page and its media before the renderer is disposed;
            // its chrome client goes with it.
            Control?.Destroy();
            chromeClient?.Dispose();
            base.Dispose(disposing);
        }

        internal void updateVisibility()
        {
            if (Control != null && Element != null)
            {
                // Gone rather than Invisible, so the hidden view takes no layout space.
                Control.Visibility = Element.IsVisible ? ViewStates.Visible : ViewStates.Gone;
            }
        }

        internal void updateGroupAndUsername()
        {
            if (Control != null && Element != null)
            {
                // Each change to either name reloads the whole page, so changing both in turn
                // loads it twice.
                Control.LoadUrl(GroupCalls.getUrl(Element.GroupName, Element.Username));
            }
        }
    }
}
