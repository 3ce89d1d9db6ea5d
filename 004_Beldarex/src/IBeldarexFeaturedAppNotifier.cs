using System;
using Android.Runtime;

namespace Beldarex {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.beldarex']/interface[@name='BeldarexFeaturedAppNotifier']"
	[Register ("com/beldarex/BeldarexFeaturedAppNotifier", "", "Beldarex.IBeldarexFeaturedAppNotifierInvoker")]
	public interface IBeldarexFeaturedAppNotifier : IJavaObject {

		// Metadata.xml XPath method reference: path="/api/package[@name='com.beldarex']/interface[@name='BeldarexFeaturedAppNotifier']/method[@name='getFeaturedAppResponse' and count(parameter)=1 and parameter[1][@type='com.beldarex.BeldarexFeaturedAppObject']]"
		[Register ("getFeaturedAppResponse", "(Lcom/beldarex/BeldarexFeaturedAppObject;)V", "GetGetFeaturedAppResponse_Lcom_beldarex_BeldarexFeaturedAppObject_Handler:Beldarex.IBeldarexFeaturedAppNotifierInvoker, BelsaVex")]
		void GetFeaturedAppResponse (global::Beldarex.BeldarexFeaturedAppObject featuredAppObject);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.beldarex']/interface[@name='BeldarexFeaturedAppNotifier']/method[@name='getFeaturedAppResponseFailed' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("getFeaturedAppResponseFailed", "(Ljava/lang/String;)V", "GetGetFeaturedAppResponseFailed_Ljava_lang_String_Handler:Beldarex.IBeldarexFeaturedAppNotifierInvoker, BelsaVex")]
		void GetFeaturedAppResponseFailed (string p0);
	}
}
