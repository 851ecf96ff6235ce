using System;
using Quarevel.SELLARIO.General.Infrastructure;
using Quarevel.SELLARIO.v6.Extensible.Services;
using Quarevel.SELLARIO.v6.Organizer.Services;
using Quarevel.SELLARIO.v6.Process.Services;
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

        [Fact]
        public void ProcessChildrenAreReloadedOnEveryRead()
        {
            MBSv6BusinessProcess process = new MBSv6BusinessProcess { MandantGUID = Guid.NewGuid() };
            process.ChildItemsCollection.Add(new MBSv6BusinessProcess());

            Assert.Empty(process.ChildItemsCollection);
            Assert.Empty(MBSv6Role.GetAllItems(process.MandantGUID, process.GUID, "lane"));
        }

        [Fact]
        public void ExtensibleControlTypeFollowsTheTypeName()
        {
            SELLARIOExtensibleObject extension = new SELLARIOExtensibleObject { Type = "PL_Header" };
            Assert.Equal(SeriesExtensibleControl.PL_Header, extension.ExtensibleControlType);

            extension.Type = "Custom Control";
            Assert.Equal(SeriesExtensibleControl.NULL, extension.ExtensibleControlType);
        }
    }
}
