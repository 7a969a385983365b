/*
 * Holds shared WebRTC state that is built lazily: an EGL base and an application Context, each
 * made by its factory on first read, plus an integer counter.
 */
using System;
using Android.Content;
using static Messenger.Android.Platform.Calls.WebRtc;
using Microsoft.FSharp.Control;
using Org.Webrtc;

namespace Messenger.Android.Platform.Calls
{
    internal static class WebRtcLazies
    {
        internal static readonly Lazy<EglBase> LazyEglBase = LazyExtensions.Create<EglBase>(new EglBaseFactory());

        internal static readonly Lazy<Context> LazyContext = LazyExtensions.Create<Context>(new ApplicationContextProvider());

        internal static int InitCount;
    }
}
