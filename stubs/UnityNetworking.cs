// Stand-in for Unity's UnityWebRequest (UnityEngine.Networking) and for the game's content server:
// no network. Requests to http://localhost/ are answered from the ContentServer folder beside the
// program (blank placeholder bundles); any other host does not answer.
using System;
using System.IO;

namespace UnityEngine.Networking
{
    public class UnityWebRequest
    {
        public enum Result { InProgress, Success, ConnectionError, ProtocolError }

        public static string contentServerFolder = System.IO.Path.Combine(AppContext.BaseDirectory, "ContentServer");

        public string url;
        public Result result = Result.InProgress;
        public string error;
        public DownloadHandler downloadHandler = new DownloadHandler();

        public static UnityWebRequest Get(string url)
        {
            return new UnityWebRequest { url = url };
        }

        /// <summary>
        /// The whole request finishes here before this returns, so the operation comes back already
        /// done, while Unity's request runs asynchronously and completes on a later frame.
        /// </summary>
        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            Uri uri = new Uri(url);
            string file = System.IO.Path.Combine(contentServerFolder, uri.AbsolutePath.TrimStart('/'));

            if (uri.Host != "localhost")
            {
                result = Result.ConnectionError;
                error = "Cannot resolve destination host";
            }
            else if (!File.Exists(file))
            {
                result = Result.ProtocolError;
                error = "HTTP/1.1 404 Not Found";
            }
            else
            {
                result = Result.Success;
                downloadHandler.data = File.ReadAllBytes(file);
            }

            Engine.Print("request " + url + " " + result);
            return new UnityWebRequestAsyncOperation { isDone = true };
        }
    }

    public class DownloadHandler
    {
        public byte[] data;
    }

    public class UnityWebRequestAsyncOperation : AsyncOperation
    {
    }
}
