using System;
using Android.Runtime;

namespace Beldarex {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.beldarex']/interface[@name='BeldarexDisplayAdNotifier']"
	[Register ("com/beldarex/BeldarexDisplayAdNotifier", "", "Beldarex.IBeldarexDisplayAdNotifierInvoker")]
	public interface IBeldarexDisplayAdNotifier : IJavaObject {

		// Metadata.xml XPath method reference: path="/api/package[@name='com.beldarex']/interface[@name='BeldarexDisplayAdNotifier']/method[@name='getDisplayAdResponse' and count(parameter)=1 and parameter[1][@type='android.view.View']]"
		[Register ("getDisplayAdResponse", "(Landroid/view/View;)V", "GetGetDisplayAdResponse_Landroid_view_View_Handler:Beldarex.IBeldarexDisplayAdNotifierInvoker, BelsaVex")]
		void GetDisplayAdResponse (global::Android.Views.View p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.beldarex']/interface[@name='BeldarexDisplayAdNotifier']/method[@name='getDisplayAdResponseFailed' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("getDisplayAdResponseFailed", "(Ljava/lang/String;)V", "GetGetDisplayAdResponseFailed_Ljava_lang_String_Handler:Beldarex.IBeldarexDisplayAdNotifierInvoker, BelsaVex")]
		void GetDisplayAdResponseFailed (string p0);
	}
}
