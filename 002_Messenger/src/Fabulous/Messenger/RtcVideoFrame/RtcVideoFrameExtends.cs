/*
 * Connects an RtcVideoFrame control to Fabulous's view-element diffing through three attribute
 * keys: two bool flags and a handler for sink creation. The keys live in RtcVideoFrameKeys, and
 * the public properties only return them. Builder helpers store values on a view element.
 * UpdateRtcVideoFrame compares the previous element with the current one and applies only the
 * differences to the live control: base view properties first, then the event subscription, then
 * the two flags.
 */
using System;
using App.Layout;
using Fabulous;
using Fabulous.XamarinForms;
using IVideoSink = Messenger.Platform.Calls.WebRtc.IVideoSink;
using RtcVideoFrameView = Messenger.Xamarin.RtcVideoFrame.RtcVideoFrame;
using Microsoft.FSharp.Core;
using Xamarin.Forms;

namespace Fabulous.Messenger.RtcVideoFrame
{
    public static class RtcVideoFrameExtensions
    {
        public static AttributeKey<bool> MediaOverlay => RtcVideoFrameKeys.MediaOverlayKey;

        public static AttributeKey<bool> IsCameraPreview => RtcVideoFrameKeys.IsCameraPreviewKey;

        public static AttributeKey<EventHandler<IVideoSink>> SinkCreated => RtcVideoFrameKeys.SinkCreatedKey;

        /// <summary>
        /// Lets a callback typed for the control be stored as one taking object; the cast throws
        /// InvalidCastException if the target is any other type.
        /// </summary>
        internal static FSharpFunc<object, Unit> AdaptCreated(FSharpFunc<RtcVideoFrameView, Unit> createdFunc) =>
            FuncConvert.FromAction<object>(target => createdFunc.Invoke((RtcVideoFrameView)target));

        /// <summary>
        /// The sender is dropped, so the F# handler receives only the focus arguments.
        /// </summary>
        internal static EventHandler<FocusEventArgs> ToFocusHandler(FSharpFunc<FocusEventArgs, Unit> handler) =>
            new EventHandler<FocusEventArgs>((sender, args) => handler.Invoke(args));

        internal static void AddMediaOverlay(AttributesBuilder attribBuilder, bool value) =>
            attribBuilder.Add(MediaOverlay, value);

        internal static void AddIsCameraPreview(AttributesBuilder attribBuilder, bool value) =>
            attribBuilder.Add(IsCameraPreview, value);

        internal static void AddSinkCreated(AttributesBuilder attribBuilder, FSharpFunc<IVideoSink, Unit> action)
        {
            // Each call wraps the action in a new delegate, and the sender is discarded.
            var handler = new EventHandler<IVideoSink>((sender, args) => action.Invoke(args));
            attribBuilder.Add(SinkCreated, handler);
        }

        internal static RtcVideoFrameView CreateRtcVideoFrame() => new RtcVideoFrameView();

        internal static void UpdateRtcVideoFrame(FSharpValueOption<ViewElement> prev, ViewElement source, RtcVideoFrameView target)
        {
            ViewBuilders.UpdateView(prev, source, target);

            var prevSinkCreated = prev.IsValueSome
                ? prev.Item.TryGetAttributeKeyed(SinkCreated)
                : FSharpValueOption<EventHandler<IVideoSink>>.ValueNone;
            var currSinkCreated = source.TryGetAttributeKeyed(SinkCreated);
            // The subscription is left untouched only when both elements carry a handler and the
            // two are identical; every other combination falls through to the cases below.
            bool sinkCreatedUnchanged = prevSinkCreated.IsValueSome && currSinkCreated.IsValueSome
                && ViewHelpers.identical(prevSinkCreated.Item, currSinkCreated.Item);
            if (!sinkCreatedUnchanged)
            {
                // There are three cases: a handler that appears is subscribed, one that disappears
                // is unsubscribed, and a replaced one is removed before the new one is added, so
                // the control never holds both.
                if (prevSinkCreated.IsValueNone)
                {
                    if (currSinkCreated.IsValueSome)
                        target.SinkCreated += currSinkCreated.Item;
                }
                else if (currSinkCreated.IsValueNone)
                {
                    target.SinkCreated -= prevSinkCreated.Item;
                }
                else
                {
                    target.SinkCreated -= prevSinkCreated.Item;
                    target.SinkCreated += currSinkCreated.Item;
                }
            }

            UpdateFlag(prev, source, MediaOverlay, value => target.MediaOverlay = value);
            UpdateFlag(prev, source, IsCameraPreview, value => target.IsCameraPreview = value);
        }

        /// <summary>
        /// Applies a flag only when it changed; an attribute that disappears resets the control to
        /// false. For example, true then absent calls set(false), absent then true calls set(true),
        /// and true then true makes no call.
        /// </summary>
        private static void UpdateFlag(FSharpValueOption<ViewElement> prev, ViewElement source, AttributeKey<bool> key, Action<bool> set)
        {
            var prevValue = prev.IsValueSome
                ? prev.Item.TryGetAttributeKeyed(key)
                : FSharpValueOption<bool>.ValueNone;
            var currValue = source.TryGetAttributeKeyed(key);
            if (prevValue.IsValueSome && currValue.IsValueSome && prevValue.Item == currValue.Item)
                return;
            if (currValue.IsValueNone)
            {
                if (prevValue.IsValueSome)
                    set(false);
                return;
            }
            set(currValue.Item);
        }

        /// <summary>
        /// Forwards unchanged, so attached properties follow the base builder's own diffing.
        /// </summary>
        internal static void UpdateAttachedProperties<T>(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, T target) =>
            ViewBuilders.UpdateViewAttachedProperties(key, prev, curr, target);
    }
}

namespace App.Layout
{
    /// <summary>
    /// Each string name identifies its attribute key.
    /// </summary>
    internal static class RtcVideoFrameKeys
    {
        internal static readonly AttributeKey<bool> MediaOverlayKey =
            new AttributeKey<bool>("RtcVideoFrame_MediaOverlay");

        internal static readonly AttributeKey<bool> IsCameraPreviewKey =
            new AttributeKey<bool>("RtcVideoFrame_IsCameraPreview");

        internal static readonly AttributeKey<EventHandler<IVideoSink>> SinkCreatedKey =
            new AttributeKey<EventHandler<IVideoSink>>("RtcVideoFrame_SinkCreated");

        internal static int CreationCount;
    }
}
