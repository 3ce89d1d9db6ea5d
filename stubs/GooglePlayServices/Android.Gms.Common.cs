// Stand-in of Google Play services (Xamarin binding, Android.Gms.Common): the device's Google account. Nobody is
// signed in to the game at first, so a connect answers "sign-in required"; its resolution is Play services' sign-in
// screen, which here signs in the device's local player and answers Ok, after which a connect succeeds.
using System;
using Android.App;
using Android.Content;

namespace Android.Gms.Common
{
    public class ConnectionResult : Java.Lang.Object
    {
        public const int Success = 0;
        public const int SignInRequired = 4;

        readonly int _errorCode;

        public ConnectionResult(int errorCode)
        {
            _errorCode = errorCode;
        }

        /// <summary>
        /// A missing sign-in is resolved by the sign-in screen.
        /// </summary>
        public virtual bool HasResolution
        {
            get { return _errorCode == SignInRequired; }
        }

        /// <summary>
        /// The sign-in screen: the player signs in as the device's local player, and the activity gets Ok.
        /// </summary>
        public virtual void StartResolutionForResult(Activity activity, int requestCode)
        {
            if (!HasResolution)
                throw new InvalidOperationException("No resolution.");
            Apis.GoogleApiClientBuilder.SignedIn = true;
            activity.DispatchActivityResult(requestCode, Result.Ok, null);
        }

        public override string ToString()
        {
            return "ConnectionResult{statusCode=" + _errorCode + ", resolution=" + (HasResolution ? "sign-in" : "null") + "}";
        }
    }

    /// <summary>
    /// Play services count as installed, so callers go on to connect.
    /// </summary>
    public sealed class GooglePlayServicesUtil : Java.Lang.Object
    {
        public static int IsGooglePlayServicesAvailable(Context context)
        {
            return ConnectionResult.Success;
        }

        public static bool IsUserRecoverableError(int errorCode)
        {
            return false;
        }

        public static Dialog GetErrorDialog(int errorCode, Activity activity, int requestCode)
        {
            return new Dialog(activity, 0);
        }
    }

    public interface IGooglePlayServicesClientOnConnectionFailedListener : Android.Runtime.IJavaObject
    {
        void OnConnectionFailed(ConnectionResult result);
    }
}

namespace Android.Gms.Common.Apis
{
    public class Api : Java.Lang.Object
    {
    }

    public sealed class Scope : Java.Lang.Object
    {
        public Scope(string scopeUri)
        {
        }
    }

    public interface IGoogleApiClient : Android.Runtime.IJavaObject
    {
        bool IsConnected { get; }
        void Connect();
        void Disconnect();
    }

    public interface IGoogleApiClientConnectionCallbacks : Android.Runtime.IJavaObject
    {
        void OnConnected(Android.OS.Bundle connectionHint);
        void OnConnectionSuspended(int cause);
    }

    public interface IGoogleApiClientOnConnectionFailedListener : Android.Runtime.IJavaObject
    {
        void OnConnectionFailed(ConnectionResult result);
    }

    public sealed class GoogleApiClientBuilder : Java.Lang.Object
    {
        /// <summary>
        /// Whether the player has signed in to the game on this device (through the sign-in screen).
        /// </summary>
        internal static bool SignedIn;

        readonly IGoogleApiClientConnectionCallbacks _connectedListener;
        readonly IGoogleApiClientOnConnectionFailedListener _failedListener;

        public GoogleApiClientBuilder(Context context, IGoogleApiClientConnectionCallbacks connectedListener, IGoogleApiClientOnConnectionFailedListener connectionFailedListener)
        {
            _connectedListener = connectedListener;
            _failedListener = connectionFailedListener;
        }

        public GoogleApiClientBuilder AddApi(Api api)
        {
            return this;
        }

        public GoogleApiClientBuilder AddScope(Scope scope)
        {
            return this;
        }

        public GoogleApiClientBuilder SetGravityForPopups(int gravityForPopups)
        {
            return this;
        }

        public IGoogleApiClient Build()
        {
            return new LocalClient(_connectedListener, _failedListener);
        }

        /// <summary>
        /// Connects once the player has signed in; before that each Connect reports that a sign-in is required.
        /// </summary>
        sealed class LocalClient : Java.Lang.Object, IGoogleApiClient
        {
            readonly IGoogleApiClientConnectionCallbacks _connectedListener;
            readonly IGoogleApiClientOnConnectionFailedListener _failedListener;

            public LocalClient(IGoogleApiClientConnectionCallbacks connectedListener, IGoogleApiClientOnConnectionFailedListener failedListener)
            {
                _connectedListener = connectedListener;
                _failedListener = failedListener;
            }

            public bool IsConnected { get; private set; }

            public void Connect()
            {
                if (IsConnected)
                    return;
                if (!SignedIn)
                {
                    _failedListener.OnConnectionFailed(new ConnectionResult(ConnectionResult.SignInRequired));
                    return;
                }
                IsConnected = true;
                _connectedListener.OnConnected(null);
            }

            public void Disconnect()
            {
                IsConnected = false;
            }
        }
    }
}
