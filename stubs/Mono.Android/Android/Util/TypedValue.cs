// Android host stand-in: android.util.TypedValue.ApplyDimension, a dimension in pixels by the display metrics.
using Android.Runtime;

namespace Android.Util
{
	public enum ComplexUnitType { Px = 0, Dip = 1, Sp = 2, Pt = 3, In = 4, Mm = 5 }

	[Register ("android/util/TypedValue", DoNotGenerateAcw = true)]
	public partial class TypedValue : Java.Lang.Object
	{
		public static float ApplyDimension (ComplexUnitType unit, float value, DisplayMetrics metrics)
		{
			switch (unit) {
			case ComplexUnitType.Dip: return value * metrics.Density;
			case ComplexUnitType.Sp: return value * metrics.ScaledDensity;
			case ComplexUnitType.Pt: return value * metrics.Xdpi / 72f;
			case ComplexUnitType.In: return value * metrics.Xdpi;
			case ComplexUnitType.Mm: return value * metrics.Xdpi / 25.4f;
			// An unknown unit returns the value unchanged here, unlike Android, which returns 0.
			default: return value;
			}
		}
	}
}
