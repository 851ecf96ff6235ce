using System;
using Quarevel.SELLARIO.v6.Process.Services;
using Xunit;

namespace Quarevel.SELLARIO.Series.Tests
{
    // No SQL Server here: the process context cannot be built, so the role writes take their "no store" paths.
    public class ExtensibilityLinksTests
    {
        [Fact]
        public void WithoutAStoreARoleIsNeitherCreatedNorUpdated()
        {
            Assert.Null(MBSv6Role.CreateItem("Lane", "First lane", Guid.NewGuid(), Guid.NewGuid()));
            Assert.Null(MBSv6Role.UpdateItem(new MBSv6Role { GUID = Guid.NewGuid(), Title = "Lane", MandantGUID = Guid.NewGuid() }));
        }
    }
}
