/*
 * Thin wrapper over the static FacebookSdk: sign-in, sign-out and sharing return the SDK's tasks
 * for callers to await. UserId and Email read FacebookSdk.CurrentUser on every access.
 */
using System.Threading.Tasks;
using Facebook;

namespace Jalreza.XNA
{
    /// <summary>
    /// The player's Facebook account: sign-in, the signed-in user and link sharing. UserId and
    /// Email are null while nobody is signed in.
    /// </summary>
    public class FacebookService
    {
        private readonly JalrezaGame _game;

        public FacebookService(JalrezaGame game)
        {
            _game = game;
        }

        public string UserId
        {
            get { return FacebookSdk.CurrentUser != null ? FacebookSdk.CurrentUser.Id : null; }
        }

        public string Email
        {
            get { return FacebookSdk.CurrentUser != null ? FacebookSdk.CurrentUser.Email : null; }
        }

        public string FanPageId { get; set; }

        public string FanPageName { get; set; }

        public Task Login()
        {
            // Requests the "email" permission along with sign-in.
            return FacebookSdk.LogIn("email");
        }

        public Task Logout()
        {
            return FacebookSdk.LogOut();
        }

        public void OpenFanPage()
        {
            // Goes through FileService.OpenUrl. FanPageId should be set first: if it is null, the
            // address is just the Facebook home page.
            _game.Services.GetService<FileService>().OpenUrl("https://www.facebook.com/" + FanPageId);
        }

        public Task Share(string link, string picture, string name, string description)
        {
            return FacebookSdk.ShareLink(link, picture, name, description);
        }
    }
}
