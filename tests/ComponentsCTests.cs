using System;
using Quarevel.SELLARIO.Series.Infrastructure;
using Quarevel.SELLARIO.Series.Profile;
using Xunit;

namespace Quarevel.SELLARIO.Series.Tests
{
    public class ComponentsCTests
    {
        // Once the frame has replaced (disposed) a profile page's context, the commands go to the
        // context of the page shown now, not to the older one.
        [Fact]
        public void DisposedProfileContextNoLongerTakesTheProfileCommands()
        {
            SeriesProfileContext replaced = new SeriesProfileContext(Guid.NewGuid(), Guid.NewGuid());
            replaced.Dispose();
            bool handled = true;
            SeriesButtonWorker current = delegate(object sender, SeriesButtonWorkerArgs e) { handled = e.Handled; };
            SeriesGlobalContext.ME.RunButtonClick += current;
            try
            {
                SeriesGlobalContext.ME.RunWorker(WorkerType.RunButtonClick, this, "#ChangeUserProfilePassword");
                Assert.False(handled);
            }
            finally
            {
                SeriesGlobalContext.ME.RunButtonClick -= current;
            }
        }
    }
}
