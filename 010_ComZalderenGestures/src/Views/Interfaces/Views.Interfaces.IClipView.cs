/*
 * Binds a Java interface with one void method taking a RectF and a float. Calls are routed through
 * IClipViewInvoker, the type named in the Register attributes.
 */
using System;
using Android.Runtime;
using System.Runtime.CompilerServices;
using Object = Java.Lang.Object;

namespace Com.Zalderen.Gestures.Views.Interfaces
{
	[global::Android.Runtime.Register ("com/zalderen/gestures/views/interfaces/ClipView", "", "Com.Zalderen.Gestures.Views.Interfaces.IClipViewInvoker")]
	public interface IClipView : global::Android.Runtime.IJavaObject, global::Java.Interop.IJavaPeerable {

		[global::Android.Runtime.Register ("clipView", "(Landroid/graphics/RectF;F)V", "GetClipView_Landroid_graphics_RectF_FHandler:Com.Zalderen.Gestures.Views.Interfaces.IClipViewInvoker, SybeNia")]
		void ClipView (global::Android.Graphics.RectF p0, float p1);

	}
}
