// Android host stand-in: java.lang.Math's members the code calls.
namespace Java.Lang
{
	public static partial class Math
	{
		public static double Ceil (double a) => System.Math.Ceiling (a);
		public static double Floor (double a) => System.Math.Floor (a);
	}
}
