/*
 * Carries the result array of a finished asynchronous call; Result casts its first element to an
 * array of help articles.
 */
using System;
using System.ComponentModel;

namespace Quarevel.SELLARIO.Series.Infrastructure.LegalServices {

    /// <summary>
    /// Result of an asynchronous GetAllHelpByCategory call; Result rethrows the call's error.
    /// </summary>
    public class GetAllHelpByCategoryCompletedEventArgs : AsyncCompletedEventArgs {

        /// <summary>
        /// Stored as passed in; Result reads only index 0, and only after the error and
        /// cancellation checks.
        /// </summary>
        private object[] results;

        public GetAllHelpByCategoryCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState) {
            this.results = results;
        }

        public MBSv6OnlineHelp[] Result {
            get {
                this.RaiseExceptionIfNecessary();
                return (MBSv6OnlineHelp[])this.results[0];
            }
        }
    }
}
