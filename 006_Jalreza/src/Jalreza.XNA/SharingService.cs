using System.Threading;
using System.Threading.Tasks;
using Android.Content;
using Microsoft.Xna.Framework;

namespace Jalreza.XNA
{
    /// <summary>
    /// Shares text through the system's share sheet. Android does not tell whether the player
    /// went on to share, so the task completes once the sheet is open. With no activity the
    /// share is cancelled.
    /// </summary>
    public class SharingService
    {
        /// <summary>
        /// Only the text is shared; a share sheet takes pictures as local files, not by address,
        /// so imageUrl is not sent.
        /// </summary>
        public Task Share(string imageUrl, string text)
        {
            if (Game.Activity == null)
                return Task.FromCanceled(new CancellationToken(true));

            var intent = new Intent(Intent.ActionSend);
            intent.SetType("text/plain");
            intent.PutExtra(Intent.ExtraText, text);
            Game.Activity.StartActivity(Intent.CreateChooser(intent, (string)null));
            return Task.CompletedTask;
        }
    }
}
