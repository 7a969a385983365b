using Android.Runtime;
using Java.Interop;

namespace AE.Selvelia.Sport.UI.Utils.Sticky_header {
	// Metadata.xml XPath interface reference: path="/api/package[@name='ae.selvelia.sport.ui.utils.sticky_header']/interface[@name='StickyHeaderInterface']"
	[Register ("ae/selvelia/sport/ui/utils/sticky_header/StickyHeaderInterface", "", "AE.Selvelia.Sport.UI.Utils.Sticky_header.IStickyHeaderInterfaceInvoker")]
	public partial interface IStickyHeaderInterface : IJavaObject, IJavaPeerable {
		// Metadata.xml XPath method reference: path="/api/package[@name='ae.selvelia.sport.ui.utils.sticky_header']/interface[@name='StickyHeaderInterface']/method[@name='bindHeaderData' and count(parameter)=2 and parameter[1][@type='android.view.View'] and parameter[2][@type='int']]"
		[Register ("bindHeaderData", "(Landroid/view/View;I)V", "GetBindHeaderData_Landroid_view_View_IHandler:AE.Selvelia.Sport.UI.Utils.Sticky_header.IStickyHeaderInterfaceInvoker, Messenger.Widgets.Android.Sport")]
		void BindHeaderData (Android.Views.View header, int headerPosition);

		// Metadata.xml XPath method reference: path="/api/package[@name='ae.selvelia.sport.ui.utils.sticky_header']/interface[@name='StickyHeaderInterface']/method[@name='getHeaderLayout' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("getHeaderLayout", "(I)I", "GetGetHeaderLayout_IHandler:AE.Selvelia.Sport.UI.Utils.Sticky_header.IStickyHeaderInterfaceInvoker, Messenger.Widgets.Android.Sport")]
		int GetHeaderLayout (int headerPosition);

		// Metadata.xml XPath method reference: path="/api/package[@name='ae.selvelia.sport.ui.utils.sticky_header']/interface[@name='StickyHeaderInterface']/method[@name='getHeaderPositionForItem' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("getHeaderPositionForItem", "(I)I", "GetGetHeaderPositionForItem_IHandler:AE.Selvelia.Sport.UI.Utils.Sticky_header.IStickyHeaderInterfaceInvoker, Messenger.Widgets.Android.Sport")]
		int GetHeaderPositionForItem (int itemPosition);

		// Metadata.xml XPath method reference: path="/api/package[@name='ae.selvelia.sport.ui.utils.sticky_header']/interface[@name='StickyHeaderInterface']/method[@name='isHeader' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("isHeader", "(I)Z", "GetIsHeader_IHandler:AE.Selvelia.Sport.UI.Utils.Sticky_header.IStickyHeaderInterfaceInvoker, Messenger.Widgets.Android.Sport")]
		bool IsHeader (int itemPosition);
	}
}
