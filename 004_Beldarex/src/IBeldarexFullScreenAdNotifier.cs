using Android.Runtime;

namespace Beldarex {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.beldarex']/interface[@name='BeldarexFullScreenAdNotifier']"
	[Register ("com/beldarex/BeldarexFullScreenAdNotifier", "", "Beldarex.IBeldarexFullScreenAdNotifierInvoker")]
	public interface IBeldarexFullScreenAdNotifier : IJavaObject {

		// Metadata.xml XPath method reference: path="/api/package[@name='com.beldarex']/interface[@name='BeldarexFullScreenAdNotifier']/method[@name='getFullScreenAdResponse' and count(parameter)=0]"
		[Register ("getFullScreenAdResponse", "()V", "GetGetFullScreenAdResponseHandler:Beldarex.IBeldarexFullScreenAdNotifierInvoker, BelsaVex")]
		void GetFullScreenAdResponse ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.beldarex']/interface[@name='BeldarexFullScreenAdNotifier']/method[@name='getFullScreenAdResponseFailed' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("getFullScreenAdResponseFailed", "(I)V", "GetGetFullScreenAdResponseFailed_IHandler:Beldarex.IBeldarexFullScreenAdNotifierInvoker, BelsaVex")]
		void GetFullScreenAdResponseFailed (int error);
	}
}
