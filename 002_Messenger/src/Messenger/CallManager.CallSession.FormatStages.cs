/*
 * Builds a curried call, one argument per stage, for a function that ends in a string after taking
 * a list of SessionPeerConnection, three bools, an optional audio track, an optional capturer with
 * CameraPosition, a bool, an optional source/track/sink triple, an optional sink, a list of video
 * tracks and a SignalingState reference cell. ConfiguredSession takes the connection list and
 * hands off to PartialApplication3, then PartialApplication2, then PartialApplication1, each
 * taking one bool, and PartialApplication1 passes on to AudioTrackBinder. Every stage applies its
 * argument to the function it holds at once and wraps what comes back, so no stage buffers
 * arguments. The arguments must be given in this fixed order.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;

using Microsoft.FSharp.Core;

using static Messenger.Platform.Calls.WebRtc;

namespace Messenger
{
    public static partial class CallManager
    {
        public static partial class CallSession
        {
            internal sealed partial class PartialApplication1 : FSharpFunc<bool, FSharpFunc<FSharpOption<IAudioTrack>, FSharpFunc<FSharpOption<Tuple<IVideoCapturer, CameraPosition>>, FSharpFunc<bool, FSharpFunc<FSharpOption<Tuple<IVideoSource, IVideoTrack, IVideoSink>>, FSharpFunc<FSharpOption<IVideoSink>, FSharpFunc<List<IVideoTrack>, FSharpFunc<FSharpRef<SignalingState>, string>>>>>>>>
            {
                /// <summary>
                /// Last bool stage: it applies the flag through Inner, a member declared in another
                /// part of this partial class, so that member must be set before Invoke runs.
                /// </summary>
                public override FSharpFunc<FSharpOption<IAudioTrack>, FSharpFunc<FSharpOption<Tuple<IVideoCapturer, CameraPosition>>, FSharpFunc<bool, FSharpFunc<FSharpOption<Tuple<IVideoSource, IVideoTrack, IVideoSink>>, FSharpFunc<FSharpOption<IVideoSink>, FSharpFunc<List<IVideoTrack>, FSharpFunc<FSharpRef<SignalingState>, string>>>>>>> Invoke(bool flag)
                {
                    FSharpFunc<FSharpOption<IAudioTrack>, FSharpFunc<FSharpOption<Tuple<IVideoCapturer, CameraPosition>>, FSharpFunc<bool, FSharpFunc<FSharpOption<Tuple<IVideoSource, IVideoTrack, IVideoSink>>, FSharpFunc<FSharpOption<IVideoSink>, FSharpFunc<List<IVideoTrack>, FSharpFunc<FSharpRef<SignalingState>, string>>>>>>> next = this.Inner.Invoke(flag);
                    // The result's next argument is the optional audio track, so AudioTrackBinder
                    // takes over the remaining arguments from here.
                    return new AudioTrackBinder(next);
                }
            }
            
            /// <summary>
            /// Second bool stage, sitting between PartialApplication3 and PartialApplication1 in
            /// the chain.
            /// </summary>
            [Serializable]
            internal sealed class PartialApplication2 : FSharpFunc<bool, FSharpFunc<bool, FSharpFunc<FSharpOption<IAudioTrack>, FSharpFunc<FSharpOption<Tuple<IVideoCapturer, CameraPosition>>, FSharpFunc<bool, FSharpFunc<FSharpOption<Tuple<IVideoSource, IVideoTrack, IVideoSink>>, FSharpFunc<FSharpOption<IVideoSink>, FSharpFunc<List<IVideoTrack>, FSharpFunc<FSharpRef<SignalingState>, string>>>>>>>>>
            {
                /// <summary>
                /// The wrapped function is stored as given and is not checked for null.
                /// </summary>
                [DebuggerNonUserCode]
                internal PartialApplication2(FSharpFunc<bool, FSharpFunc<bool, FSharpFunc<FSharpOption<IAudioTrack>, FSharpFunc<FSharpOption<Tuple<IVideoCapturer, CameraPosition>>, FSharpFunc<bool, FSharpFunc<FSharpOption<Tuple<IVideoSource, IVideoTrack, IVideoSink>>, FSharpFunc<FSharpOption<IVideoSink>, FSharpFunc<List<IVideoTrack>, FSharpFunc<FSharpRef<SignalingState>, string>>>>>>>>> wrappedFunction)
                {
                    // If this is null, Invoke throws a NullReferenceException on first use rather
                    // than here.
                    this.WrappedFunction = wrappedFunction;
                }
                
                /// <summary>
                /// The Never setting hides this field from debugger views, but it stays a public
                /// field, so code in this assembly can swap the function after construction.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                public FSharpFunc<bool, FSharpFunc<bool, FSharpFunc<FSharpOption<IAudioTrack>, FSharpFunc<FSharpOption<Tuple<IVideoCapturer, CameraPosition>>, FSharpFunc<bool, FSharpFunc<FSharpOption<Tuple<IVideoSource, IVideoTrack, IVideoSink>>, FSharpFunc<FSharpOption<IVideoSink>, FSharpFunc<List<IVideoTrack>, FSharpFunc<FSharpRef<SignalingState>, string>>>>>>>>> WrappedFunction;
                
                public override FSharpFunc<bool, FSharpFunc<FSharpOption<IAudioTrack>, FSharpFunc<FSharpOption<Tuple<IVideoCapturer, CameraPosition>>, FSharpFunc<bool, FSharpFunc<FSharpOption<Tuple<IVideoSource, IVideoTrack, IVideoSink>>, FSharpFunc<FSharpOption<IVideoSink>, FSharpFunc<List<IVideoTrack>, FSharpFunc<FSharpRef<SignalingState>, string>>>>>>>> Invoke(bool flag)
                {
                    // Applying the flag now means any work the wrapped function does for this
                    // argument happens at this step, not when the final string is produced.
                    FSharpFunc<bool, FSharpFunc<FSharpOption<IAudioTrack>, FSharpFunc<FSharpOption<Tuple<IVideoCapturer, CameraPosition>>, FSharpFunc<bool, FSharpFunc<FSharpOption<Tuple<IVideoSource, IVideoTrack, IVideoSink>>, FSharpFunc<FSharpOption<IVideoSink>, FSharpFunc<List<IVideoTrack>, FSharpFunc<FSharpRef<SignalingState>, string>>>>>>>> next = this.WrappedFunction.Invoke(flag);
                    // The returned stage's type lists one fewer bool than this stage's type.
                    return new PartialApplication1(next);
                }
            }

            /// <summary>
            /// First bool stage, produced only by ConfiguredSession in this code.
            /// </summary>
            [Serializable]
            internal sealed class PartialApplication3 : FSharpFunc<bool, FSharpFunc<bool, FSharpFunc<bool, FSharpFunc<FSharpOption<IAudioTrack>, FSharpFunc<FSharpOption<Tuple<IVideoCapturer, CameraPosition>>, FSharpFunc<bool, FSharpFunc<FSharpOption<Tuple<IVideoSource, IVideoTrack, IVideoSink>>, FSharpFunc<FSharpOption<IVideoSink>, FSharpFunc<List<IVideoTrack>, FSharpFunc<FSharpRef<SignalingState>, string>>>>>>>>>>
            {
                /// <summary>
                /// This constructor is internal, so stages are built inside this assembly, here by
                /// ConfiguredSession.Invoke.
                /// </summary>
                [DebuggerNonUserCode]
                internal PartialApplication3(FSharpFunc<bool, FSharpFunc<bool, FSharpFunc<bool, FSharpFunc<FSharpOption<IAudioTrack>, FSharpFunc<FSharpOption<Tuple<IVideoCapturer, CameraPosition>>, FSharpFunc<bool, FSharpFunc<FSharpOption<Tuple<IVideoSource, IVideoTrack, IVideoSink>>, FSharpFunc<FSharpOption<IVideoSink>, FSharpFunc<List<IVideoTrack>, FSharpFunc<FSharpRef<SignalingState>, string>>>>>>>>>> wrappedFunction)
                {
                    this.WrappedFunction = wrappedFunction;
                }

                /// <summary>
                /// This holds the function with all remaining arguments still to apply, and each
                /// Invoke call reuses it without changing it.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                public FSharpFunc<bool, FSharpFunc<bool, FSharpFunc<bool, FSharpFunc<FSharpOption<IAudioTrack>, FSharpFunc<FSharpOption<Tuple<IVideoCapturer, CameraPosition>>, FSharpFunc<bool, FSharpFunc<FSharpOption<Tuple<IVideoSource, IVideoTrack, IVideoSink>>, FSharpFunc<FSharpOption<IVideoSink>, FSharpFunc<List<IVideoTrack>, FSharpFunc<FSharpRef<SignalingState>, string>>>>>>>>>> WrappedFunction;

                public override FSharpFunc<bool, FSharpFunc<bool, FSharpFunc<FSharpOption<IAudioTrack>, FSharpFunc<FSharpOption<Tuple<IVideoCapturer, CameraPosition>>, FSharpFunc<bool, FSharpFunc<FSharpOption<Tuple<IVideoSource, IVideoTrack, IVideoSink>>, FSharpFunc<FSharpOption<IVideoSink>, FSharpFunc<List<IVideoTrack>, FSharpFunc<FSharpRef<SignalingState>, string>>>>>>>>> Invoke(bool flag)
                {
                    // Calling Invoke twice on one instance applies the wrapped function twice and
                    // yields two independent next stages.
                    FSharpFunc<bool, FSharpFunc<bool, FSharpFunc<FSharpOption<IAudioTrack>, FSharpFunc<FSharpOption<Tuple<IVideoCapturer, CameraPosition>>, FSharpFunc<bool, FSharpFunc<FSharpOption<Tuple<IVideoSource, IVideoTrack, IVideoSink>>, FSharpFunc<FSharpOption<IVideoSink>, FSharpFunc<List<IVideoTrack>, FSharpFunc<FSharpRef<SignalingState>, string>>>>>>>>> next = this.WrappedFunction.Invoke(flag);
                    // For example, ConfiguredSession.Invoke(list) gives this stage; Invoke(true)
                    // here gives PartialApplication2, its Invoke(false) gives PartialApplication1,
                    // and its Invoke(true) gives an AudioTrackBinder.
                    return new PartialApplication2(next);
                }
            }
            
            /// <summary>
            /// Entry stage of the chain: its only input is the list of peer connections for the
            /// session.
            /// </summary>
            [Serializable]
            internal sealed class ConfiguredSession : FSharpFunc<List<SessionPeerConnection>, FSharpFunc<bool, FSharpFunc<bool, FSharpFunc<bool, FSharpFunc<FSharpOption<IAudioTrack>, FSharpFunc<FSharpOption<Tuple<IVideoCapturer, CameraPosition>>, FSharpFunc<bool, FSharpFunc<FSharpOption<Tuple<IVideoSource, IVideoTrack, IVideoSink>>, FSharpFunc<FSharpOption<IVideoSink>, FSharpFunc<List<IVideoTrack>, FSharpFunc<FSharpRef<SignalingState>, string>>>>>>>>>>>
            {
                /// <summary>
                /// The caller supplies the complete curried function, and this stage only forwards
                /// arguments to it.
                /// </summary>
                [DebuggerNonUserCode]
                internal ConfiguredSession(FSharpFunc<List<SessionPeerConnection>, FSharpFunc<bool, FSharpFunc<bool, FSharpFunc<bool, FSharpFunc<FSharpOption<IAudioTrack>, FSharpFunc<FSharpOption<Tuple<IVideoCapturer, CameraPosition>>, FSharpFunc<bool, FSharpFunc<FSharpOption<Tuple<IVideoSource, IVideoTrack, IVideoSink>>, FSharpFunc<FSharpOption<IVideoSink>, FSharpFunc<List<IVideoTrack>, FSharpFunc<FSharpRef<SignalingState>, string>>>>>>>>>>> wrappedFunction)
                {
                    this.WrappedFunction = wrappedFunction;
                }
                /// <summary>
                /// The field type shows all eleven remaining arguments in their required order,
                /// ending in the string result.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                public FSharpFunc<List<SessionPeerConnection>, FSharpFunc<bool, FSharpFunc<bool, FSharpFunc<bool, FSharpFunc<FSharpOption<IAudioTrack>, FSharpFunc<FSharpOption<Tuple<IVideoCapturer, CameraPosition>>, FSharpFunc<bool, FSharpFunc<FSharpOption<Tuple<IVideoSource, IVideoTrack, IVideoSink>>, FSharpFunc<FSharpOption<IVideoSink>, FSharpFunc<List<IVideoTrack>, FSharpFunc<FSharpRef<SignalingState>, string>>>>>>>>>>> WrappedFunction;

                public override FSharpFunc<bool, FSharpFunc<bool, FSharpFunc<bool, FSharpFunc<FSharpOption<IAudioTrack>, FSharpFunc<FSharpOption<Tuple<IVideoCapturer, CameraPosition>>, FSharpFunc<bool, FSharpFunc<FSharpOption<Tuple<IVideoSource, IVideoTrack, IVideoSink>>, FSharpFunc<FSharpOption<IVideoSink>, FSharpFunc<List<IVideoTrack>, FSharpFunc<FSharpRef<SignalingState>, string>>>>>>>>>> Invoke(List<SessionPeerConnection> connections)
                {
                    // The list is passed on as given, so items added to it later are seen by any
                    // stage that reads the list afterwards.
                    FSharpFunc<bool, FSharpFunc<bool, FSharpFunc<bool, FSharpFunc<FSharpOption<IAudioTrack>, FSharpFunc<FSharpOption<Tuple<IVideoCapturer, CameraPosition>>, FSharpFunc<bool, FSharpFunc<FSharpOption<Tuple<IVideoSource, IVideoTrack, IVideoSink>>, FSharpFunc<FSharpOption<IVideoSink>, FSharpFunc<List<IVideoTrack>, FSharpFunc<FSharpRef<SignalingState>, string>>>>>>>>>> next = this.WrappedFunction.Invoke(connections);
                    // Wrapping the result keeps the one-argument-per-Invoke pattern for the three
                    // bool arguments that follow.
                    return new PartialApplication3(next);
                }
            }
        }
    }
}
