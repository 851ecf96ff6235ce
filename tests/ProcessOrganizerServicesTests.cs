using System;
using Quarevel.SELLARIO.v6.Organizer.Services;
using Xunit;

namespace Quarevel.SELLARIO.Series.Tests
{
    // No SQL Server here: the contexts cannot be built, so the services take their "no store" paths.
    public class ProcessOrganizerServicesTests
    {
        [Fact]
        public void WithoutAStoreOrganizerPagesAreEmptyAndTheCountIsZero()
        {
            Guid principal = Guid.NewGuid(), owner = Guid.NewGuid();

            Assert.Empty(SELLARIOOrganizerItem.GetAllItems(principal, owner, "Note"));
            Assert.Empty(SELLARIOOrganizerItem.GetMainItems(principal, owner, "Note", 10, 2, "abc"));
            Assert.Equal(0, SELLARIOOrganizerItem.GetAllItemsSize(principal, owner, "Note", "abc"));
        }
    }
}
