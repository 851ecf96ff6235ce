using System;
using System.Linq;
using Quarevel.SELLARIO.Series.AppHostServices;
using Xunit;

namespace Quarevel.SELLARIO.Series.Tests
{
    // App host services (006/src/Series) parts that need neither WPF nor SQL Server.
    public class ComponentsATests
    {
        [Fact]
        public void NewFormOffersItsTypesAndOnlyTheAllowedListTypesAndPageLayouts()
        {
            MBSv6FormContext ctx = new MBSv6FormContext(Guid.NewGuid(), Guid.NewGuid(), "Form", true);

            Assert.Equal("Form", ctx.SelectedFormType);
            Assert.Equal(new[] { "Form", "List", "Page" }, ctx.FormTypeItems.ToArray());
            Assert.Equal(new[] { "ListView", "WrappingList" }, ctx.ListTypeItems.Select(item => item.Title).ToArray());
            Assert.Equal(new[] { "Lines", "Parts", "Columns", "Zones", "Fields" }, ctx.PageLayoutItems.Select(item => item.Title).ToArray());
        }
    }
}
