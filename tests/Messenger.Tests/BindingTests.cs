// The Android host stand-in lets the generated bindings of 001, 009, 010 and 011 run without a JVM:
// peers get handles, handles find their peers, values handed to "Java" come back unchanged.
using System;
using System.IO;
using Android.Runtime;
using Java.Interop;
using Xunit;
using JObject = Java.Lang.Object;

namespace Messenger.Tests
{
	/// <summary>
	/// Each test makes peers or fresh handles and checks that lookups by handle give back the same
	/// managed instance and that values come back unchanged.
	/// </summary>
	public class BindingTests
	{
		[Fact]
		public void ConstructedPeerGetsAHandleThatFindsItAgain ()
		{
			// The calls 003's GifImageRenderer and SelveliaImageRenderer make.
			var gif = new PL.Droidsonroids.Gif.GifDrawable (new Java.IO.File ("a.gif"));
			var view = new PL.Droidsonroids.Gif.GifImageView (null);
			view.SetImageDrawable (gif);
			var image = new Selvelia.Messenger.SelveliaImageView (null);
			image.SetOnClickListener (null);
			image.SetImageDrawable (Android.Graphics.Drawables.Drawable.CreateFromPath ("a.png"));

			// A constructed peer gets a nonzero handle, and two peers made separately get
			// different handles.
			Assert.NotEqual (IntPtr.Zero, gif.Handle);
			Assert.NotEqual (gif.Handle, view.Handle);
			// Lookup with DoNotTransfer returns the registered instance itself, even when asked
			// for as a base type such as View or MessagePackException.
			Assert.Same (gif, JObject.GetObject<PL.Droidsonroids.Gif.GifDrawable> (gif.Handle, JniHandleOwnership.DoNotTransfer));
			Assert.Same (image, JObject.GetObject<Android.Views.View> (image.Handle, JniHandleOwnership.DoNotTransfer));
			var e = new Org.Msgpack.Core.MessageNeverUsedFormatException ("bad");
			// The exception is cast to IJavaPeerable to reach its Handle.
			Assert.Same (e, JObject.GetObject<Org.Msgpack.Core.MessagePackException> (((IJavaPeerable) e).Handle, JniHandleOwnership.DoNotTransfer));
		}

		[Fact]
		public void UnknownHandleIsWrappedOnceByItsBindingOrInvoker ()
		{
			// No peer is registered for a new handle, so the first GetObject makes a wrapper and
			// the second lookup must return that same one.
			var h = HandleTable.NewHandle ();
			var state = JObject.GetObject<Com.Zalderen.Gestures.State> (h, JniHandleOwnership.TransferLocalRef);
			Assert.Equal (h, state.Handle);
			Assert.Same (state, JObject.GetObject<Com.Zalderen.Gestures.State> (h, JniHandleOwnership.DoNotTransfer));
			// Casting to an unrelated Java type throws rather than giving a wrapper.
			Assert.Throws<InvalidCastException> (() => state.JavaCast<Java.Lang.Integer> ());

			// IViewFinder is an interface, so the wrapper made for the new handle is an invoker,
			// whose Width reads 0.
			var finder = JObject.GetObject<ME.Cydavia.Barcodescanner.Core.IViewFinder> (HandleTable.NewHandle (), JniHandleOwnership.TransferLocalRef);
			Assert.NotNull (finder);
			Assert.Equal (0, finder.Width);
		}

		[Fact]
		public void FieldWrittenThroughABindingReadsBack ()
		{
			var wrapper = JObject.GetObject<ME.Cydavia.Barcodescanner.Core.CameraWrapper> (HandleTable.NewHandle (), JniHandleOwnership.TransferLocalRef);
			var camera = JObject.GetObject<Android.Hardware.Camera> (HandleTable.NewHandle (), JniHandleOwnership.TransferLocalRef);
			// The field set through the binding reads back as the same camera instance.
			wrapper.MCamera = camera;
			Assert.Same (camera, wrapper.MCamera);
		}

		[Fact]
		public void StringsArraysAndStreamsRoundTrip ()
		{
			// The non-ASCII é must survive NewString and GetString; TransferLocalRef hands the new
			// handle over to the read.
			Assert.Equal ("héllo", JNIEnv.GetString (JNIEnv.NewString ("héllo"), JniHandleOwnership.TransferLocalRef));
			var point = new [] { 1.5f, -2f };
			var back = new float [2];
			// CopyArray fills the preallocated two-element array from the new array's handle.
			JNIEnv.CopyArray (JNIEnv.NewArray (point), back);
			Assert.Equal (point, back);
			// GetArray needs the element type to rebuild a byte[].
			Assert.Equal (new byte [] { 1, 2, 3 }, (byte []) JNIEnv.GetArray (JNIEnv.NewArray (new byte [] { 1, 2, 3 }), JniHandleOwnership.DoNotTransfer, typeof (byte)));

			var input = new MemoryStream ();
			// The adapter's handle read back by the invoker yields the original MemoryStream, not
			// a wrapper around it.
			Assert.Same (input, InputStreamInvoker.FromJniHandle (InputStreamAdapter.ToLocalJniHandle (input), JniHandleOwnership.DoNotTransfer));
			var output = new MemoryStream ();
			Assert.Same (output, OutputStreamInvoker.FromJniHandle (OutputStreamAdapter.ToLocalJniHandle (output), JniHandleOwnership.DoNotTransfer));
		}
	}
}
