using System;
using Android.Runtime;

namespace Beldarex {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.beldarex']/interface[@name='BeldarexNotifier']"
	[Register ("com/beldarex/BeldarexNotifier", "", "Beldarex.IBeldarexNotifierInvoker")]
	public interface IBeldarexNotifier : IJavaObject {

		// Metadata.xml XPath method reference: path="/api/package[@name='com.beldarex']/interface[@name='BeldarexNotifier']/method[@name='getUpdatePoints' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='int']]"
		[Register ("getUpdatePoints", "(Ljava/lang/String;I)V", "GetGetUpdatePoints_Ljava_lang_String_IHandler:Beldarex.IBeldarexNotifierInvoker, BelsaVex")]
		void GetUpdatePoints (string currencyName, int pointTotal);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.beldarex']/interface[@name='BeldarexNotifier']/method[@name='getUpdatePointsFailed' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("getUpdatePointsFailed", "(Ljava/lang/String;)V", "GetGetUpdatePointsFailed_Ljava_lang_String_Handler:Beldarex.IBeldarexNotifierInvoker, BelsaVex")]
		void GetUpdatePointsFailed (string error);
	}
}
