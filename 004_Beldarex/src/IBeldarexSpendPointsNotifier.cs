using System;
using Android.Runtime;

namespace Beldarex {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.beldarex']/interface[@name='BeldarexSpendPointsNotifier']"
	[Register ("com/beldarex/BeldarexSpendPointsNotifier", "", "Beldarex.IBeldarexSpendPointsNotifierInvoker")]
	public interface IBeldarexSpendPointsNotifier : IJavaObject {

		// Metadata.xml XPath method reference: path="/api/package[@name='com.beldarex']/interface[@name='BeldarexSpendPointsNotifier']/method[@name='getSpendPointsResponse' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='int']]"
		[Register ("getSpendPointsResponse", "(Ljava/lang/String;I)V", "GetGetSpendPointsResponse_Ljava_lang_String_IHandler:Beldarex.IBeldarexSpendPointsNotifierInvoker, BelsaVex")]
		void GetSpendPointsResponse (string currencyName, int pointTotal);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.beldarex']/interface[@name='BeldarexSpendPointsNotifier']/method[@name='getSpendPointsResponseFailed' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("getSpendPointsResponseFailed", "(Ljava/lang/String;)V", "GetGetSpendPointsResponseFailed_Ljava_lang_String_Handler:Beldarex.IBeldarexSpendPointsNotifierInvoker, BelsaVex")]
		void GetSpendPointsResponseFailed (string error);
	}
}
