/*
 * Holds a standard and a hardcore list of scores in one XML-serializable container. The service
 * downloads the leaderboard with an HTTP GET, gunzips the response body and deserializes it into
 * that container on a task, so callers await or continue on the result.
 */
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Xml.Serialization;
using System.Threading.Tasks;
using System.Net;

namespace BattlePillars.XNA
{
	public class Leaderboards
	{
		public List<LeaderboardScore> StandardList;
		public List<LeaderboardScore> HardcoreList;

		public Leaderboards()
		{
			StandardList = new List<LeaderboardScore>();
			HardcoreList = new List<LeaderboardScore>();
		}

		/// <summary>
		/// The flag only picks the target list; scores are appended unsorted and duplicates are
		/// kept.
		/// </summary>
		public void AddScore(int score, string name, string facebookID, bool hardcore = false)
		{
			if (!hardcore)
			    StandardList.Add(new LeaderboardScore() { Score = score, Name = name, FacebookID = facebookID });
			else
                HardcoreList.Add(new LeaderboardScore() { Score = score, Name = name, FacebookID = facebookID });
		}
	}

	public class LeaderboardScore
	{
		public int Score;
		public string Name;
		public string FacebookID;
	}

	public class LeaderBoardService
	{
		/// <summary>
		/// Built once per service instance and reused for every download.
		/// </summary>
		private XmlSerializer _serializer = new XmlSerializer (typeof(Leaderboards));
		
		/// <summary>
		/// The address is the app's string resource LeaderboardUrl.
		/// </summary>
		public Task<Leaderboards> GetLeaderboard() { 
			string url = Microsoft.Xna.Framework.Game.Activity.Resources.GetString(Resource.String.LeaderboardUrl);
			var request = WebRequest.Create(url) as HttpWebRequest;
			request.Method = "GET";
			request.Timeout = 15000;
			
			// FromAsync turns the Begin/End pair into a task; if the request fails, t.Result
			// rethrows the error inside the continuation.
			return Task.Factory
				.FromAsync<WebResponse>(request.BeginGetResponse(null, null), request.EndGetResponse)
				.ContinueWith<Leaderboards>((t) =>
			{
				using (var response = t.Result as HttpWebResponse) {
					using (var stream = response.GetResponseStream())
					{
						// The body must be gzip-compressed XML; it is decompressed while being
						// read, and the nested using blocks dispose the streams innermost first.
						using (var zipStream = new GZipStream(stream, CompressionMode.Decompress))
						{
							return _serializer.Deserialize(zipStream) as Leaderboards;
						}
					}
				}
			});
		}
	}
}
