// Android host stand-in: Java.Lang.Object's explicit conversion to int (a boxed java.lang.Integer / Number).
namespace Java.Lang
{
	public partial class Object
	{
		public static explicit operator int (Object value) => value is Integer i ? i.IntValue () : throw new System.InvalidCastException ($"Unable to convert {value?.GetType ().Name ?? "null"} to int.");
	}
}
