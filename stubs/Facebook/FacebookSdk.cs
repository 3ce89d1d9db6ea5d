// Stand-in for the Facebook SDK (login and link sharing). Nobody is ever signed in here: login
// is refused, logout succeeds, and nothing can be shared.
using System.Threading;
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
        public static FacebookUser CurrentUser
        {
            get { return null; }
        }

        public static Task<FacebookUser> LogIn(params string[] permissions)
        {
            return Task.FromCanceled<FacebookUser>(new CancellationToken(true));
        }

        public static Task LogOut()
        {
            return Task.CompletedTask;
        }

        public static Task ShareLink(string link, string picture, string name, string description)
        {
            return Task.FromCanceled(new CancellationToken(true));
        }
    }
}
