/*
 * Defines Fabulous view-element builders for two custom Xamarin.Forms controls, a video player and
 * a GIF video view, plus the static attribute keys under which they store their source strings.
 * Each Create method counts the optional arguments it received and sizes an AttributesBuilder to
 * that count. It adds one attribute per supplied value, then hands ViewElement.Create three
 * closures: a factory, an updater and an attached-property updater. The updaters are given the
 * previous element (ValueNone when there is none), the current element and the live control, and
 * they write the source to the control only when it differs between the two elements. The source
 * keys are reached through static properties that forward to the App.Layout key holders, so the
 * builders that write a source and the updaters that read it use the same key object.
 */
using Fabulous;
using Fabulous.XamarinForms;
using Microsoft.FSharp.Core;

namespace App.Layout
{
    /// <summary>
    /// Holds a single attribute key for a byte-array value; the static constructor creates it once,
    /// before BarsKey is first read.
    /// </summary>
    internal static class BarsAttributeKeys
    {
        /// <summary>
        /// Readonly and assigned only in the static constructor, so every reference to BarsKey
        /// shares one key object.
        /// </summary>
        internal static readonly global::Fabulous.AttributeKey<byte[]> BarsKey;
        static BarsAttributeKeys()
        {
            BarsKey = new global::Fabulous.AttributeKey<byte[]>("Bars");
        }
    }
}


