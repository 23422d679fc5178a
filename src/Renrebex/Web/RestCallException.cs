/*
 * Thrown by ThreadedRestCall.CheckForError with the error text and URL.
 */
using System;

namespace Renrebex.Web {
    public class RestCallException : Exception {
        public RestCallException(string message) : base(message) {
        }
    }
}
