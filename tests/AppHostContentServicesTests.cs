using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using Quarevel.SELLARIO.v6.AppHost.Services;
using Quarevel.SELLARIO.v6.Content.Components;
using Quarevel.SELLARIO.v6.Content.Services;
using Xunit;

namespace Quarevel.SELLARIO.Series.Tests
{
    [Collection("ManualModeCollections")]
    public class AppHostContentServicesTests
    {
        [Fact]
        public void HostAnnouncesTheChangedPartByName()
        {
            List<string> names = new List<string>();
            PropertyChangedEventHandler handler = delegate(object sender, PropertyChangedEventArgs e) { names.Add(e.PropertyName); };
            MBSv6AppHostServicesInstance.ME.PropertyChanged += handler;
            MBSv6ManualModeCollections.ME.PropertyChanged += handler;
            try
            {
                MBSv6Modul modul = MBSv6Modul.BuildItem("Users and Groups", "", "UGM", Guid.NewGuid(), Guid.NewGuid());
                MBSv6Form form = MBSv6Form.BuildItem("User Management", "", modul.GUID, modul.MandantGUID);
                MBSv6AppHostServicesInstance.ME.Modul = modul;
                MBSv6AppHostServicesInstance.ME.Form = form;
                MBSv6ManualModeCollections.ME.Moduls.Add(modul);
                MBSv6ManualModeCollections.ME.Forms.Add(form);
                MBSv6ManualModeCollections.ME.Moduls.Remove(modul);
                MBSv6ManualModeCollections.ME.Forms.Remove(form);

                Assert.Equal(new[] { "Modul", "Form", "Moduls", "Forms", "Moduls", "Forms" }, names.ToArray());
                Assert.Equal(modul.GUID, MBSv6AppHostServicesInstance.ME.Form.ParentGUID);
            }
            finally
            {
                MBSv6AppHostServicesInstance.ME.PropertyChanged -= handler;
                MBSv6ManualModeCollections.ME.PropertyChanged -= handler;
                MBSv6AppHostServicesInstance.ME.Modul = null;
                MBSv6AppHostServicesInstance.ME.Form = null;
            }
        }

        [Fact]
        public void ContentIsSortedByTheNamedValueSlotsThenByTitle()
        {
            List<tblDynamicContent> rows = new List<tblDynamicContent>
            {
                new tblDynamicContent { Title = "b", Prop3 = "1" },
                new tblDynamicContent { Title = "a", Prop3 = "1" },
                new tblDynamicContent { Title = "c", Prop3 = "2" }
            };

            List<KeyValuePair<int, string>> bySlot3Descending = new List<KeyValuePair<int, string>> { new KeyValuePair<int, string>(3, "desc") };
            Assert.Equal(new[] { "c", "a", "b" }, MBSv6DynamicContent.Sort(rows.AsQueryable(), bySlot3Descending).Select(row => row.Title).ToArray());

            List<KeyValuePair<int, string>> unknownSlot = new List<KeyValuePair<int, string>> { new KeyValuePair<int, string>(MBSv6DynamicContent.PropCount + 1, "DESC") };
            Assert.Equal(new[] { "c", "b", "a" }, MBSv6DynamicContent.Sort(rows.AsQueryable(), unknownSlot).Select(row => row.Title).ToArray());
            Assert.Equal(new[] { "a", "b", "c" }, MBSv6DynamicContent.Sort(rows.AsQueryable(), null).Select(row => row.Title).ToArray());
        }

        [Fact]
        public void PageCountRoundsUpAndIsAtLeastOne()
        {
            Assert.Equal(3, MBSv6ContentContext.GetPageCount(45, 20));
            Assert.Equal(2, MBSv6ContentContext.GetPageCount(40, 20));
            Assert.Equal(1, MBSv6ContentContext.GetPageCount(0, 20));
            Assert.Equal(1, MBSv6ContentContext.GetPageCount(45, 0));
        }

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
