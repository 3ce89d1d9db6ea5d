using Android.Runtime;

namespace Beldarex {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.beldarex']/interface[@name='BeldarexEarnedPointsNotifier']"
	[Register ("com/beldarex/BeldarexEarnedPointsNotifier", "", "Beldarex.IBeldarexEarnedPointsNotifierInvoker")]
	public interface IBeldarexEarnedPointsNotifier : IJavaObject {

		// Metadata.xml XPath method reference: path="/api/package[@name='com.beldarex']/interface[@name='BeldarexEarnedPointsNotifier']/method[@name='earnedTapPoints' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("earnedTapPoints", "(I)V", "GetEarnedTapPoints_IHandler:Beldarex.IBeldarexEarnedPointsNotifierInvoker, BelsaVex")]
		void EarnedTapPoints (int enableCurrencySelector);
	}
}
