// Stand-in for the Unity engine (UnityEngine.Networking.UnityWebRequest): a real HTTP POST through
// HttpClient, so the machine's http_proxy setting (HttpClient.DefaultProxy) applies.
using System;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine.Networking {
    public class UnityWebRequest : IDisposable {
        readonly string url;
        readonly WWWForm form;
        Task<string> request;

        UnityWebRequest(string url, WWWForm form) {
            this.url = url;
            this.form = form;
        }

        public static UnityWebRequest Post(string url, WWWForm form) {
            return new UnityWebRequest(url, form);
        }

        public UnityWebRequestAsyncOperation SendWebRequest() {
            request = Send();
            return new UnityWebRequestAsyncOperation(request);
        }

        async Task<string> Send() {
            using (var client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) }) {
                HttpResponseMessage response = await client.PostAsync(url, new FormUrlEncodedContent(form.fields));
                return await response.Content.ReadAsStringAsync();
            }
        }

        public bool isNetworkError { get { return request.IsFaulted || request.IsCanceled; } }

        public string error { get { return request.Exception?.GetBaseException().Message; } }

        /// <summary>
        /// Reading this blocks until the POST finishes and throws if it failed, whereas Unity
        /// returns the handler without waiting.
        /// </summary>
        public DownloadHandler downloadHandler { get { return new DownloadHandler(request.Result); } }

        public void Dispose() {
        }
    }
}
