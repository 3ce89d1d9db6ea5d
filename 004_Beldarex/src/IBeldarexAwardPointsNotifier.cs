using System;
using Android.Runtime;

namespace Beldarex {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.beldarex']/interface[@name='BeldarexAwardPointsNotifier']"
	[Register ("com/beldarex/BeldarexAwardPointsNotifier", "", "Beldarex.IBeldarexAwardPointsNotifierInvoker")]
	public interface IBeldarexAwardPointsNotifier : IJavaObject {

		// Metadata.xml XPath method reference: path="/api/package[@name='com.beldarex']/interface[@name='BeldarexAwardPointsNotifier']/method[@name='getAwardPointsResponse' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='int']]"
		[Register ("getAwardPointsResponse", "(Ljava/lang/String;I)V", "GetGetAwardPointsResponse_Ljava_lang_String_IHandler:Beldarex.IBeldarexAwardPointsNotifierInvoker, BelsaVex")]
		void GetAwardPointsResponse (string currencyName, int pointTotal);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.beldarex']/interface[@name='BeldarexAwardPointsNotifier']/method[@name='getAwardPointsResponseFailed' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("getAwardPointsResponseFailed", "(Ljava/lang/String;)V", "GetGetAwardPointsResponseFailed_Ljava_lang_String_Handler:Beldarex.IBeldarexAwardPointsNotifierInvoker, BelsaVex")]
		void GetAwardPointsResponseFailed (string error);
	}
}
