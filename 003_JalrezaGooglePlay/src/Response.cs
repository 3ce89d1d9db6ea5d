/*
 * Carries a billing response code and its message text; Success is true only for RESULT_OK.
 */
using Android.Runtime;

namespace Jalreza.GooglePlay
{
	public class Response
	{
		private int _responseCode;
		private string _message;

		/// <summary>
		/// The parameterless constructor means success, with a fixed message.
		/// </summary>
		public Response()
		{
			_responseCode = (int)InAppPurchasing.BillingResponseCodes.RESULT_OK;
			_message = "Success.";
		}

		public Response(int responseCode)
		{
			_responseCode = responseCode;
			// The message text comes from Util.GetResponseDesc for the given code.
			_message = Util.GetResponseDesc(responseCode);
		}

		public string Message
		{
			get { return _message; }
		}

		public int ResponseCode
		{
			get { return _responseCode; }
		}

		public bool Success
		{
			get
			{
				return ResponseCode == (int)InAppPurchasing.BillingResponseCodes.RESULT_OK;
			}
		}
	}
}
