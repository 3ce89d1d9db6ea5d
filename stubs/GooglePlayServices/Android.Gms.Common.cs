// Stand-in of Google Play services (Xamarin binding, Android.Gms.Common): no Google account signs in here.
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
        /// No sign-in screen exists here to resolve a failure.
        /// </summary>
        public virtual bool HasResolution
        {
            get { return false; }
        }

        public virtual void StartResolutionForResult(Activity activity, int requestCode)
        {
            throw new InvalidOperationException("No resolution.");
        }

        public override string ToString()
        {
            return "ConnectionResult{statusCode=" + _errorCode + ", resolution=null}";
        }
    }

    /// <summary>
    /// Play services count as installed, so callers go on to connect, and signing in is what fails.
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
        readonly IGoogleApiClientOnConnectionFailedListener _failedListener;

        public GoogleApiClientBuilder(Context context, IGoogleApiClientConnectionCallbacks connectedListener, IGoogleApiClientOnConnectionFailedListener connectionFailedListener)
        {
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
            return new SignedOutClient(_failedListener);
        }

        /// <summary>
        /// Never connects: each Connect reports a sign-in failure that has no resolution.
        /// </summary>
        sealed class SignedOutClient : Java.Lang.Object, IGoogleApiClient
        {
            readonly IGoogleApiClientOnConnectionFailedListener _failedListener;

            public SignedOutClient(IGoogleApiClientOnConnectionFailedListener failedListener)
            {
                _failedListener = failedListener;
            }

            public bool IsConnected
            {
                get { return false; }
            }

            public void Connect()
            {
                _failedListener.OnConnectionFailed(new ConnectionResult(ConnectionResult.SignInRequired));
            }

            public void Disconnect()
            {
            }
        }
    }
}
