// Stand-in for the Facebook SDK (login and link sharing). A login the player asks for succeeds for the device's
// local user, who stays signed in until logout; a share completes on the device, as nothing here posts it.
using System;
using System.Threading.Tasks;

namespace Facebook
{
    public class FacebookUser
    {
        public string Id { get; set; }
        public string Email { get; set; }
    }

    public static class FacebookSdk
    {
        public static FacebookUser CurrentUser { get; private set; }

        public static Task<FacebookUser> LogIn(params string[] permissions)
        {
            CurrentUser = new FacebookUser { Id = Environment.UserName, Email = Environment.UserName + "@localhost" };
            return Task.FromResult(CurrentUser);
        }

        public static Task LogOut()
        {
            CurrentUser = null;
            return Task.CompletedTask;
        }

        public static Task ShareLink(string link, string picture, string name, string description)
        {
            return Task.CompletedTask;
        }
    }
}
