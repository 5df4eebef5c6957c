using System;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Xamarin.Essentials;

namespace AppGenerator
{
    /// <summary>
    /// Fetches a JSON document with version and url fields and reports the result through
    /// resultCallBack on the main thread. A newer server version gives (true, version, url). A
    /// failed request, a non-200 status, malformed JSON or a missing or non-numeric version gives
    /// (false, null, null).
    /// </summary>
    public class UpdateChecker
    {
        private readonly string url;
        private readonly Action<bool, string, string> resultCallBack;
        readonly int[] versionParts;

        /// <summary>
        /// appVersion must be dot-separated integers such as "1.4.2". Any other part makes
        /// Convert.ToInt32 throw here.
        /// </summary>
        public UpdateChecker(string url, string appVersion, Action<bool, string, string> resultCallBack)
        {
            this.url = url;
            this.resultCallBack = resultCallBack;
            versionParts = (from x in appVersion.Split(".")
                select Convert.ToInt32(x)).ToArray();
        }

        /// <summary>
        /// Returns at once. The result arrives later through OnVersionCheckResult, which runs as a
        /// continuation of the request task.
        /// </summary>
        public void CheckForUpdate()
        {
            var client = new HttpClient();
            var responseTask = client.GetAsync(url);
            // ReSharper disable once UnusedVariable
            var awaiterTask =
                Task.Run(() => responseTask.GetAwaiter());
            responseTask.ContinueWith(t => { OnVersionCheckResult(t); });
        }

        /// <summary>
        /// Compares parts from the left. Local 1.2 against server 1.3 is newer, and 1.2 against
        /// 1.2.1 or 1.2.0.1 is newer. 1.2 against 1.2.0 is not newer, nor is 1.2.3 against 1.2.
        /// </summary>
        private bool NewVersionIsNewer(int[] localVersionParts, int[] newVersionParts)
        {
            for (var i = 0; i < localVersionParts.Length; ++i)
            {
                if (newVersionParts.Length-1 < i)
                {
                    return false;
                }
                if (localVersionParts[i] > newVersionParts[i])
                {
                    return false;
                }
                if (localVersionParts[i] < newVersionParts[i])
                {
                    return true;
                }
                if (i != localVersionParts.Length - 1 || newVersionParts.Length <= localVersionParts.Length ||
                    !newVersionParts.Skip(i + 1).Any(x => x > 0)) continue;
                return true;
            }
            return false;
        }

        private async void OnVersionCheckResult(Task<HttpResponseMessage> t)
        {
            if (t.IsCompletedSuccessfully)
            {
                var result = t.Result;
                // Only status 200 counts. Any other status, including other success codes, reports
                // false.
                if ((int) result.StatusCode == 200)
                {
                    var versionString = await result.Content.ReadAsStringAsync();
                    try
                    {
                        var document = JsonConvert.DeserializeObject<VersionDocument>(versionString);
                        if (document != null)
                        {
                            // A missing version reads as empty and fails like a non-numeric one.
                            var serverVersionParts = (from x in (document.version ?? "").Split(".")
                                select Convert.ToInt32(x)).ToArray();
                            // An equal or older server version returns without calling
                            // resultCallBack.
                            if (NewVersionIsNewer(versionParts, serverVersionParts))
                            {
                                await MainThread.InvokeOnMainThreadAsync(() =>
                                {
                                    resultCallBack(true, document.version, document.url);
                                });
                            }
                        }
                    }
                    catch (Exception e) when (e is JsonException || e is FormatException)
                    {
                        await MainThread.InvokeOnMainThreadAsync(() =>
                        {
                            resultCallBack(false, null, null);
                        });
                    }

                    return;
                }
            }

            await MainThread.InvokeOnMainThreadAsync(() =>
            {
                resultCallBack(false, null, null);
            });
        }

        public class VersionDocument
        {
            public string version { get; set;}
            public string url { get; set; }
        }

    }
}
