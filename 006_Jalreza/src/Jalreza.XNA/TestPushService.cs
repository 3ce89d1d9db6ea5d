namespace Jalreza.XNA
{
    /// <summary>
    /// The push service used when the platform registers none: there is no hub to register with
    /// and no notification is shown.
    /// </summary>
    public class TestPushService : PushService
    {
        public override void Start(object token)
        {
        }
    }
}
