// Binding of me.cydavia.barcodescanner.core.IViewFinder (missing from the part), in the generated shape;
// the members are those IViewFinderInvoker and ViewFinderView implement.
using System;
using Android.Runtime;

namespace ME.Cydavia.Barcodescanner.Core {

	// Metadata.xml XPath interface reference: path="/api/package[@name='me.cydavia.barcodescanner.core']/interface[@name='IViewFinder']"
	[Register ("me/cydavia/barcodescanner/core/IViewFinder", "", "ME.Cydavia.Barcodescanner.Core.IViewFinderInvoker")]
	public partial interface IViewFinder : IJavaObject {

		/// <summary>
		/// Getter bound to Java getFramingRect with JNI signature ()Landroid/graphics/Rect;, so it
		/// yields a wrapped android.graphics.Rect; the last Register argument names the handler
		/// method on IViewFinderInvoker that connects a managed implementation to Java callers.
		/// </summary>
		global::Android.Graphics.Rect FramingRect {
			[Register ("getFramingRect", "()Landroid/graphics/Rect;", "GetGetFramingRectHandler:ME.Cydavia.Barcodescanner.Core.IViewFinderInvoker, ME.Cydavia.Barcodescanner.Core")] get;
		}

		/// <summary>
		/// Height and Width map to getHeight and getWidth, each with signature ()I, a Java int.
		/// </summary>
		int Height {
			[Register ("getHeight", "()I", "GetGetHeightHandler:ME.Cydavia.Barcodescanner.Core.IViewFinderInvoker, ME.Cydavia.Barcodescanner.Core")] get;
		}

		/// <summary>
		/// The properties here are read-only: each has only a getter bound to a Java method, with
		/// no matching setter registered.
		/// </summary>
		int Width {
			[Register ("getWidth", "()I", "GetGetWidthHandler:ME.Cydavia.Barcodescanner.Core.IViewFinderInvoker, ME.Cydavia.Barcodescanner.Core")] get;
		}

		/// <summary>
		/// Signature (F)V means one Java float argument and no return value; the other setters
		/// below differ only in taking int (I) or boolean (Z).
		/// </summary>
		[Register ("setBorderAlpha", "(F)V", "GetSetBorderAlpha_FHandler:ME.Cydavia.Barcodescanner.Core.IViewFinderInvoker, ME.Cydavia.Barcodescanner.Core")]
		void SetBorderAlpha (float p0);

		/// <summary>
		/// The int setters pass their value unchanged as a 32-bit Java int; p0 is the sole argument
		/// of each.
		/// </summary>
		[Register ("setBorderColor", "(I)V", "GetSetBorderColor_IHandler:ME.Cydavia.Barcodescanner.Core.IViewFinderInvoker, ME.Cydavia.Barcodescanner.Core")]
		void SetBorderColor (int p0);

		[Register ("setBorderCornerRadius", "(I)V", "GetSetBorderCornerRadius_IHandler:ME.Cydavia.Barcodescanner.Core.IViewFinderInvoker, ME.Cydavia.Barcodescanner.Core")]
		void SetBorderCornerRadius (int p0);

		/// <summary>
		/// Setters with signature (Z)V take a Java boolean, marshalled from a C# bool.
		/// </summary>
		[Register ("setBorderCornerRounded", "(Z)V", "GetSetBorderCornerRounded_ZHandler:ME.Cydavia.Barcodescanner.Core.IViewFinderInvoker, ME.Cydavia.Barcodescanner.Core")]
		void SetBorderCornerRounded (bool p0);

		[Register ("setBorderLineLength", "(I)V", "GetSetBorderLineLength_IHandler:ME.Cydavia.Barcodescanner.Core.IViewFinderInvoker, ME.Cydavia.Barcodescanner.Core")]
		void SetBorderLineLength (int p0);

		[Register ("setBorderStrokeWidth", "(I)V", "GetSetBorderStrokeWidth_IHandler:ME.Cydavia.Barcodescanner.Core.IViewFinderInvoker, ME.Cydavia.Barcodescanner.Core")]
		void SetBorderStrokeWidth (int p0);

		[Register ("setLaserColor", "(I)V", "GetSetLaserColor_IHandler:ME.Cydavia.Barcodescanner.Core.IViewFinderInvoker, ME.Cydavia.Barcodescanner.Core")]
		void SetLaserColor (int p0);

		[Register ("setLaserEnabled", "(Z)V", "GetSetLaserEnabled_ZHandler:ME.Cydavia.Barcodescanner.Core.IViewFinderInvoker, ME.Cydavia.Barcodescanner.Core")]
		void SetLaserEnabled (bool p0);

		/// <summary>
		/// Each setter's Java name is given in its Register attribute; the C# name only capitalizes
		/// the first letter, as setMaskColor becomes SetMaskColor.
		/// </summary>
		[Register ("setMaskColor", "(I)V", "GetSetMaskColor_IHandler:ME.Cydavia.Barcodescanner.Core.IViewFinderInvoker, ME.Cydavia.Barcodescanner.Core")]
		void SetMaskColor (int p0);

		[Register ("setSquareViewFinder", "(Z)V", "GetSetSquareViewFinder_ZHandler:ME.Cydavia.Barcodescanner.Core.IViewFinderInvoker, ME.Cydavia.Barcodescanner.Core")]
		void SetSquareViewFinder (bool p0);

		[Register ("setViewFinderOffset", "(I)V", "GetSetViewFinderOffset_IHandler:ME.Cydavia.Barcodescanner.Core.IViewFinderInvoker, ME.Cydavia.Barcodescanner.Core")]
		void SetViewFinderOffset (int p0);

		/// <summary>
		/// Signature ()V: it takes no arguments and returns no result.
		/// </summary>
		[Register ("setupViewFinder", "()V", "GetSetupViewFinderHandler:ME.Cydavia.Barcodescanner.Core.IViewFinderInvoker, ME.Cydavia.Barcodescanner.Core")]
		void SetupViewFinder ();

	}
}
