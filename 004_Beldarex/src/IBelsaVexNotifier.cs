using Android.Runtime;

namespace Beldarex {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.beldarex']/interface[@name='BelsaVexNotifier']"
	[Register ("com/beldarex/BelsaVexNotifier", "", "Beldarex.IBelsaVexNotifierInvoker")]
	public interface IBelsaVexNotifier : IJavaObject {

		// Metadata.xml XPath method reference: path="/api/package[@name='com.beldarex']/interface[@name='BelsaVexNotifier']/method[@name='connectFail' and count(parameter)=0]"
		[Register ("connectFail", "()V", "GetConnectFailHandler:Beldarex.IBelsaVexNotifierInvoker, BelsaVex")]
		void ConnectFail ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.beldarex']/interface[@name='BelsaVexNotifier']/method[@name='connectSuccess' and count(parameter)=0]"
		[Register ("connectSuccess", "()V", "GetConnectSuccessHandler:Beldarex.IBelsaVexNotifierInvoker, BelsaVex")]
		void ConnectSuccess ();
	}
}