namespace Fabulous.Messenger.VideoPlayer
{
    /// <summary>
    /// As an AutoOpen F# module, its members are in scope for F# code that opens the enclosing
    /// namespace, without qualifying them by the class name.
    /// </summary>
    [global::Microsoft.FSharp.Core.AutoOpenAttribute(), global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Module)]
    public static class VideoPlayerExtension
    {
        /// <summary>
        /// Forwards to VideoPlayerAttributeKeys.VideoPlayerSourceKey, so CreateVideoPlayer writes
        /// and VideoSourceUpdater reads the source under the same key.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
        public static AttributeKey<string> SourceAttribKey
        {
            get
            {
                return global::App.Layout.VideoPlayerAttributeKeys.VideoPlayerSourceKey;
            }
        }
        /// <summary>
        /// Returns a description of a CustomVideoPlayer, not the control itself; a null option
        /// argument is F# None, meaning the caller omitted it. Only source becomes an attribute
        /// that later renders can diff, while autoPlay is captured by the factory and applied only
        /// when a new player is built.
        /// </summary>
        public static ViewElement CreateVideoPlayer([global::Microsoft.FSharp.Core.OptionalArgumentAttribute()] global::Microsoft.FSharp.Core.FSharpOption<string> source, [global::Microsoft.FSharp.Core.OptionalArgumentAttribute()] global::Microsoft.FSharp.Core.FSharpOption<bool> autoPlay)
        {
            // The capacity matches the number of Add calls below: 1 when source is supplied, 0
            // when it is omitted.
            int attribCount = ((object)source) == null ? 0 : 1;
            AttributesBuilder attribs = new AttributesBuilder(attribCount);
            // An omitted source leaves the attribute absent, which VideoSourceUpdater reads as
            // ValueNone.
            if (((object)source) != null)
            {
                attribs.Add<string>(SourceAttribKey, source.Value);
            }
            // The factory closure carries autoPlay with it, so the value in effect is the one
            // passed on the render that created the player.
            global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Messenger.Xamarin.Views.Components.CustomVideoPlayer> create = new VideoPlayerExtension.VideoPlayerFactory(autoPlay);
            // The updater handles only the source attribute; no other view attributes are written
            // on an existing player.
            global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.FSharpValueOption<ViewElement>, global::Microsoft.FSharp.Core.FSharpFunc<ViewElement, global::Microsoft.FSharp.Core.FSharpFunc<global::Messenger.Xamarin.Views.Components.CustomVideoPlayer, global::Microsoft.FSharp.Core.Unit>>> update = new VideoPlayerExtension.VideoSourceUpdater();
            // Specialising the type function to object yields an attached-property updater whose
            // target is a plain object, the shape ViewElement.Create takes; the cast through
            // object only retypes that closure.
            global::Microsoft.FSharp.Core.FSharpTypeFunc updateAttached = new VideoPlayerExtension.VideoPlayerTypeFunc();
            return ViewElement.Create<global::Messenger.Xamarin.Views.Components.CustomVideoPlayer>(create, update, ((global::Microsoft.FSharp.Core.FSharpFunc<global::System.Int32, global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.FSharpValueOption<ViewElement>, global::Microsoft.FSharp.Core.FSharpFunc<ViewElement, global::Microsoft.FSharp.Core.FSharpFunc<global::System.Object, global::Microsoft.FSharp.Core.Unit>>>>)((object)(updateAttached.Specialize<global::System.Object>()))), attribs);
        }
        /// <summary>
        /// Factory closure invoked with unit to build a fresh, preconfigured player.
        /// </summary>
        [global::System.Serializable()]
        internal sealed class VideoPlayerFactory : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Messenger.Xamarin.Views.Components.CustomVideoPlayer>
        {
            /// <summary>
            /// Copied from the CreateVideoPlayer argument; null when autoPlay was omitted.
            /// </summary>
            public global::Microsoft.FSharp.Core.FSharpOption<bool> autoPlay;
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal VideoPlayerFactory(global::Microsoft.FSharp.Core.FSharpOption<bool> autoPlay)
            {
                this.autoPlay = autoPlay;
            }
            public override global::Messenger.Xamarin.Views.Components.CustomVideoPlayer Invoke(global::Microsoft.FSharp.Core.Unit unitVar0)
            {
                global::Messenger.Xamarin.Views.Components.CustomVideoPlayer player = new global::Messenger.Xamarin.Views.Components.CustomVideoPlayer();
                // DefaultValue turns an omitted autoPlay into false, while Some true gives true.
                // The lines that follow always set aspect-fill resizing and make the player fill
                // and expand both horizontally and vertically, whatever the arguments.
                player.AutoPlay = global::Microsoft.FSharp.Core.OptionModule.DefaultValue<global::System.Boolean>(false, autoPlay);
                ((global::Octane.Xamarin.Forms.VideoPlayer.VideoPlayer)player).FillMode = global::Octane.Xamarin.Forms.VideoPlayer.Constants.FillMode.ResizeAspectFill;
                ((global::Xamarin.Forms.View)player).HorizontalOptions = global::Xamarin.Forms.LayoutOptions.FillAndExpand;
                ((global::Xamarin.Forms.View)player).VerticalOptions = global::Xamarin.Forms.LayoutOptions.FillAndExpand;
                // The player is returned already configured, before any attribute has been applied
                // to it.
                return player;
            }
        }
        /// <summary>
        /// Two-argument closure that writes a string to the player's Source after converting it
        /// with VideoSource.FromFile.
        /// </summary>
        [global::System.Serializable()]
        internal sealed class VideoSourceSetter : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Messenger.Xamarin.Views.Components.CustomVideoPlayer, global::System.String, global::Microsoft.FSharp.Core.Unit>
        {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal VideoSourceSetter()
            {
            }
            public override global::Microsoft.FSharp.Core.Unit Invoke(global::Messenger.Xamarin.Views.Components.CustomVideoPlayer element, global::System.String v)
            {
                ((global::Octane.Xamarin.Forms.VideoPlayer.VideoPlayer)element).Source = global::Octane.Xamarin.Forms.VideoPlayer.VideoSource.FromFile(v);
                // Null is how F# represents unit, the only value this closure returns.
                return null;
            }
        }
        /// <summary>
        /// Diffs the source attribute between the previous and current element and calls
        /// VideoSourceSetter only when the source appears, changes or disappears.
        /// </summary>
        [global::System.Serializable()]
        internal sealed class VideoSourceUpdater : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Microsoft.FSharp.Core.FSharpValueOption<ViewElement>, ViewElement, global::Messenger.Xamarin.Views.Components.CustomVideoPlayer, global::Microsoft.FSharp.Core.Unit>
        {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal VideoSourceUpdater()
            {
            }
            /// <summary>
            /// Four cases: same source on both sides does nothing; none on both sides does nothing;
            /// a source that is removed sets null; a source that is new or different is set to its
            /// current value.
            /// </summary>
            public override global::Microsoft.FSharp.Core.Unit Invoke(global::Microsoft.FSharp.Core.FSharpValueOption<ViewElement> prev, ViewElement curr, global::Messenger.Xamarin.Views.Components.CustomVideoPlayer target)
            {
                // The setter holds no state, so a new instance per call behaves the same as a
                // shared one.
                global::Microsoft.FSharp.Core.FSharpFunc<global::Messenger.Xamarin.Views.Components.CustomVideoPlayer, global::Microsoft.FSharp.Core.FSharpFunc<global::System.String, global::Microsoft.FSharp.Core.Unit>> setter = new VideoPlayerExtension.VideoSourceSetter();
                // An omitted option, so the DefaultArg call below always yields null, and a
                // removed source clears the player instead of leaving the old video in place.
                global::Microsoft.FSharp.Core.FSharpOption<string> defaultSource = null;
                global::Microsoft.FSharp.Core.FSharpValueOption<global::System.String> previousSource;
                // prev is ValueNone when there is no previous element, and then there is no
                // earlier source to compare against.
                if (prev.Tag == (global::Microsoft.FSharp.Core.FSharpValueOption<ViewElement>.Tags.ValueSome))
                {
                    previousSource = prev.Item.TryGetAttributeKeyed<global::System.String>(global::Fabulous.Messenger.VideoPlayer.VideoPlayerExtension.SourceAttribKey);
                }
                else
                {
                    previousSource = global::Microsoft.FSharp.Core.FSharpValueOption<global::System.String>.ValueNone;
                }
                // ValueNone here means the current element was built without a source.
                global::Microsoft.FSharp.Core.FSharpValueOption<global::System.String> currentSource = curr.TryGetAttributeKeyed<global::System.String>(global::Fabulous.Messenger.VideoPlayer.VideoPlayerExtension.SourceAttribKey);
                // String.Equals on two strings is ordinal and case-sensitive: "a.mp4" then "a.mp4"
                // returns early so the player is not reloaded, but "A.mp4" then "a.mp4" counts as
                // a change.
                if ((((previousSource.Tag == (global::Microsoft.FSharp.Core.FSharpValueOption<global::System.String>.Tags.ValueSome)) && (currentSource.Tag == (global::Microsoft.FSharp.Core.FSharpValueOption<global::System.String>.Tags.ValueSome))) && global::System.String.Equals(previousSource.Item, currentSource.Item)))
                {
                    return null;
                }
                // With no current source, the only work is to clear a source that the previous
                // element had.
                if ((currentSource.Tag == (global::Microsoft.FSharp.Core.FSharpValueOption<global::System.String>.Tags.ValueNone)))
                {
                    if ((previousSource.Tag == (global::Microsoft.FSharp.Core.FSharpValueOption<global::System.String>.Tags.ValueNone)))
                    {
                        // No source before or now, e.g. a first render with source omitted, so the
                        // player is left untouched.
                        return null;
                    }
                    else
                    {
                        // Example: previous "a.mp4", current absent, so the setter receives null.
                        // InvokeFast calls the two-argument closure directly instead of applying
                        // its arguments one at a time.
                        return ((global::Microsoft.FSharp.Core.FSharpFunc<global::Messenger.Xamarin.Views.Components.CustomVideoPlayer, global::System.String> .InvokeFast<global::Microsoft.FSharp.Core.Unit>(setter, target, (global::Microsoft.FSharp.Core.Operators.DefaultArg<global::System.String>(defaultSource, (global::System.String)(null))))));
                    }
                }
                else
                {
                    // Reached when a current source exists and did not match: a first render with
                    // "b.mp4", an earlier element with no source, or "a.mp4" changing to "b.mp4"
                    // all set the current value.
                    return ((global::Microsoft.FSharp.Core.FSharpFunc<global::Messenger.Xamarin.Views.Components.CustomVideoPlayer, global::System.String> .InvokeFast<global::Microsoft.FSharp.Core.Unit>(setter, target, currentSource.Item)));
                }
            }
        }
        /// <summary>
        /// Generic function value: each Specialize&lt;T&gt; call returns a new attached-property
        /// updater for target type T.
        /// </summary>
        [global::System.Serializable()]
        internal sealed class VideoPlayerTypeFunc : global::Microsoft.FSharp.Core.FSharpTypeFunc
        {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal VideoPlayerTypeFunc()
            {
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Object Specialize<T>()
            {
                // The updater keeps a reference to this type function; the specialised type only
                // changes the target parameter's type.
                return new global::Fabulous.Messenger.VideoPlayer.VideoPlayerExtension.VideoPlayerAttachedUpdater<T>(this);
            }
        }
        /// <summary>
        /// Attached-property updater for a target of type T; it adds nothing specific to the video
        /// player.
        /// </summary>
        [global::System.Serializable()]
        internal sealed class VideoPlayerAttachedUpdater<T> : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::System.Int32, global::Microsoft.FSharp.Core.FSharpValueOption<ViewElement>, ViewElement, T, global::Microsoft.FSharp.Core.Unit>
        {
            /// <summary>
            /// Reference to the type function that produced this closure, hidden from the debugger
            /// view.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Fabulous.Messenger.VideoPlayer.VideoPlayerExtension.VideoPlayerTypeFunc typeFunc;
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal VideoPlayerAttachedUpdater(global::Fabulous.Messenger.VideoPlayer.VideoPlayerExtension.VideoPlayerTypeFunc typeFunc)
            {
                this.typeFunc = typeFunc;
            }
            public override global::Microsoft.FSharp.Core.Unit Invoke(global::System.Int32 key, global::Microsoft.FSharp.Core.FSharpValueOption<ViewElement> prev, ViewElement curr, T target)
            {
                // The key, the previous and current elements and the target as an object go
                // straight to Fabulous's shared attached-property update.
                global::Fabulous.XamarinForms.ViewBuilders.UpdateViewAttachedProperties(key, prev, curr, ((object)(target)));
                // Returns unit, which F# represents as null.
                return null;
            }
        }
    }
}


