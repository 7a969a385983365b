/*
 * Binds a Java skeleton screen for lists, together with its nested Builder. A Builder wraps an
 * existing Java builder and is configured through fluent calls such as Load, Count, Color or
 * Shimmer. Each of those calls passes one value to the Java builder and wraps the builder it
 * returns. Show then finishes the chain and yields a RecyclerViewSkeletonScreen. The screen
 * implements ISkeletonScreen, so Hide and Show can later be called through either the class or the
 * interface. The M-prefixed properties read and write the builder's stored values through Java
 * getter and setter pairs.
 */
using System;
using Android.Runtime;
using Java.Interop;

#pragma warning disable 1591

	namespace AE.Selvelia.Shared.Widget.Shimmer.Skeleton {
	// Metadata.xml XPath class reference: path="/api/package[@name='ae.selvelia.shared.widget.shimmer.skeleton']/class[@name='RecyclerViewSkeletonScreen']"
	[global::Android.Runtime.Register ("ae/selvelia/shared/widget/shimmer/skeleton/RecyclerViewSkeletonScreen", DoNotGenerateAcw=true)]
	public sealed class RecyclerViewSkeletonScreen : global::Java.Lang.Object, global::AE.Selvelia.Shared.Widget.Shimmer.Skeleton.ISkeletonScreen {
		/// <summary>
		/// Java class reference for the screen, resolved through _members; it hides the inherited
		/// class_ref.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Both thresholds report this binding's own Java class and managed type, taken from
		/// _members.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// The only constructor wraps a Java screen that already exists, such as the one returned
		/// by Builder.Show.
		/// </summary>
		internal RecyclerViewSkeletonScreen (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Lookup table for the screen's Java class; Hide and Show resolve their methods through
		/// it.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("ae/selvelia/shared/widget/shimmer/skeleton/RecyclerViewSkeletonScreen", typeof (RecyclerViewSkeletonScreen));

		// Metadata.xml XPath method reference: path="/api/package[@name='ae.selvelia.shared.widget.shimmer.skeleton']/class[@name='RecyclerViewSkeletonScreen']/method[@name='hide' and count(parameter)=0]"
		[global::Android.Runtime.Register ("hide", "()V", "")]
		public unsafe void Hide ()
		{
			const string __id = "hide.()V";
			
			// Uses virtual dispatch, so the Java object's own hide implementation runs.
			_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, null);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ae.selvelia.shared.widget.shimmer.skeleton']/class[@name='RecyclerViewSkeletonScreen']/method[@name='show' and count(parameter)=0]"
		[global::Android.Runtime.Register ("show", "()V", "")]
		public unsafe void Show ()
		{
			const string __id = "show.()V";
			
			// Acts on an existing screen and returns nothing, unlike Builder.Show, which creates
			// the screen.
			_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, null);
		}
		// Metadata.xml XPath class reference: path="/api/package[@name='ae.selvelia.shared.widget.shimmer.skeleton']/class[@name='RecyclerViewSkeletonScreen.Builder']"
		[global::Android.Runtime.Register ("ae/selvelia/shared/widget/shimmer/skeleton/RecyclerViewSkeletonScreen$Builder", DoNotGenerateAcw=true)]
		public sealed class Builder : global::Java.Lang.Object {
			/// <summary>
			/// Java class reference for the nested builder, whose JNI name separates it from the
			/// outer class with $.
			/// </summary>
			internal static new IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Wraps an existing Java builder; no constructor here creates a new one.
			/// </summary>
			internal Builder (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}

			/// <summary>
			/// A separate lookup table for the builder class; every builder member resolves through
			/// it, not through the outer class's table.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("ae/selvelia/shared/widget/shimmer/skeleton/RecyclerViewSkeletonScreen$Builder", typeof (Builder));

			// Metadata.xml XPath field reference: path="/api/package[@name='ae.selvelia.shared.widget.shimmer.skeleton']/class[@name='RecyclerViewSkeletonScreen.Builder']/field[@name='mFrozen']"
			public unsafe bool MFrozen {
				// Metadata.xml XPath method reference: path="/api/package[@name='ae.selvelia.shared.widget.shimmer.skeleton']/class[@name='RecyclerViewSkeletonScreen.Builder']/method[@name='getMFrozen' and count(parameter)=0]"
				[global::Android.Runtime.Register ("getMFrozen", "()Z", "")]
				get {
					const string __id = "getMFrozen.()Z";

					// Reads the value through getMFrozen as declared in the builder class, with no
					// virtual dispatch.
					var __rm = _members.InstanceMethods.InvokeNonvirtualBooleanMethod (__id, this, null);
					return __rm;
				}
				// Metadata.xml XPath method reference: path="/api/package[@name='ae.selvelia.shared.widget.shimmer.skeleton']/class[@name='RecyclerViewSkeletonScreen.Builder']/method[@name='setMFrozen' and count(parameter)=1 and parameter[1][@type='boolean']]"
				[global::Android.Runtime.Register ("setMFrozen", "(Z)V", "")]
				set {
					const string __id = "setMFrozen.(Z)V";

					// Writes the value through setMFrozen; the bool goes into a one-slot JNI
					// argument block on the stack.
					var __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (value);
					_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='ae.selvelia.shared.widget.shimmer.skeleton']/class[@name='RecyclerViewSkeletonScreen.Builder']/field[@name='mItemCount']"
			public unsafe int MItemCount {
				// Metadata.xml XPath method reference: path="/api/package[@name='ae.selvelia.shared.widget.shimmer.skeleton']/class[@name='RecyclerViewSkeletonScreen.Builder']/method[@name='getMItemCount' and count(parameter)=0]"
				[global::Android.Runtime.Register ("getMItemCount", "()I", "")]
				get {
					const string __id = "getMItemCount.()I";

					// Reads the stored item count through getMItemCount.
					var __rm = _members.InstanceMethods.InvokeNonvirtualInt32Method (__id, this, null);
					return __rm;
				}
				// Metadata.xml XPath method reference: path="/api/package[@name='ae.selvelia.shared.widget.shimmer.skeleton']/class[@name='RecyclerViewSkeletonScreen.Builder']/method[@name='setMItemCount' and count(parameter)=1 and parameter[1][@type='int']]"
				[global::Android.Runtime.Register ("setMItemCount", "(I)V", "")]
				set {
					const string __id = "setMItemCount.(I)V";

					// No range check happens here, so a zero or negative count reaches
					// setMItemCount exactly as given.
					var __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (value);
					_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='ae.selvelia.shared.widget.shimmer.skeleton']/class[@name='RecyclerViewSkeletonScreen.Builder']/field[@name='mItemResID']"
			public unsafe int MItemResID {
				// Metadata.xml XPath method reference: path="/api/package[@name='ae.selvelia.shared.widget.shimmer.skeleton']/class[@name='RecyclerViewSkeletonScreen.Builder']/method[@name='getMItemResID' and count(parameter)=0]"
				[global::Android.Runtime.Register ("getMItemResID", "()I", "")]
				get {
					const string __id = "getMItemResID.()I";

					// Reads the single item layout resource ID through getMItemResID.
					var __rm = _members.InstanceMethods.InvokeNonvirtualInt32Method (__id, this, null);
					return __rm;
				}
				// Metadata.xml XPath method reference: path="/api/package[@name='ae.selvelia.shared.widget.shimmer.skeleton']/class[@name='RecyclerViewSkeletonScreen.Builder']/method[@name='setMItemResID' and count(parameter)=1 and parameter[1][@type='int']]"
				[global::Android.Runtime.Register ("setMItemResID", "(I)V", "")]
				set {
					const string __id = "setMItemResID.(I)V";

					// The resource ID is passed through as a plain int; whether it names a real
					// layout is not checked here.
					var __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (value);
					_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='ae.selvelia.shared.widget.shimmer.skeleton']/class[@name='RecyclerViewSkeletonScreen.Builder']/field[@name='mShimmer']"
			public unsafe bool MShimmer {
				// Metadata.xml XPath method reference: path="/api/package[@name='ae.selvelia.shared.widget.shimmer.skeleton']/class[@name='RecyclerViewSkeletonScreen.Builder']/method[@name='getMShimmer' and count(parameter)=0]"
				[global::Android.Runtime.Register ("getMShimmer", "()Z", "")]
				get {
					const string __id = "getMShimmer.()Z";

					// Reads the shimmer flag through getMShimmer.
					var __rm = _members.InstanceMethods.InvokeNonvirtualBooleanMethod (__id, this, null);
					return __rm;
				}
				// Metadata.xml XPath method reference: path="/api/package[@name='ae.selvelia.shared.widget.shimmer.skeleton']/class[@name='RecyclerViewSkeletonScreen.Builder']/method[@name='setMShimmer' and count(parameter)=1 and parameter[1][@type='boolean']]"
				[global::Android.Runtime.Register ("setMShimmer", "(Z)V", "")]
				set {
					const string __id = "setMShimmer.(Z)V";

					// Writes the shimmer flag through setMShimmer; the Shimmer method below sets
					// the same kind of value but returns the builder for chaining.
					var __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (value);
					_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='ae.selvelia.shared.widget.shimmer.skeleton']/class[@name='RecyclerViewSkeletonScreen.Builder']/field[@name='mShimmerAngle']"
			public unsafe int MShimmerAngle {
				// Metadata.xml XPath method reference: path="/api/package[@name='ae.selvelia.shared.widget.shimmer.skeleton']/class[@name='RecyclerViewSkeletonScreen.Builder']/method[@name='getMShimmerAngle' and count(parameter)=0]"
				[global::Android.Runtime.Register ("getMShimmerAngle", "()I", "")]
				get {
					const string __id = "getMShimmerAngle.()I";

					// Reads the stored angle through getMShimmerAngle.
					var __rm = _members.InstanceMethods.InvokeNonvirtualInt32Method (__id, this, null);
					return __rm;
				}
				// Metadata.xml XPath method reference: path="/api/package[@name='ae.selvelia.shared.widget.shimmer.skeleton']/class[@name='RecyclerViewSkeletonScreen.Builder']/method[@name='setMShimmerAngle' and count(parameter)=1 and parameter[1][@type='int']]"
				[global::Android.Runtime.Register ("setMShimmerAngle", "(I)V", "")]
				set {
					const string __id = "setMShimmerAngle.(I)V";

					// The angle is passed unchanged as an int, with no conversion or clamping on
					// the managed side.
					var __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (value);
					_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='ae.selvelia.shared.widget.shimmer.skeleton']/class[@name='RecyclerViewSkeletonScreen.Builder']/field[@name='mShimmerColor']"
			public unsafe int MShimmerColor {
				// Metadata.xml XPath method reference: path="/api/package[@name='ae.selvelia.shared.widget.shimmer.skeleton']/class[@name='RecyclerViewSkeletonScreen.Builder']/method[@name='getMShimmerColor' and count(parameter)=0]"
				[global::Android.Runtime.Register ("getMShimmerColor", "()I", "")]
				get {
					const string __id = "getMShimmerColor.()I";

					// Reads the stored color through getMShimmerColor.
					var __rm = _members.InstanceMethods.InvokeNonvirtualInt32Method (__id, this, null);
					return __rm;
				}
				// Metadata.xml XPath method reference: path="/api/package[@name='ae.selvelia.shared.widget.shimmer.skeleton']/class[@name='RecyclerViewSkeletonScreen.Builder']/method[@name='setMShimmerColor' and count(parameter)=1 and parameter[1][@type='int']]"
				[global::Android.Runtime.Register ("setMShimmerColor", "(I)V", "")]
				set {
					const string __id = "setMShimmerColor.(I)V";

					// The color is passed as a single packed int, exactly as the caller supplied
					// it.
					var __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (value);
					_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='ae.selvelia.shared.widget.shimmer.skeleton']/class[@name='RecyclerViewSkeletonScreen.Builder']/field[@name='mShimmerDuration']"
			public unsafe int MShimmerDuration {
				// Metadata.xml XPath method reference: path="/api/package[@name='ae.selvelia.shared.widget.shimmer.skeleton']/class[@name='RecyclerViewSkeletonScreen.Builder']/method[@name='getMShimmerDuration' and count(parameter)=0]"
				[global::Android.Runtime.Register ("getMShimmerDuration", "()I", "")]
				get {
					const string __id = "getMShimmerDuration.()I";

					// Reads the stored duration through getMShimmerDuration.
					var __rm = _members.InstanceMethods.InvokeNonvirtualInt32Method (__id, this, null);
					return __rm;
				}
				// Metadata.xml XPath method reference: path="/api/package[@name='ae.selvelia.shared.widget.shimmer.skeleton']/class[@name='RecyclerViewSkeletonScreen.Builder']/method[@name='setMShimmerDuration' and count(parameter)=1 and parameter[1][@type='int']]"
				[global::Android.Runtime.Register ("setMShimmerDuration", "(I)V", "")]
				set {
					const string __id = "setMShimmerDuration.(I)V";

					// The duration goes to Java as given; no unit conversion happens here.
					var __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (value);
					_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='ae.selvelia.shared.widget.shimmer.skeleton']/class[@name='RecyclerViewSkeletonScreen.Builder']/method[@name='angle' and count(parameter)=1 and parameter[1][@type='int']]"
			[global::Android.Runtime.Register ("angle", "(I)Lae/selvelia/shared/widget/shimmer/skeleton/RecyclerViewSkeletonScreen$Builder;", "")]
			public unsafe global::AE.Selvelia.Shared.Widget.Shimmer.Skeleton.RecyclerViewSkeletonScreen.Builder Angle (int shimmerAngle)
			{
				const string __id = "angle.(I)Lae/selvelia/shared/widget/shimmer/skeleton/RecyclerViewSkeletonScreen$Builder;";

				var __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (shimmerAngle);
				// The Java method returns a builder reference as a local reference.
				// TransferLocalRef hands ownership of it to the returned wrapper, so the caller
				// must not free it. Chains such as Load(id).Count(10).Show() work by calling each
				// method on the wrapper returned by the previous one.
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::AE.Selvelia.Shared.Widget.Shimmer.Skeleton.RecyclerViewSkeletonScreen.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='ae.selvelia.shared.widget.shimmer.skeleton']/class[@name='RecyclerViewSkeletonScreen.Builder']/method[@name='color' and count(parameter)=1 and parameter[1][@type='int']]"
			[global::Android.Runtime.Register ("color", "(I)Lae/selvelia/shared/widget/shimmer/skeleton/RecyclerViewSkeletonScreen$Builder;", "")]
			public unsafe global::AE.Selvelia.Shared.Widget.Shimmer.Skeleton.RecyclerViewSkeletonScreen.Builder Color (int shimmerColor)
			{
				const string __id = "color.(I)Lae/selvelia/shared/widget/shimmer/skeleton/RecyclerViewSkeletonScreen$Builder;";

				var __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (shimmerColor);
				// Same shape as Angle: one int argument in, a wrapped builder out.
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::AE.Selvelia.Shared.Widget.Shimmer.Skeleton.RecyclerViewSkeletonScreen.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='ae.selvelia.shared.widget.shimmer.skeleton']/class[@name='RecyclerViewSkeletonScreen.Builder']/method[@name='count' and count(parameter)=1 and parameter[1][@type='int']]"
			[global::Android.Runtime.Register ("count", "(I)Lae/selvelia/shared/widget/shimmer/skeleton/RecyclerViewSkeletonScreen$Builder;", "")]
			public unsafe global::AE.Selvelia.Shared.Widget.Shimmer.Skeleton.RecyclerViewSkeletonScreen.Builder Count (int itemCount)
			{
				const string __id = "count.(I)Lae/selvelia/shared/widget/shimmer/skeleton/RecyclerViewSkeletonScreen$Builder;";

				var __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (itemCount);
				// Passes the item count as given, with no range check, and wraps the builder that
				// Java returns.
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::AE.Selvelia.Shared.Widget.Shimmer.Skeleton.RecyclerViewSkeletonScreen.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='ae.selvelia.shared.widget.shimmer.skeleton']/class[@name='RecyclerViewSkeletonScreen.Builder']/method[@name='duration' and count(parameter)=1 and parameter[1][@type='int']]"
			[global::Android.Runtime.Register ("duration", "(I)Lae/selvelia/shared/widget/shimmer/skeleton/RecyclerViewSkeletonScreen$Builder;", "")]
			public unsafe global::AE.Selvelia.Shared.Widget.Shimmer.Skeleton.RecyclerViewSkeletonScreen.Builder Duration (int shimmerDuration)
			{
				const string __id = "duration.(I)Lae/selvelia/shared/widget/shimmer/skeleton/RecyclerViewSkeletonScreen$Builder;";

				var __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (shimmerDuration);
				// Passes the duration unchanged and wraps the builder that Java returns.
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::AE.Selvelia.Shared.Widget.Shimmer.Skeleton.RecyclerViewSkeletonScreen.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='ae.selvelia.shared.widget.shimmer.skeleton']/class[@name='RecyclerViewSkeletonScreen.Builder']/method[@name='frozen' and count(parameter)=1 and parameter[1][@type='boolean']]"
			[global::Android.Runtime.Register ("frozen", "(Z)Lae/selvelia/shared/widget/shimmer/skeleton/RecyclerViewSkeletonScreen$Builder;", "")]
			public unsafe global::AE.Selvelia.Shared.Widget.Shimmer.Skeleton.RecyclerViewSkeletonScreen.Builder Frozen (bool frozen)
			{
				const string __id = "frozen.(Z)Lae/selvelia/shared/widget/shimmer/skeleton/RecyclerViewSkeletonScreen$Builder;";

				var __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (frozen);
				// Sets the frozen flag through the fluent form; MFrozen reads it back.
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::AE.Selvelia.Shared.Widget.Shimmer.Skeleton.RecyclerViewSkeletonScreen.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='ae.selvelia.shared.widget.shimmer.skeleton']/class[@name='RecyclerViewSkeletonScreen.Builder']/method[@name='getMItemsResIDArray' and count(parameter)=0]"
			[global::Android.Runtime.Register ("getMItemsResIDArray", "()[I", "")]
			public unsafe int[]? GetMItemsResIDArray ()
			{
				const string __id = "getMItemsResIDArray.()[I";

				// Returns the Java int array that the builder holds for the layout resource IDs.
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				// Converts the returned Java int array into a managed int[] and takes ownership of
				// the local reference; the return type allows null.
				return (int[]?) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (int));
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='ae.selvelia.shared.widget.shimmer.skeleton']/class[@name='RecyclerViewSkeletonScreen.Builder']/method[@name='load' and count(parameter)=1 and parameter[1][@type='int']]"
			[global::Android.Runtime.Register ("load", "(I)Lae/selvelia/shared/widget/shimmer/skeleton/RecyclerViewSkeletonScreen$Builder;", "")]
			public unsafe global::AE.Selvelia.Shared.Widget.Shimmer.Skeleton.RecyclerViewSkeletonScreen.Builder Load (int skeletonLayoutResID)
			{
				const string __id = "load.(I)Lae/selvelia/shared/widget/shimmer/skeleton/RecyclerViewSkeletonScreen$Builder;";

				var __args = stackalloc JniArgumentValue [1];
				// Passes a single layout resource ID and wraps the builder that Java returns.
				__args [0] = new JniArgumentValue (skeletonLayoutResID);
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::AE.Selvelia.Shared.Widget.Shimmer.Skeleton.RecyclerViewSkeletonScreen.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='ae.selvelia.shared.widget.shimmer.skeleton']/class[@name='RecyclerViewSkeletonScreen.Builder']/method[@name='loadArrayOfLayouts' and count(parameter)=1 and parameter[1][@type='int[]']]"
			[global::Android.Runtime.Register ("loadArrayOfLayouts", "([I)Lae/selvelia/shared/widget/shimmer/skeleton/RecyclerViewSkeletonScreen$Builder;", "")]
			public unsafe global::AE.Selvelia.Shared.Widget.Shimmer.Skeleton.RecyclerViewSkeletonScreen.Builder LoadArrayOfLayouts (int[] skeletonLayoutResIDs)
			{
				const string __id = "loadArrayOfLayouts.([I)Lae/selvelia/shared/widget/shimmer/skeleton/RecyclerViewSkeletonScreen$Builder;";
				// Creates a Java int array holding the managed contents; for example, a
				// two-element managed array becomes a two-element Java array with the same values.
				IntPtr native_skeletonLayoutResIDs = JNIEnv.NewArray (skeletonLayoutResIDs);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_skeletonLayoutResIDs);
					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::AE.Selvelia.Shared.Widget.Shimmer.Skeleton.RecyclerViewSkeletonScreen.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					// The copy-back and the release run only for a non-null array.
					if (skeletonLayoutResIDs != null) {
						// After the call, the Java array's contents are copied back into the
						// caller's array, so any change Java made shows up there. Only then is the
						// local reference deleted.
						JNIEnv.CopyArray (native_skeletonLayoutResIDs, skeletonLayoutResIDs);
						JNIEnv.DeleteLocalRef (native_skeletonLayoutResIDs);
					}
					// Keeps the managed array reachable until the copy-back has finished.
					GC.KeepAlive (skeletonLayoutResIDs);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='ae.selvelia.shared.widget.shimmer.skeleton']/class[@name='RecyclerViewSkeletonScreen.Builder']/method[@name='setMItemsResIDArray' and count(parameter)=1 and parameter[1][@type='int[]']]"
			[global::Android.Runtime.Register ("setMItemsResIDArray", "([I)V", "")]
			public unsafe void SetMItemsResIDArray (int[]? value)
			{
				const string __id = "setMItemsResIDArray.([I)V";
				// Same marshalling as LoadArrayOfLayouts: a Java copy of value is created, passed
				// to setMItemsResIDArray, copied back and then released.
				IntPtr native_value = JNIEnv.NewArray (value);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_value);
					_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
				} finally {
					if (value != null) {
						JNIEnv.CopyArray (native_value, value);
						JNIEnv.DeleteLocalRef (native_value);
					}
					GC.KeepAlive (value);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='ae.selvelia.shared.widget.shimmer.skeleton']/class[@name='RecyclerViewSkeletonScreen.Builder']/method[@name='shimmer' and count(parameter)=1 and parameter[1][@type='boolean']]"
			[global::Android.Runtime.Register ("shimmer", "(Z)Lae/selvelia/shared/widget/shimmer/skeleton/RecyclerViewSkeletonScreen$Builder;", "")]
			public unsafe global::AE.Selvelia.Shared.Widget.Shimmer.Skeleton.RecyclerViewSkeletonScreen.Builder Shimmer (bool shimmer)
			{
				const string __id = "shimmer.(Z)Lae/selvelia/shared/widget/shimmer/skeleton/RecyclerViewSkeletonScreen$Builder;";

				var __args = stackalloc JniArgumentValue [1];
				// Sets the shimmer flag through the fluent form; MShimmer reads it back.
				__args [0] = new JniArgumentValue (shimmer);
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::AE.Selvelia.Shared.Widget.Shimmer.Skeleton.RecyclerViewSkeletonScreen.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='ae.selvelia.shared.widget.shimmer.skeleton']/class[@name='RecyclerViewSkeletonScreen.Builder']/method[@name='show' and count(parameter)=0]"
			[global::Android.Runtime.Register ("show", "()Lae/selvelia/shared/widget/shimmer/skeleton/RecyclerViewSkeletonScreen;", "")]
			public unsafe global::AE.Selvelia.Shared.Widget.Shimmer.Skeleton.RecyclerViewSkeletonScreen Show ()
			{
				const string __id = "show.()Lae/selvelia/shared/widget/shimmer/skeleton/RecyclerViewSkeletonScreen;";

				// Ends the chain. The Java builder returns a screen, which is wrapped as a
				// RecyclerViewSkeletonScreen that owns the local reference; Hide can later be
				// called on that screen.
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::AE.Selvelia.Shared.Widget.Shimmer.Skeleton.RecyclerViewSkeletonScreen> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

		}
	}
}
#pragma warning restore 1591
