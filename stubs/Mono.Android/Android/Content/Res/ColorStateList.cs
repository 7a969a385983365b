// Android host stand-in: android.content.res.ColorStateList holding one colour for every state.
using Android.Runtime;

namespace Android.Content.Res
{
	[Register ("android/content/res/ColorStateList", DoNotGenerateAcw = true)]
	public partial class ColorStateList : Java.Lang.Object
	{
		readonly int color;
		/// <summary>
		/// Unlike Android, only ValueOf builds one; there is no states-and-colours constructor.
		/// </summary>
		ColorStateList (int color) : base (Java.Interop.HandleTable.NewHandle (), JniHandleOwnership.TransferLocalRef) { this.color = color; }
		public static ColorStateList ValueOf (Android.Graphics.Color color) => new ColorStateList (color.ToArgb ());
		public int DefaultColor => color;
		public int GetColorForState (int [] stateSet, int defaultColor) => color;
	}
}
