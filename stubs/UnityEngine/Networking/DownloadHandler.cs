// Stand-in for the Unity engine (UnityEngine.Networking.DownloadHandler): the body of an answer.
namespace UnityEngine.Networking {
    public class DownloadHandler {
        public string text { get; private set; }

        internal DownloadHandler(string text) {
            this.text = text;
        }
    }
}
