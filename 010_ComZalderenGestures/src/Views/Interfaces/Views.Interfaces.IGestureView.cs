/*
 * Binds a Java interface with a single read-only Controller property, tied to the Java getter
 * getController and returning a GestureController, with IGestureViewInvoker named for dispatch.
 */
using System;
using Android.Runtime;
using System.Runtime.CompilerServices;
using Object = Java.Lang.Object;

namespace Com.Zalderen.Gestures.Views.Interfaces
{
	[global::Android.Runtime.Register ("com/zalderen/gestures/views/interfaces/GestureView", "", "Com.Zalderen.Gestures.Views.Interfaces.IGestureViewInvoker")]
	public interface IGestureView : global::Android.Runtime.IJavaObject, global::Java.Interop.IJavaPeerable {

		global::Com.Zalderen.Gestures.GestureController Controller {
			[global::Android.Runtime.Register ("getController", "()Lcom/zalderen/gestures/GestureController;", "GetGetControllerHandler:Com.Zalderen.Gestures.Views.Interfaces.IGestureViewInvoker, SybeNia")] get;
		}

	}
}
