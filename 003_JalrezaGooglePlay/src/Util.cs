/*
 * Small static helpers for the Google Play code: one writes a message to the Android log, and one
 * turns a numeric billing response code into readable text for messages.
 */
namespace Jalreza.GooglePlay
{
    public static class Util
    {
        /// <summary>
        /// Debug is the only member, so a LogType argument cannot select any other level.
        /// </summary>
        public enum LogType
        {
            Debug
        }

        /// <summary>
        /// Writes to the Android log under the given tag, at debug level (the one level callers use).
        /// </summary>
        public static void Log(string message, LogType type, string tag)
        {
            // The type argument is never read, so every call goes to the debug log whatever
            // LogType is passed.
            Android.Util.Log.Debug(tag, message);
        }

        /// <summary>
        /// What a billing response code means, as Google Play's billing reference describes it.
        /// </summary>
        public static string GetResponseDesc(int code)
        {
            // Casting an int to an enum does not fail in C#, so any code is accepted, and a value
            // that matches no case falls through to the default branch.
            switch ((InAppPurchasing.BillingResponseCodes)code)
            {
                case InAppPurchasing.BillingResponseCodes.RESULT_OK:
                    return "Success.";
                case InAppPurchasing.BillingResponseCodes.USER_CANCELED:
                    return "User pressed back or canceled a dialog.";
                case InAppPurchasing.BillingResponseCodes.SERVICE_UNAVAILABLE:
                    return "Network connection is down.";
                case InAppPurchasing.BillingResponseCodes.BILLING_UNAVAILABLE:
                    return "Billing API version is not supported for the type requested.";
                case InAppPurchasing.BillingResponseCodes.ITEM_UNAVAILABLE:
                    return "Requested product is not available for purchase.";
                case InAppPurchasing.BillingResponseCodes.DEVELOPER_ERROR:
                    return "Invalid arguments provided to the API.";
                case InAppPurchasing.BillingResponseCodes.ERROR:
                    return "Fatal error during the API action.";
                case InAppPurchasing.BillingResponseCodes.ITEM_ALREADY_OWNED:
                    return "Failure to purchase since item is already owned.";
                case InAppPurchasing.BillingResponseCodes.ITEM_NOT_OWNED:
                    return "Failure to consume since item is not owned.";
                default:
                    // Keeps the raw number in the text: a code of 99 that matches no case gives
                    // "Unknown response code: 99."
                    return "Unknown response code: " + code + ".";
            }
        }
    }
}
