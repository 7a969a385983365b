using Android.Runtime;
using Java.Interop;

namespace AE.Selvelia.Shared.Utils.Paging
{
	/// <summary>
	/// Source of the pages a Pager loads. Generic on the Java side; no member of it is called from
	/// managed code.
	/// </summary>
	[global::Android.Runtime.Register ("ae/selvelia/shared/utils/paging/DataSource", "", "")]
	[global::Java.Interop.JavaTypeParameters (new string [] {"TData", })]
	public partial interface IDataSource : IJavaObject, IJavaPeerable {
	}
}
