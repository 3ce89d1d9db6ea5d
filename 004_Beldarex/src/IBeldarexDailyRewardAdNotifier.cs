using Android.Runtime;

namespace Beldarex {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.beldarex']/interface[@name='BeldarexDailyRewardAdNotifier']"
	[Register ("com/beldarex/BeldarexDailyRewardAdNotifier", "", "Beldarex.IBeldarexDailyRewardAdNotifierInvoker")]
	public interface IBeldarexDailyRewardAdNotifier : IJavaObject {

		// Metadata.xml XPath method reference: path="/api/package[@name='com.beldarex']/interface[@name='BeldarexDailyRewardAdNotifier']/method[@name='getDailyRewardAdResponse' and count(parameter)=0]"
		[Register ("getDailyRewardAdResponse", "()V", "GetGetDailyRewardAdResponseHandler:Beldarex.IBeldarexDailyRewardAdNotifierInvoker, BelsaVex")]
		void GetDailyRewardAdResponse ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.beldarex']/interface[@name='BeldarexDailyRewardAdNotifier']/method[@name='getDailyRewardAdResponseFailed' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("getDailyRewardAdResponseFailed", "(I)V", "GetGetDailyRewardAdResponseFailed_IHandler:Beldarex.IBeldarexDailyRewardAdNotifierInvoker, BelsaVex")]
		void GetDailyRewardAdResponseFailed (int p0);
	}
}
