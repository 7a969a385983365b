/*
 * Provides Android-side helpers for a messenger app, built from F# async values and function
 * objects: a pipeline that turns a video file into JPEG thumbnail bytes, a check for emoji-only
 * text, keyboard and soft-input control, static setup of log settings, conversion of a
 * Xamarin.Forms element into a native view group, accessors for shared activity state, intent and
 * notification constants, and Crashlytics formatting and logging helpers. The thumbnail types form
 * a chain in which each closure builds the next one. Control runs from awaiting the thumbnail
 * task, through scopes that dispose the bitmap and a memory stream, into JPEG compression, and
 * ends by returning the bytes. Keyboard actions run only when a current activity exists, and
 * several accessors forward to state held in ActivityBootstrap.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Android.Content;
using Android.Graphics;
using Android.Media;
using Android.Provider;
using Android.Text;
using Android.Views;
using AndroidX.AppCompat.App;
using AndroidX.Emoji.Text;
using Firebase.Crashlytics;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using WindowSoftInputModeAdjust = Xamarin.Forms.PlatformConfiguration.AndroidSpecific.WindowSoftInputModeAdjust;

namespace Messenger.Android {
  /// <summary>
  /// Holds the closures of the video-thumbnail pipeline. Start at VideoThumbnailAsync: invoking it
  /// with unit yields an async that, when run, produces Some of the JPEG bytes. Each class below
  /// captures what the next step needs and returns it from Invoke.
  /// </summary>
  internal static class ThumbnailCompression
  {
    /// <summary>
    /// Final step of the pipeline. It finishes an async activation by handing the captured option
    /// straight to the success continuation, so no further work is scheduled.
    /// </summary>
    [global::System.Serializable]
    internal sealed class SuccessContinuation : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.FSharpOption<byte[]>>, global::Microsoft.FSharp.Control.AsyncReturn>
    {
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public Microsoft.FSharp.Core.FSharpOption<byte[]> value;
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal SuccessContinuation(Microsoft.FSharp.Core.FSharpOption<byte[]> value)
      {
        this.value = value;
      }
      /// <summary>
      /// Calling OnSuccess on the activation is what lets a caller awaiting the pipeline receive
      /// its result.
      /// </summary>
      public override global::Microsoft.FSharp.Control.AsyncReturn Invoke(global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.FSharpOption<byte[]>> ctxt)
      {
        return ctxt.OnSuccess(value);
      }
    }

    /// <summary>
    /// Runs after the JPEG compression task has finished. It copies the compressed bytes out of the
    /// stream and wraps them as the async result.
    /// </summary>
    [global::System.Serializable]
    internal sealed class MemoryStreamToBytes : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.FSharpOption<byte[]>>>
    {
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public global::System.IO.MemoryStream stream;
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal MemoryStreamToBytes(global::System.IO.MemoryStream stream)
      {
        this.stream = stream;
      }
      public override global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.FSharpOption<byte[]>> Invoke(global::Microsoft.FSharp.Core.Unit unit)
      {
        // ToArray must run here, inside the Using scope for the stream, because the stream is
        // disposed only once this inner async has completed.
        byte[] bytes = stream.ToArray();
        // Within the code shown, Some is the only result the pipeline produces; a failure in an
        // earlier step propagates as an async exception and does not become None.
        global::Microsoft.FSharp.Core.FSharpOption<byte[]> value = global::Microsoft.FSharp.Core.FSharpOption<byte[]>.Some(bytes);
        return AsyncPrimitives.MakeAsync<global::Microsoft.FSharp.Core.FSharpOption<byte[]>>((FSharpFunc<AsyncActivation<FSharpOption<byte[]>>, AsyncReturn>)new SuccessContinuation(value));
      }
    }

    /// <summary>
    /// Sequences two steps: it first runs the unit-returning compression computation, then passes
    /// its unit result to the continuation that reads the stream.
    /// </summary>
    [global::System.Serializable]
    internal sealed class BindAsyncStep : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.FSharpOption<byte[]>>, global::Microsoft.FSharp.Control.AsyncReturn>
    {
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.FSharpOption<byte[]>>> continuation;

      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit> computation;
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal BindAsyncStep(global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.FSharpOption<byte[]>>> continuation, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit> computation)
      {
        this.continuation = continuation;
        this.computation = computation;
      }
      public override global::Microsoft.FSharp.Control.AsyncReturn Invoke(global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.FSharpOption<byte[]>> ctxt)
      {
        // Bind runs the computation and, only after it succeeds, invokes the continuation with the
        // same activation, so the bytes are read after compression completes.
        return AsyncPrimitives.Bind<FSharpOption<byte[]>, Unit>(ctxt, computation, continuation);
      }
    }

    /// <summary>
    /// Captures the bitmap and, given the stream opened by the Using scope, produces the async that
    /// compresses into that stream and then reads it back.
    /// </summary>
    [global::System.Serializable]
    internal sealed class CompressBitmapJpeg : global::Microsoft.FSharp.Core.FSharpFunc<global::System.IO.MemoryStream, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.FSharpOption<byte[]>>>
    {
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public global::Android.Graphics.Bitmap bitmap;
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal CompressBitmapJpeg(global::Android.Graphics.Bitmap bitmap)
      {
        this.bitmap = bitmap;
      }
      public override global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.FSharpOption<byte[]>> Invoke(global::System.IO.MemoryStream stream)
      {
        // Starts JPEG encoding at quality 70 on the 0 to 100 scale and writes the output into the
        // memory stream. A lower number gives smaller, lossier thumbnails.
        global::System.Threading.Tasks.Task compressTask = bitmap.CompressAsync(Bitmap.CompressFormat.Jpeg, 70, (global::System.IO.Stream)stream);
        global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.FSharpOption<byte[]>>> binder = (global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.FSharpOption<byte[]>>>)new MemoryStreamToBytes(stream);
        // AwaitTask turns the .NET task into an F# async, so completion or failure of the
        // compression flows through the Bind step.
        global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit> computation = FSharpAsync.AwaitTask(compressTask);
        return AsyncPrimitives.MakeAsync<global::Microsoft.FSharp.Core.FSharpOption<byte[]>>((FSharpFunc<AsyncActivation<FSharpOption<byte[]>>, AsyncReturn>)new BindAsyncStep(binder, computation));
      }
    }

    [global::System.Serializable]
    internal sealed class CompressBitmapWithStream : global::Microsoft.FSharp.Core.FSharpFunc<global::Android.Graphics.Bitmap, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.FSharpOption<byte[]>>>
    {
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal CompressBitmapWithStream()
      {
      }
      public override global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.FSharpOption<byte[]>> Invoke(global::Android.Graphics.Bitmap bitmap)
      {
        // Opens a fresh MemoryStream in a Using scope, which disposes the stream once the
        // compress-and-read async finishes or fails.
        return ExtraTopLevelOperators.DefaultAsyncBuilder.Using<MemoryStream, FSharpOption<byte[]>>(new MemoryStream(), (FSharpFunc<MemoryStream, FSharpAsync<FSharpOption<byte[]>>>)new CompressBitmapJpeg(bitmap));
      }
    }

    /// <summary>
    /// Despite its name, it does not dispose the bitmap directly. It puts the bitmap into a Using
    /// scope and continues with the stream-opening step, so the bitmap is disposed after the bytes
    /// have been produced.
    /// </summary>
    [global::System.Serializable]
    internal sealed class DisposeBitmapAsync : global::Microsoft.FSharp.Core.FSharpFunc<global::Android.Graphics.Bitmap, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.FSharpOption<byte[]>>>
    {
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal DisposeBitmapAsync()
      {
      }
      public override global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.FSharpOption<byte[]>> Invoke(global::Android.Graphics.Bitmap bitmap)
      {
        // The bitmap scope encloses the stream scope, so the stream is disposed first and the
        // bitmap last.
        return ExtraTopLevelOperators.DefaultAsyncBuilder.Using<Bitmap, FSharpOption<byte[]>>(bitmap, (FSharpFunc<Bitmap, FSharpAsync<FSharpOption<byte[]>>>)new CompressBitmapWithStream());
      }
    }

    /// <summary>
    /// Awaits the bitmap computation and passes its result to the binder, which is the
    /// bitmap-scoping step.
    /// </summary>
    [global::System.Serializable]
    internal sealed class BindBitmapAsync : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.FSharpOption<byte[]>>, global::Microsoft.FSharp.Control.AsyncReturn>
    {
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public global::Microsoft.FSharp.Control.FSharpAsync<global::Android.Graphics.Bitmap> computation;

      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public global::Microsoft.FSharp.Core.FSharpFunc<global::Android.Graphics.Bitmap, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.FSharpOption<byte[]>>> binder;
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal BindBitmapAsync(global::Microsoft.FSharp.Control.FSharpAsync<global::Android.Graphics.Bitmap> computation, global::Microsoft.FSharp.Core.FSharpFunc<global::Android.Graphics.Bitmap, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.FSharpOption<byte[]>>> binder)
      {
        this.computation = computation;
        this.binder = binder;
      }
      public override global::Microsoft.FSharp.Control.AsyncReturn Invoke(global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.FSharpOption<byte[]>> ctxt)
      {
        return AsyncPrimitives.Bind<FSharpOption<byte[]>, Bitmap>(ctxt, computation, binder);
      }
    }

    /// <summary>
    /// Entry point of the pipeline for a single video path. Invoking it with unit only builds the
    /// async; no thumbnail work starts until that async is run.
    /// </summary>
    [global::System.Serializable]
    internal sealed class VideoThumbnailAsync : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.FSharpOption<byte[]>>>
    {
      public string videoFilePath;
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal VideoThumbnailAsync(string videoFilePath)
      {
        this.videoFilePath = videoFilePath;
      }
      public override global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.FSharpOption<byte[]>> Invoke(global::Microsoft.FSharp.Core.Unit unitVar)
      {
        // Requests a thumbnail of the MiniKind size from ThumbnailUtils and adapts the returned
        // task into an F# async.
        global::Microsoft.FSharp.Control.FSharpAsync<global::Android.Graphics.Bitmap> computation = FSharpAsync.AwaitTask<global::Android.Graphics.Bitmap>(ThumbnailUtils.CreateVideoThumbnailAsync(videoFilePath, ThumbnailKind.MiniKind));
        global::Microsoft.FSharp.Core.FSharpFunc<global::Android.Graphics.Bitmap, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.FSharpOption<byte[]>>> binder = (global::Microsoft.FSharp.Core.FSharpFunc<global::Android.Graphics.Bitmap, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.FSharpOption<byte[]>>>)new DisposeBitmapAsync();
        // The resulting async, when run, awaits the thumbnail and then hands the bitmap to the
        // scoping, compression and byte-reading steps in that order.
        return AsyncPrimitives.MakeAsync<global::Microsoft.FSharp.Core.FSharpOption<byte[]>>((FSharpFunc<AsyncActivation<FSharpOption<byte[]>>, AsyncReturn>)new BindBitmapAsync(computation, binder));
      }
    }
  }
}
namespace Messenger.Android.Platform
{
    /// <summary>
    /// Module that holds the Android implementation of the shared emoji checker.
    /// </summary>
    [global::Microsoft.FSharp.Core.RequireQualifiedAccess]
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Module)]
    public static class Emoji
    {
      /// <summary>
      /// Uses EmojiCompat to decide whether a string is made up only of emoji, reporting how many
      /// it found.
      /// </summary>
      [global::System.Serializable]
      [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.ObjectType)]
      public class PlatformEmojiChecker : global::Messenger.Platform.Emoji.IEmojiChecker
      {
        bool global::Messenger.Platform.Emoji.IEmojiChecker.ContainsEmojiOnly(string str, out int emojiCount)
        {
          // Starts from false, so any path that skips the span checks reports not-emoji-only with
          // emojiCount 0.
          bool containsOnlyEmojis = false;
          EmojiCompat emojiCompat = AndroidX.Emoji.Text.EmojiCompat.Get();
          Java.Lang.String javaString = new Java.Lang.String(str);
          // ProcessFormatted marks each emoji it recognises with an EmojiSpan. The result is
          // checked for ISpannable, because only a spannable result carries spans to inspect.
          Java.Lang.ICharSequence processed = emojiCompat.ProcessFormatted((Java.Lang.ICharSequence)javaString);
          // Count is taken in UTF-16 code units; each emoji's span length is subtracted from it
          // below.
          int count = javaString.Length();
          emojiCount = 0;
          ISpannable spannable = processed as ISpannable;
          if ((object)spannable != null)
          {
            EmojiSpan[] spans;
            {
              // Gathers the EmojiSpan objects lying within the range from 0 to one less than the
              // processed text's length.
              Java.Lang.Object[] array = ((ISpanned)spannable).GetSpans(0, ((Java.Lang.ICharSequence)spannable).Length() - 1, Java.Lang.Class.FromType(typeof (EmojiSpan)));
              if (array == null)
                throw new ArgumentNullException(nameof (array));
              EmojiSpan[] emojiSpanArray = new EmojiSpan[array.Length];
              for (int index = 0; index < emojiSpanArray.Length; ++index)
                emojiSpanArray[index] = (EmojiSpan) array[index];
              spans = emojiSpanArray;
            }
            // Only one to three emoji qualify. Four or more, or none, leave the result false and
            // emojiCount 0.
            if (spans.Length > 0 && spans.Length <= 3)
            {
              for (int index = 0; index < spans.Length; ++index)
              {
                EmojiSpan span = spans[index];
                int spanStart = ((ISpanned) spannable).GetSpanStart((Java.Lang.Object) span);
                int spanEnd = ((ISpanned) spannable).GetSpanEnd((Java.Lang.Object) span);
                int spanLength = spanEnd - spanStart;
                // Whatever remains after all subtractions is text not covered by an emoji span.
                // For example, "😀😀" has length 4 with two spans of 2 each, giving 0, so the method
                // returns true with emojiCount 2. "😀a" leaves 1 and returns false with emojiCount
                // 1.
                count -= spanLength;
              }
              emojiCount = spans.Length;
              containsOnlyEmojis = count == 0;
            }
          }
          return containsOnlyEmojis;
        }
      }
    }
}
namespace Messenger.Android.Platform
{
    [global::Microsoft.FSharp.Core.RequireQualifiedAccess]
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Module)]
    public static partial class Keyboard
    {
      /// <summary>
      /// Keyboard control for the shared code. Each operation acts on Static.CurrentActivity and
      /// does nothing when that option is None.
      /// </summary>
      [global::System.Serializable]
      [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.ObjectType)]
      public class PlatformKeyboard : global::Messenger.Platform.Keyboard.IPlatformKeyboard
      {
        void global::Messenger.Platform.Keyboard.IPlatformKeyboard.Hide()
        {
          // Option.iter calls the hide action only when a current activity exists.
          OptionModule.Iterate<AppCompatActivity>((FSharpFunc<AppCompatActivity, Unit>) new Keyboard.HideKeyboardAction(), Static.CurrentActivity);
        }

        void global::Messenger.Platform.Keyboard.IPlatformKeyboard.ShowForced()
        {
          OptionModule.Iterate<AppCompatActivity>((FSharpFunc<AppCompatActivity, Unit>) new Keyboard.ShowForcedKeyboardAction(), Static.CurrentActivity);
        }

        void global::Messenger.Platform.Keyboard.IPlatformKeyboard.SetSoftInputMode(WindowSoftInputModeAdjust mode)
        {
          SoftInput softInput;
          // Maps the Xamarin.Forms adjust setting to the Android SoftInput flag. Resize and
          // Unspecified map directly.
          switch (mode)
          {
            case WindowSoftInputModeAdjust.Resize:
              softInput = SoftInput.AdjustResize;
              break;

            case WindowSoftInputModeAdjust.Unspecified:
              softInput = SoftInput.AdjustUnspecified;
              break;

            default:
              // Pan, and any value not matched above, becomes AdjustPan.
              softInput = SoftInput.AdjustPan;
              break;
          }
          SoftInput internalMode = softInput;
          OptionModule.Iterate<AppCompatActivity>((FSharpFunc<AppCompatActivity, Unit>) new Keyboard.SetSoftInputModeAction(internalMode), Static.CurrentActivity);
        }
      }

      [global::System.Serializable]
      internal sealed partial class HideKeyboardAction : FSharpFunc<AppCompatActivity, Unit>
      {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal HideKeyboardAction()
        {
        }
      }

      [global::System.Serializable]
      internal sealed partial class ShowForcedKeyboardAction : FSharpFunc<AppCompatActivity, Unit>
      {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal ShowForcedKeyboardAction()
        {
        }
      }

      /// <summary>
      /// Carries the chosen SoftInput flag until Option.iter supplies the current activity.
      /// </summary>
      [global::System.Serializable]
      internal sealed class SetSoftInputModeAction : FSharpFunc<AppCompatActivity, Unit>
      {
        public SoftInput mode;
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal SetSoftInputModeAction(SoftInput mode)
        {
          this.mode = mode;
        }

        public override Unit Invoke(AppCompatActivity x)
        {
          // Changes the soft-input mode of the activity's window, which affects how that window
          // reacts when the keyboard opens.
          x.Window.SetSoftInputMode(mode);
          // Null is how the F# unit value is returned.
          return null;
        }
      }
    }
}
namespace Messenger.Android.Platform
{
  /// <summary>
  /// Runs the static setup of LogManager's fields, in the order the stage counter records.
  /// </summary>
  internal static class LogManagerInitializer
  {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static int InitState;
    static LogManagerInitializer()
    {
      Messenger.Android.Platform.LogManager.proc = null;
      // The initStage field tracks how far static init has got: 1 once proc is cleared, 2 once config is
      // read, 3 once captureLogs is set. The check below fails static init if stage 2 was not
      // reached before config is used.
      Volatile.Write(ref Messenger.Android.Platform.LogManager.initStage, 1);
      // Config.Current is read here once, and captureLogs is taken from this stored config rather
      // than read again.
      Messenger.Android.Platform.LogManager.config = Messenger.Shared.Config.Current;
      Volatile.Write(ref Messenger.Android.Platform.LogManager.initStage, 2);
      if (Volatile.Read(ref Messenger.Android.Platform.LogManager.initStage) < 2)
        LanguagePrimitives.IntrinsicFunctions.FailStaticInit();
      // CaptureLogs is copied out of the config so that later checks read a plain field.
      Messenger.Android.Platform.LogManager.captureLogs = Messenger.Android.Platform.LogManager.config.CaptureLogs;
      Volatile.Write(ref Messenger.Android.Platform.LogManager.initStage, 3);
    }

    /// <summary>
    /// Function object that stops the given Java process by calling Destroy.
    /// </summary>
    [Serializable]
    internal sealed class DestroyProcessAction : FSharpFunc<Java.Lang.Process, Unit>
    {
      [DebuggerNonUserCode]
      internal DestroyProcessAction()
      {
      }

      public override Unit Invoke(Java.Lang.Process x)
      {
        x.Destroy();
        return (Unit) null;
      }
    }
  }
}
namespace Messenger.Android
{
    [CompilationMapping(SourceConstructFlags.Module)]
    public static class UIUtils
    {
      /// <summary>
      /// Renders a Xamarin.Forms element as an Android ViewGroup that spans the parent's width and
      /// takes its measured height. The size arguments are in pixels, while Forms measures in
      /// density-independent units.
      /// </summary>
      [CompilationArgumentCounts(new int[] { 1, 1, 1, 1, 1 })]
      public static ViewGroup ConvertToNative (Context context, global::Xamarin.Forms.VisualElement view, double widthPx, double heightPx, double density)
      {
        global::Xamarin.Forms.Platform.Android.IVisualElementRenderer nativeView = global::Xamarin.Forms.Platform.Android.Platform.CreateRendererWithContext(view, context);
        ViewGroup viewGroup = (ViewGroup) nativeView.View;
        // The renderer's layout tracker is updated before measuring, so the native view reflects
        // the element's current state.
        nativeView.Tracker.UpdateLayout();
        // Converts pixel constraints to density-independent units. For example, widthPx 1080 and
        // heightPx 1920 at density 3 give 360 by 640. A density of zero makes both constraints
        // infinite.
        global::Xamarin.Forms.SizeRequest sizeRequest = view.Measure(widthPx / density, heightPx / density, global::Xamarin.Forms.MeasureFlags.IncludeMargins);
        // Android uses -1 to mean MATCH_PARENT, so the view fills the parent's width.
        int matchParent = -1;
        global::Xamarin.Forms.Size request = sizeRequest.Request;
        // Converts the requested height back to pixels, truncating toward zero. For example, 100.5
        // units at density 3 gives 301 pixels.
        int height = (int) (request.Height * density);
        ViewGroup.LayoutParams layoutParams = new ViewGroup.LayoutParams(matchParent, height);
        viewGroup.LayoutParameters = layoutParams;
        // Lays out the element at the origin using its requested size in Forms units, so its
        // children are arranged before the native view is returned.
        view.Layout(new global::Xamarin.Forms.Rectangle(0.0d, 0.0d, sizeRequest.Request.Width, sizeRequest.Request.Height));
        return viewGroup;
      }
    }
}
namespace Messenger.Android
{
    [RequireQualifiedAccess]
    [CompilationMapping(SourceConstructFlags.Module)]
    public static partial class StaticModule
    {
      /// <summary>
      /// Each property forwards to ActivityBootstrap, so readers and writers here share one copy of
      /// that state.
      /// </summary>
      [CompilationMapping(SourceConstructFlags.Value)]
      public static List<TaskCompletionSource<AppCompatActivity>> taskCompletionSources
      {
        get
        {
          return ActivityBootstrap.PendingActivityResults;
        }
      }

      [CompilationMapping(SourceConstructFlags.Value)]
      public static Task<AppCompatActivity> awaitCurrentActivity
      {
        get
        {
          return ActivityBootstrap.ActivityTask;
        }
      }

      [CompilationMapping(SourceConstructFlags.Value)]
      internal static TaskCompletionSource<AppCompatActivity> CurrentActivitySource
      {
        get
        {
          return ActivityBootstrap.ActivitySource;
        }
      }

      [CompilationMapping(SourceConstructFlags.Value)]
      public static FSharpOption<global::Xamarin.Forms.Application> CurrentApp
      {
        get
        {
          return ActivityBootstrap.CurrentApplication;
        }
        set
        {
          ActivityBootstrap.CurrentApplication = value;
        }
      }

      [CompilationMapping(SourceConstructFlags.Value)]
      public static Type MainActivityType
      {
        get
        {
          return ActivityBootstrap.MainActivityType;
        }
      }

      [CompilationMapping(SourceConstructFlags.Value)]
      public static Type SplashActivityType
      {
        get
        {
          return ActivityBootstrap.SplashActivityType;
        }
      }

      /// <summary>
      /// Reads and writes ActivityBootstrap.IsInitialized; the getter and setter both go to that
      /// flag.
      /// </summary>
      [CompilationMapping(SourceConstructFlags.Value)]
      public static bool IsAppInBackground
      {
        get
        {
          return ActivityBootstrap.IsInitialized;
        }
        set
        {
          ActivityBootstrap.IsInitialized = value;
        }
      }
    }
}
namespace Messenger.Android
{
    /// <summary>
    /// Keys for intent extras, and notification ids.
    /// </summary>
    [RequireQualifiedAccess]
    [CompilationMapping(SourceConstructFlags.Module)]
    public static class Constants
    {
      [Literal]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public const string CallUpdateBase64 = "CallUpdateBase64";

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [Literal]
      public const string IncomingCallCallerName = "IncomingCallCallerName";

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [Literal]
      public const string DismissNotification = "DismissNotification";

      /// <summary>
      /// The four ids, 201 to 204, are distinct, so the notifications and services they tag do not
      /// replace one another.
      /// </summary>
      [Literal]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public const int OutgoingCallNotificationId = 201;

      [Literal]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public const int IncomingCallNotificationId = 202;

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [Literal]
      public const int IncomingCallNotificationServiceId = 203;

      [Literal]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public const int OutgoingCallNotificationServiceId = 204;
      /// <summary>
      /// On first use of this module, resets ActivityBootstrap.InitStage to 0 and then reads it
      /// back.
      /// </summary>
      static Constants()
      {
        ActivityBootstrap.InitStage = 0;
        _ = ActivityBootstrap.InitStage;
      }
    }
}
namespace Messenger.Android
{
  /// <summary>
  /// Helpers for passing log text to Firebase Crashlytics.
  /// </summary>
  internal static class CrashlyticsLogging
  {
    [Serializable]
    internal sealed class PartialLogFormatter : FSharpFunc<long, string>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpFunc<long, string> formatter;

      [DebuggerNonUserCode]
      internal PartialLogFormatter(FSharpFunc<long, string> formatter)
      {
        this.formatter = formatter;
      }

      public override string Invoke(long arg20)
      {
        return this.formatter.Invoke(arg20);
      }
    }

    /// <summary>
    /// Wraps a two-step formatter that takes a string and then a long. Applying the string gives a
    /// function that still waits for the long.
    /// </summary>
    [Serializable]
    internal sealed class CurriedFormatter : FSharpFunc<string, FSharpFunc<long, string>>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpFunc<string, FSharpFunc<long, string>> formatterFactory;

      [DebuggerNonUserCode]
      internal CurriedFormatter(FSharpFunc<string, FSharpFunc<long, string>> formatterFactory)
      {
        this.formatterFactory = formatterFactory;
      }

      public override FSharpFunc<long, string> Invoke(string arg10)
      {
        FSharpFunc<long, string> func = this.formatterFactory.Invoke(arg10);
        // The partial result is wrapped so that the final call forwards the long to the function
        // built from the string.
        return (FSharpFunc<long, string>) new PartialLogFormatter(func);
      }
    }

    /// <summary>
    /// Binds one FirebaseCrashlytics instance so that each string it is invoked with becomes a
    /// Crashlytics log entry.
    /// </summary>
    [Serializable]
    internal sealed class CrashlyticsLogAction : FSharpFunc<string, Unit>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FirebaseCrashlytics objectArg;

      [DebuggerNonUserCode]
      internal CrashlyticsLogAction(FirebaseCrashlytics objectArg)
      {
        this.objectArg = objectArg;
      }

      public override Unit Invoke(string arg00)
      {
        // Log adds the message to Crashlytics' custom log for the current session; null is then
        // returned as the unit value.
        this.objectArg.Log(arg00);
        return (Unit) null;
      }
    }
  }
}
