// Android host stand-in: java.lang.CharSequence's length.
namespace Java.Lang
{
	public partial interface ICharSequence
	{
		int Length ();
	}
}
