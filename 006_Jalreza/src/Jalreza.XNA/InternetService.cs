using System.Net.NetworkInformation;

namespace Jalreza.XNA
{
    /// <summary>
    /// Tells whether the device has a network connection.
    /// </summary>
    public class InternetService
    {
        public bool IsOnline()
        {
            return NetworkInterface.GetIsNetworkAvailable();
        }
    }
}
