// Stand-in of the leaderboard storage host that LeaderBoardService reads: a plain HTTP file server
// on this machine that serves one Leaderboard.xml, given as input, gzip-compressed, at
// /leaderboard/<file name>. Start: dotnet LeaderboardServer.dll <path to Leaderboard.xml> <port>; it serves
// until it is ended with Ctrl+C or a signal.
using System;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Threading;
using System.Threading.Tasks;

namespace LeaderboardServer
{
    public class LeaderboardServer : IDisposable
    {
        private readonly HttpListener _listener = new HttpListener();
        private readonly string _file;
        private readonly string _path;

        /// <summary>
        /// Serves the file on the loopback addresses of the port; the file is read again for every
        /// request, so a changed file is served as it now is.
        /// </summary>
        public LeaderboardServer(string file, int port)
        {
            _file = file;
            _path = "/leaderboard/" + Path.GetFileName(file);
            _listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            _listener.Prefixes.Add("http://localhost:" + port + "/");
        }

        public void Start()
        {
            _listener.Start();
            Task.Run(Serve);
        }

        public void Dispose()
        {
            _listener.Close();
        }

        private async Task Serve()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = await _listener.GetContextAsync();
                }
                catch (Exception) when (!_listener.IsListening)
                {
                    return;
                }

                using (HttpListenerResponse response = context.Response)
                {
                    if (context.Request.HttpMethod != "GET" || context.Request.Url.AbsolutePath != _path || !File.Exists(_file))
                    {
                        response.StatusCode = (int)HttpStatusCode.NotFound;
                        continue;
                    }

                    var body = new MemoryStream();
                    using (var gzip = new GZipStream(body, CompressionMode.Compress, true))
                    using (var file = File.OpenRead(_file))
                    {
                        file.CopyTo(gzip);
                    }

                    response.ContentType = "text/xml";
                    response.AddHeader("Content-Encoding", "gzip");
                    response.ContentLength64 = body.Length;
                    body.Position = 0;
                    body.CopyTo(response.OutputStream);
                }
            }
        }

        public static void Main(string[] args)
        {
            if (args.Length != 2)
            {
                Console.Error.WriteLine("usage: LeaderboardServer <path to Leaderboard.xml> <port>");
                Environment.Exit(2);
            }

            using (var server = new LeaderboardServer(Path.GetFullPath(args[0]), int.Parse(args[1])))
            {
                server.Start();
                Console.WriteLine("Serving " + args[0] + " at http://127.0.0.1:" + args[1] + "/leaderboard/" + Path.GetFileName(args[0]) + " (Ctrl+C stops)");
                Thread.Sleep(Timeout.Infinite);
            }
        }
    }
}
