using System.Threading.Tasks;
using Jalreza.GooglePlay;
using Android.Content;
using Android.OS;
using Android.Util;
using Android.App;
using Android.Runtime;
using Android.Content.PM;
using Java.Lang;
using Java.Util;
using Android.Graphics;
using Android.Net;
using Java.IO;

namespace Jalreza.GooglePlay
{
	/// <summary>
	/// Base request class
	/// </summary>
	public abstract class BillingRequest<T> : IBillingRequest where T : Response
	{
		public int Id
		{
			get; private set;
		}

		public TaskCompletionSource<T> TaskSource
		{
			get; set;
		}

		/// <summary>
		/// A static field in a generic class is separate for each T. Ids count 1, 2, 3 per response
		/// type, so requests of different types can share an Id.
		/// </summary>
		private static int _requestId = 0;

		public BillingRequest()
		{
			Id = ++_requestId;
		}

		/// <summary>
		/// Executes the specified action in service context
		/// </summary>
		/// <param name="service">Service.</param>
		public abstract Task<T> Execute(InAppPurchasing service);
	}
}
