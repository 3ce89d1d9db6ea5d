using Android.Runtime;

namespace Beldarex {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.beldarex']/interface[@name='BeldarexVideoNotifier']"
	[Register ("com/beldarex/BeldarexVideoNotifier", "", "Beldarex.IBeldarexVideoNotifierInvoker")]
	public interface IBeldarexVideoNotifier : IJavaObject {

		// Metadata.xml XPath method reference: path="/api/package[@name='com.beldarex']/interface[@name='BeldarexVideoNotifier']/method[@name='videoComplete' and count(parameter)=0]"
		[Register ("videoComplete", "()V", "GetVideoCompleteHandler:Beldarex.IBeldarexVideoNotifierInvoker, BelsaVex")]
		void VideoComplete ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.beldarex']/interface[@name='BeldarexVideoNotifier']/method[@name='videoError' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("videoError", "(I)V", "GetVideoError_IHandler:Beldarex.IBeldarexVideoNotifierInvoker, BelsaVex")]
		void VideoError (int statusCode);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.beldarex']/interface[@name='BeldarexVideoNotifier']/method[@name='videoStart' and count(parameter)=0]"
		[Register ("videoStart", "()V", "GetVideoStartHandler:Beldarex.IBeldarexVideoNotifierInvoker, BelsaVex")]
		void VideoStart ();
	}
}