namespace App.Layout
{
    /// <summary>
    /// Holds the string key under which the video player stores its source; the static constructor
    /// creates it once, before first use.
    /// </summary>
    internal static class VideoPlayerAttributeKeys
    {
        /// <summary>
        /// Readonly, so SourceAttribKey always returns this same instance.
        /// </summary>
        internal static readonly global::Fabulous.AttributeKey<string> VideoPlayerSourceKey;
        static VideoPlayerAttributeKeys()
        {
            VideoPlayerSourceKey = new global::Fabulous.AttributeKey<string>("VideoPlayer_Source");
        }
    }
}


namespace Fabulous.Messenger.GifVideo
{
    /// <summary>
    /// AutoOpen F# module: CreateGifVideo and GifVideoSource are in scope for F# code that opens
    /// the enclosing namespace.
    /// </summary>
    [global::Microsoft.FSharp.Core.AutoOpenAttribute(), global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Module)]
    public static class GifVideoExtensions
    {
        /// <summary>
        /// Forwards to GifVideoAttributeKeys.GifVideoSourceKey, which CreateGifVideo writes and
        /// GifVideoSourceUpdater reads.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
        public static AttributeKey<string> GifVideoSource
        {
            get
            {
                return global::App.Layout.GifVideoAttributeKeys.GifVideoSourceKey;
            }
        }
        /// <summary>
        /// source is required and the rest are optional. The standard view settings are stored
        /// under Fabulous's shared ViewAttributes keys, so ViewBuilders.UpdateView in
        /// GifVideoSourceUpdater applies them, while the source uses this module's own key.
        /// </summary>
        public static ViewElement CreateGifVideo(string source, [global::Microsoft.FSharp.Core.OptionalArgumentAttribute()] global::Microsoft.FSharp.Core.FSharpOption<double> width, [global::Microsoft.FSharp.Core.OptionalArgumentAttribute()] global::Microsoft.FSharp.Core.FSharpOption<double> height, [global::Microsoft.FSharp.Core.OptionalArgumentAttribute()] global::Microsoft.FSharp.Core.FSharpOption<bool> isVisible, [global::Microsoft.FSharp.Core.OptionalArgumentAttribute()] global::Microsoft.FSharp.Core.FSharpOption<global::Microsoft.FSharp.Collections.FSharpList<ViewElement>> effects, [global::Microsoft.FSharp.Core.OptionalArgumentAttribute()] global::Microsoft.FSharp.Core.FSharpOption<global::Xamarin.Forms.LayoutOptions> verticalOptions, [global::Microsoft.FSharp.Core.OptionalArgumentAttribute()] global::Microsoft.FSharp.Core.FSharpOption<global::Xamarin.Forms.LayoutOptions> horizontalOptions)
        {
            // Starts at 1 for the required source, and each supplied option adds 1. With width and
            // height given and the rest omitted the count is 3, matching the three Add calls that
            // run below.
            int attribCount = 1;
            if (((object)horizontalOptions) != null)
            {
                attribCount++;
            }
            if (((object)verticalOptions) != null)
            {
                attribCount++;
            }
            if (((object)height) != null)
            {
                attribCount++;
            }
            if (((object)isVisible) != null)
            {
                attribCount++;
            }
            if (((object)width) != null)
            {
                attribCount++;
            }
            if (((object)effects) != null)
            {
                attribCount++;
            }
            // Each Add below is guarded by the same null test that raised the count, so the number
            // added equals the capacity.
            AttributesBuilder attribs = new AttributesBuilder(attribCount);
            if (((object)effects) != null)
            {
                // The effects attribute is typed ViewElement[], so the F# list is converted to an
                // array; an empty list still adds the attribute, with a zero-length array.
                attribs.Add<ViewElement[]>(global::Fabulous.XamarinForms.ViewAttributes.EffectsAttribKey, global::Microsoft.FSharp.Collections.ArrayModule.OfList<ViewElement>(effects.Value));
            }
            if (((object)height) != null)
            {
                attribs.Add<global::System.Double>(global::Fabulous.XamarinForms.ViewAttributes.HeightRequestAttribKey, height.Value);
            }
            if (((object)isVisible) != null)
            {
                attribs.Add<global::System.Boolean>(global::Fabulous.XamarinForms.ViewAttributes.IsVisibleAttribKey, isVisible.Value);
            }
            if (((object)width) != null)
            {
                attribs.Add<global::System.Double>(global::Fabulous.XamarinForms.ViewAttributes.WidthRequestAttribKey, width.Value);
            }
            if (((object)horizontalOptions) != null)
            {
                attribs.Add<global::Xamarin.Forms.LayoutOptions>(global::Fabulous.XamarinForms.ViewAttributes.HorizontalOptionsAttribKey, horizontalOptions.Value);
            }
            if (((object)verticalOptions) != null)
            {
                attribs.Add<global::Xamarin.Forms.LayoutOptions>(global::Fabulous.XamarinForms.ViewAttributes.VerticalOptionsAttribKey, verticalOptions.Value);
            }
            // Added unconditionally, even when source is null, which is why the count started at
            // 1.
            attribs.Add<global::System.String>(global::Fabulous.Messenger.GifVideo.GifVideoExtensions.GifVideoSource, source);
            // Unlike the video player, this updater also applies the common view attributes before
            // the source.
            global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.FSharpValueOption<ViewElement>, global::Microsoft.FSharp.Core.FSharpFunc<ViewElement, global::Microsoft.FSharp.Core.FSharpFunc<global::Messenger.Xamarin.GifVideo.GifVideoView, global::Microsoft.FSharp.Core.Unit>>> update = new GifVideoExtensions.GifVideoSourceUpdater();
            global::Microsoft.FSharp.Core.FSharpTypeFunc updateAttached = new GifVideoExtensions.GifVideoTypeFunc();
            // The factory takes no arguments, so everything about the view except construction
            // comes from attributes.
            return ViewElement.Create<global::Messenger.Xamarin.GifVideo.GifVideoView>(((global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Messenger.Xamarin.GifVideo.GifVideoView>)(new GifVideoExtensions.GifVideoFactory())), update, ((global::Microsoft.FSharp.Core.FSharpFunc<global::System.Int32, global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.FSharpValueOption<ViewElement>, global::Microsoft.FSharp.Core.FSharpFunc<ViewElement, global::Microsoft.FSharp.Core.FSharpFunc<global::System.Object, global::Microsoft.FSharp.Core.Unit>>>>)((object)(updateAttached.Specialize<global::System.Object>()))), attribs);
        }
        /// <summary>
        /// Two-argument closure that assigns the string unchanged to the view's Source.
        /// </summary>
        [global::System.Serializable()]
        internal sealed class GifVideoSourceSetter : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Messenger.Xamarin.GifVideo.GifVideoView, global::System.String, global::Microsoft.FSharp.Core.Unit>
        {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal GifVideoSourceSetter()
            {
            }
            public override global::Microsoft.FSharp.Core.Unit Invoke(global::Messenger.Xamarin.GifVideo.GifVideoView t, global::System.String s)
            {
                t.Source = s;
                // Returns unit, which F# represents as null.
                return null;
            }
        }
        /// <summary>
        /// Applies the common view attributes, then diffs the GIF source the same way
        /// VideoSourceUpdater does.
        /// </summary>
        [global::System.Serializable()]
        internal sealed class GifVideoSourceUpdater : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Microsoft.FSharp.Core.FSharpValueOption<ViewElement>, ViewElement, global::Messenger.Xamarin.GifVideo.GifVideoView, global::Microsoft.FSharp.Core.Unit>
        {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal GifVideoSourceUpdater()
            {
            }
            public override global::Microsoft.FSharp.Core.Unit Invoke(global::Microsoft.FSharp.Core.FSharpValueOption<ViewElement> prev, ViewElement source, global::Messenger.Xamarin.GifVideo.GifVideoView target)
            {
                // Runs first and on every update, so width, height, visibility, effects and layout
                // options are diffed even when the source check below returns early.
                global::Fabulous.XamarinForms.ViewBuilders.UpdateView(prev, source, ((global::Xamarin.Forms.View)(target)));
                global::Microsoft.FSharp.Core.FSharpFunc<global::Messenger.Xamarin.GifVideo.GifVideoView, global::Microsoft.FSharp.Core.FSharpFunc<global::System.String, global::Microsoft.FSharp.Core.Unit>> setter = new GifVideoExtensions.GifVideoSourceSetter();
                // An omitted option, so DefaultArg below always yields null, and a removed source
                // sets Source to null.
                global::Microsoft.FSharp.Core.FSharpOption<string> defaultSource = null;
                global::Microsoft.FSharp.Core.FSharpValueOption<global::System.String> previousSource;
                // ValueNone for prev means there is no previous element and so no earlier source.
                if (prev.Tag == (global::Microsoft.FSharp.Core.FSharpValueOption<ViewElement>.Tags.ValueSome))
                {
                    previousSource = prev.Item.TryGetAttributeKeyed<global::System.String>(global::Fabulous.Messenger.GifVideo.GifVideoExtensions.GifVideoSource);
                }
                else
                {
                    previousSource = global::Microsoft.FSharp.Core.FSharpValueOption<global::System.String>.ValueNone;
                }
                global::Microsoft.FSharp.Core.FSharpValueOption<global::System.String> currentSource = source.TryGetAttributeKeyed<global::System.String>(global::Fabulous.Messenger.GifVideo.GifVideoExtensions.GifVideoSource);
                // Ordinal, case-sensitive comparison: an unchanged source such as "x.gif" then
                // "x.gif" skips the setter.
                if ((((previousSource.Tag == (global::Microsoft.FSharp.Core.FSharpValueOption<global::System.String>.Tags.ValueSome)) && (currentSource.Tag == (global::Microsoft.FSharp.Core.FSharpValueOption<global::System.String>.Tags.ValueSome))) && global::System.String.Equals(previousSource.Item, currentSource.Item)))
                {
                    return null;
                }
                if ((currentSource.Tag == (global::Microsoft.FSharp.Core.FSharpValueOption<global::System.String>.Tags.ValueNone)))
                {
                    // No source before or now, so Source is not touched.
                    if ((previousSource.Tag == (global::Microsoft.FSharp.Core.FSharpValueOption<global::System.String>.Tags.ValueNone)))
                    {
                        return null;
                    }
                    else
                    {
                        // A source that existed before and is now absent is cleared: previous
                        // "x.gif", current absent gives Source = null.
                        return ((global::Microsoft.FSharp.Core.FSharpFunc<global::Messenger.Xamarin.GifVideo.GifVideoView, global::System.String> .InvokeFast<global::Microsoft.FSharp.Core.Unit>(setter, target, (global::Microsoft.FSharp.Core.Operators.DefaultArg<global::System.String>(defaultSource, (global::System.String)(null))))));
                    }
                }
                else
                {
                    // A source that is new or different is written directly, e.g. "x.gif" to
                    // "y.gif" sets "y.gif".
                    return ((global::Microsoft.FSharp.Core.FSharpFunc<global::Messenger.Xamarin.GifVideo.GifVideoView, global::System.String> .InvokeFast<global::Microsoft.FSharp.Core.Unit>(setter, target, currentSource.Item)));
                }
            }
        }
        /// <summary>
        /// Generic function value whose Specialize&lt;T&gt; returns a new attached-property updater
        /// for target type T.
        /// </summary>
        [global::System.Serializable()]
        internal sealed class GifVideoTypeFunc : global::Microsoft.FSharp.Core.FSharpTypeFunc
        {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal GifVideoTypeFunc()
            {
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Object Specialize<T>()
            {
                // Each specialisation is a fresh closure that keeps a reference to this type
                // function.
                return new global::Fabulous.Messenger.GifVideo.GifVideoExtensions.GifVideoAttachedUpdater<T>(this);
            }
        }
        /// <summary>
        /// Attached-property updater for a target of type T, with no behaviour specific to the GIF
        /// view.
        /// </summary>
        [global::System.Serializable()]
        internal sealed class GifVideoAttachedUpdater<T> : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::System.Int32, global::Microsoft.FSharp.Core.FSharpValueOption<ViewElement>, ViewElement, T, global::Microsoft.FSharp.Core.Unit>
        {
            /// <summary>
            /// Reference to the type function that produced this closure, hidden from the debugger
            /// view.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Fabulous.Messenger.GifVideo.GifVideoExtensions.GifVideoTypeFunc typeFunc;
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal GifVideoAttachedUpdater(global::Fabulous.Messenger.GifVideo.GifVideoExtensions.GifVideoTypeFunc typeFunc)
            {
                this.typeFunc = typeFunc;
            }
            public override global::Microsoft.FSharp.Core.Unit Invoke(global::System.Int32 key, global::Microsoft.FSharp.Core.FSharpValueOption<ViewElement> prev, ViewElement curr, T target)
            {
                // The key, the previous and current elements and the target as an object are
                // passed to Fabulous's shared attached-property update.
                global::Fabulous.XamarinForms.ViewBuilders.UpdateViewAttachedProperties(key, prev, curr, ((object)(target)));
                return null;
            }
        }
        /// <summary>
        /// Factory closure that builds a GifVideoView with default settings.
        /// </summary>
        [global::System.Serializable()]
        internal sealed class GifVideoFactory : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Messenger.Xamarin.GifVideo.GifVideoView>
        {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal GifVideoFactory()
            {
            }
            public override global::Messenger.Xamarin.GifVideo.GifVideoView Invoke(global::Microsoft.FSharp.Core.Unit unitVar)
            {
                // No settings are applied here; size, visibility, layout and source all arrive
                // through the updater.
                return new global::Messenger.Xamarin.GifVideo.GifVideoView();
            }
        }
    }
}


namespace App.Layout
{
    /// <summary>
    /// Holds the string key under which the GIF view stores its source; the static constructor
    /// creates it once, before first use.
    /// </summary>
    internal static class GifVideoAttributeKeys
    {
        /// <summary>
        /// Readonly, so GifVideoSource always returns this same instance.
        /// </summary>
        internal static readonly global::Fabulous.AttributeKey<string> GifVideoSourceKey;
        static GifVideoAttributeKeys()
        {
            GifVideoSourceKey = new global::Fabulous.AttributeKey<string>("GifVideoSource_View");
        }
    }
}
