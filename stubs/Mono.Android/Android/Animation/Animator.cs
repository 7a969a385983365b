// Android host stand-in: android.animation.Animator / ValueAnimator / ObjectAnimator. The host does not draw frames: Start
// tells the listeners it started, and after the duration (on the main looper) sets the end value and tells them it ended.
using System;
using System.Collections.Generic;
using Android.OS;
using Android.Runtime;

namespace Android.Animation
{
	[Register ("android/animation/Animator", DoNotGenerateAcw = true)]
	public abstract partial class Animator : Java.Lang.Object
	{
		readonly List<IAnimatorListener> listeners = new List<IAnimatorListener> ();

		protected Animator () { }
		protected Animator (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }

		public virtual long Duration { get; protected set; } = 300;
		public virtual bool IsRunning { get; private set; }

		public void AddListener (IAnimatorListener listener) => listeners.Add (listener);
		public void RemoveListener (IAnimatorListener listener) => listeners.Remove (listener);

		public virtual void Start ()
		{
			IsRunning = true;
			foreach (var l in listeners.ToArray ())
				l.OnAnimationStart (this);
			new Handler (Looper.MainLooper).PostDelayed (() => {
				if (!IsRunning)
					return;
				IsRunning = false;
				OnEnd ();
				foreach (var l in listeners.ToArray ())
					l.OnAnimationEnd (this);
			}, Duration);
		}

		public virtual void Cancel ()
		{
			if (!IsRunning)
				return;
			IsRunning = false;
			foreach (var l in listeners.ToArray ()) {
				l.OnAnimationCancel (this);
				l.OnAnimationEnd (this);
			}
		}

		protected virtual void OnEnd () { }

		[Register ("android/animation/Animator$AnimatorListener", "", "Android.Animation.Animator/IAnimatorListenerInvoker")]
		public partial interface IAnimatorListener : IJavaObject
		{
			void OnAnimationCancel (Animator animation);
			void OnAnimationEnd (Animator animation);
			void OnAnimationRepeat (Animator animation);
			void OnAnimationStart (Animator animation);
		}
	}

	[Register ("android/animation/ValueAnimator", DoNotGenerateAcw = true)]
	public partial class ValueAnimator : Animator
	{
		public ValueAnimator () { }
		protected ValueAnimator (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
	}

	[Register ("android/animation/ObjectAnimator", DoNotGenerateAcw = true)]
	public sealed partial class ObjectAnimator : ValueAnimator
	{
		Java.Lang.Object target;
		string propertyName;
		float [] values;

		public static ObjectAnimator OfFloat (Java.Lang.Object target, string propertyName, params float [] values)
			=> new ObjectAnimator { target = target, propertyName = propertyName, values = values };

		/// <summary>
		/// Unlike Android, which throws on a negative duration, this stub stores any value.
		/// </summary>
		public ObjectAnimator SetDuration (long duration)
		{
			Duration = duration;
			return this;
		}

		// The property's setter by the Java property name ("translationX" sets TranslationX).
		protected override void OnEnd ()
		{
			// Only the last value is applied, and only to a writable float property found by
			// reflection; Android steps through every value over the duration by calling the
			// property's setter method.
			if (target == null || string.IsNullOrEmpty (propertyName) || values == null || values.Length == 0)
				return;
			var property = target.GetType ().GetProperty (char.ToUpperInvariant (propertyName [0]) + propertyName.Substring (1));
			if (property != null && property.CanWrite && property.PropertyType == typeof (float))
				property.SetValue (target, values [values.Length - 1]);
		}
	}
}
