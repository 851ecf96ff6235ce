using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;
using Quarevel.SELLARIO.v6.Content.Services;
using Xunit;

namespace Quarevel.SELLARIO.Series.Tests
{
    public class AppHostContentServicesTests
    {
        [Fact]
        public void FailedBackgroundLoadStillCompletesWithTheErrorAndNoItems()
        {
            MBSv6DynamicContentAsyncWorker worker = new MBSv6DynamicContentAsyncWorker();
            AsyncCompletedEventArgs result = null;
            ManualResetEvent done = new ManualResetEvent(false);
            worker.OnCompleted += delegate(object sender, AsyncCompletedEventArgs e) { result = e; done.Set(); };

            // No content database answers here, so the load fails on the worker thread.
            worker.GetItemsAsync(Guid.NewGuid(), 300, "", Guid.NewGuid(), Guid.NewGuid(), Guid.Empty, new List<Guid>(), new List<KeyValuePair<int, string>>(), new List<KeyValuePair<Guid, Guid>>(), 10, 1, false);

            Assert.True(done.WaitOne(TimeSpan.FromSeconds(60)));
            Assert.NotNull(result.Error);
            Assert.Empty(worker.Items);
        }
    }
}
