/*
 * Carries the outcome of an asynchronous GetAccess call: the constructor stores the raw result
 * array beside the error, cancel flag and user state, and Result returns its first element as a
 * string.
 */
using System;
using System.ComponentModel;

namespace Quarevel.SELLARIO.Series.Infrastructure.LegalServices {

    /// <summary>
    /// Result of an asynchronous GetAccess call; Result rethrows the call's error.
    /// </summary>
    public class GetAccessCompletedEventArgs : AsyncCompletedEventArgs {

        private object[] results;

        public GetAccessCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState) {
            this.results = results;
        }

        public string Result {
            get {
                // Throws if the call was cancelled or failed, before results is read.
                this.RaiseExceptionIfNecessary();
                // A non-string first element makes this cast throw.
                return (string)this.results[0];
            }
        }
    }
}
