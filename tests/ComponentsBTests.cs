using System;
using System.IO;
using Quarevel.SELLARIO.General.Infrastructure;
using Quarevel.SELLARIO.Series.Extensibility.Components;
using Quarevel.SELLARIO.v6.Extensible.Services;
using Xunit;

namespace Quarevel.SELLARIO.Series.Tests
{
    // Extensibility (015) parts that need neither WPF nor SQL Server.
    public class ComponentsBTests
    {
        public class ToolMethods : SeriesCustomMethod
        {
            [ExtensibilityExtension("Greet", "Says hello", "Tools", "Custom Method", "12.12.2012", "1.2")]
            public void Greet() { }

            public void Plain() { }
        }

        // Not a direct subclass of SeriesCustomMethod, so a dropped library does not list it.
        public class MoreToolMethods : ToolMethods
        {
            [ExtensibilityExtension("Wave")]
            public void Wave() { }
        }

        [Fact]
        public void DroppedLibraryListsTheAttributedMethodsOfDirectSubclasses()
        {
            Guid principal = Guid.NewGuid();
            string drop = typeof(ComponentsBTests).Assembly.Location;

            var items = SELLARIOExtensibilityAddDLLContext.ReadExtensibleItems(
                typeof(ComponentsBTests).Assembly, typeof(SeriesCustomMethod), true, drop, principal);

            SELLARIOExtensibleObject item = Assert.Single(items);
            Assert.Equal("Greet", item.Title);
            Assert.Equal("Says hello", item.Description);
            Assert.Equal("Tools", item.Category);
            Assert.Equal("1.2", item.Version);
            Assert.Equal("ToolMethods", item.Class);
            Assert.Equal("Greet", item.Method);
            Assert.Equal(principal, item.MandantGUID);
            Assert.Equal(Path.GetFileName(drop), item.FileName);
            Assert.Equal(drop, item.FullFileName);
        }
    }
}
