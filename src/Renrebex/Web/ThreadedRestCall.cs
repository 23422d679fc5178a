/*
 * Runs a blocking HTTP GET on a background thread. The caller then waits on the Done event, checks
 * for an error, and reads ResponseBody. Start must come before WaitForResponse. Error collects the
 * failure text from the worker thread or from the timeout.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading;
using Renrebex.Threading;

namespace Renrebex.Web {
    /// <summary>
    /// An HTTP GET run on a thread of its own.
    /// </summary>
    public class ThreadedRestCall {
        /// <summary>
        /// One HttpClient is shared by every call, so no connection state is set per instance.
        /// </summary>
        private static readonly HttpClient Client = new HttpClient();

        private readonly string Url;
        private readonly Dictionary<string, string> Headers;
        private readonly ManualResetEventSlim Done = new ManualResetEventSlim();
        private string Error;

        public ThreadedRestCall(string url, Dictionary<string, string> headers) {
            Url = url;
            Headers = headers;
        }

        public string ResponseBody { get; private set; }

        public void Start(MainExecutor mainExecutor) {
            // The thread is a background thread, so it does not keep the process running when the
            // game quits.
            new Thread(Run) { IsBackground = true }.Start();
        }

        private void Run() {
            try {
                using (var request = new HttpRequestMessage(HttpMethod.Get, Url)) {
                    foreach (var header in Headers) {
                        request.Headers.TryAddWithoutValidation(header.Key, header.Value);
                    }
                    using (var response = Client.Send(request)) {
                        // The body is read even for an error status, so ResponseBody may hold the
                        // server's error page.
                        ResponseBody = response.Content.ReadAsStringAsync().Result;
                        if (!response.IsSuccessStatusCode) {
                            // A 404 response, for example, sets Error to "HTTP 404", and
                            // CheckForError then throws "HTTP 404: " followed by the URL.
                            Error = "HTTP " + (int)response.StatusCode;
                        }
                    }
                }
            } catch (Exception e) {
                Error = e.Message;
            } finally {
                // Set in finally, so a waiter wakes on success, on an HTTP error status, or on an
                // exception such as a null Headers.
                Done.Set();
            }
        }

        /// <summary>
        /// Blocks the caller for up to timeoutMs; if the event is not set by then, Error becomes
        /// "Timed out".
        /// </summary>
        public void WaitForResponse(int timeoutMs) {
            if (!Done.Wait(timeoutMs)) {
                Error = "Timed out";
            }
        }

        /// <summary>
        /// Throws RestCallException when the call failed.
        /// </summary>
        public void CheckForError() {
            // Error stays null only when the request completed in time with a success status.
            if (Error != null) {
                throw new RestCallException(Error + ": " + Url);
            }
        }
    }
}
