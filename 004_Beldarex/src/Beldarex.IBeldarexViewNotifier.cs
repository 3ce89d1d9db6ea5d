/*
 * Declares a Java-bound callback interface with four methods, named for a view opening or closing,
 * each taking an int view type.
 */
using Android.Graphics;
using Android.Runtime;
using Android.Views;

namespace Beldarex {
	/// <summary>
	/// Maps the interface to its Java type; the last argument names the invoker class that wraps
	/// Java-side implementations.
	/// </summary>
	[global::Android.Runtime.Register ("com/beldarex/BeldarexViewNotifier", "", "Beldarex.IBeldarexViewNotifierInvoker")]
	public interface IBeldarexViewNotifier : Android.Runtime.IJavaObject {
		/// <summary>
		/// "(I)V" is the JNI signature for one int parameter and a void return.
		/// </summary>
		[global::Android.Runtime.Register ("viewDidClose", "(I)V", "GetViewDidClose_IHandler:Beldarex.IBeldarexViewNotifierInvoker, BelsaVex")]
		void ViewDidClose (int viewType);
		[global::Android.Runtime.Register ("viewDidOpen", "(I)V", "GetViewDidOpen_IHandler:Beldarex.IBeldarexViewNotifierInvoker, BelsaVex")]
		void ViewDidOpen (int viewType);
		[global::Android.Runtime.Register ("viewWillClose", "(I)V", "GetViewWillClose_IHandler:Beldarex.IBeldarexViewNotifierInvoker, BelsaVex")]
		void ViewWillClose (int viewType);
		[global::Android.Runtime.Register ("viewWillOpen", "(I)V", "GetViewWillOpen_IHandler:Beldarex.IBeldarexViewNotifierInvoker, BelsaVex")]
		void ViewWillOpen (int viewType);
	}
}
