/*
 * Exposes a Java interface with one read-only property, PositionAnimator, tied to the Java getter
 * getPositionAnimator that returns a ViewPositionAnimator. Calls go through the invoker type named
 * in the Register attribute.
 */
using System;
using Android.Runtime;
using System.Runtime.CompilerServices;
using Object = Java.Lang.Object;

namespace Com.Zalderen.Gestures.Views.Interfaces
{
	[global::Android.Runtime.Register ("com/zalderen/gestures/views/interfaces/AnimatorView", "", "Com.Zalderen.Gestures.Views.Interfaces.IAnimatorViewInvoker")]
	public interface IAnimatorView : global::Android.Runtime.IJavaObject, global::Java.Interop.IJavaPeerable {

		global::Com.Zalderen.Gestures.Animation.ViewPositionAnimator PositionAnimator {
			[global::Android.Runtime.Register ("getPositionAnimator", "()Lcom/zalderen/gestures/animation/ViewPositionAnimator;", "GetGetPositionAnimatorHandler:Com.Zalderen.Gestures.Views.Interfaces.IAnimatorViewInvoker, SybeNia")] get;
		}

	}
}
