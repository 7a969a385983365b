/*
 * Binds a Java interface with one void method taking a RectF. Java calls reach managed code
 * through the handler named in the method's Register attribute, and managed calls go out through
 * IClipBoundsInvoker.
 */
using System;
using Android.Runtime;
using System.Runtime.CompilerServices;
using Object = Java.Lang.Object;

namespace Com.Zalderen.Gestures.Views.Interfaces
{
	[global::Android.Runtime.Register ("com/zalderen/gestures/views/interfaces/ClipBounds", "", "Com.Zalderen.Gestures.Views.Interfaces.IClipBoundsInvoker")]
	public interface IClipBounds : global::Android.Runtime.IJavaObject, global::Java.Interop.IJavaPeerable {

		[global::Android.Runtime.Register ("clipBounds", "(Landroid/graphics/RectF;)V", "GetClipBounds_Landroid_graphics_RectF_Handler:Com.Zalderen.Gestures.Views.Interfaces.IClipBoundsInvoker, SybeNia")]
		void ClipBounds (global::Android.Graphics.RectF p0);

	}
}
