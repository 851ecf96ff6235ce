using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using Quarevel.SELLARIO.Series.Equipment;
using Quarevel.SELLARIO.Series.Help;
using Quarevel.SELLARIO.Series.Infrastructure;
using Quarevel.SELLARIO.Series.Profile;
using Quarevel.SELLARIO.Series.SearchComponents;
using Quarevel.SELLARIO.v6.AppHost.Services;
using Quarevel.SELLARIO.v6.Search.Services;
using Quarevel.SELLARIO.v6.Security.Services;
using Xunit;
using MBSDTO = Quarevel.SELLARIO.General.Infrastructure.MBSDTO;
using UIPropertyTypeATTRIBUTE = Quarevel.SELLARIO.General.Infrastructure.UIPropertyTypeATTRIBUTE;
using IMBSVideo = Quarevel.SELLARIO.v6.Organizer.Services.IMBSVideo;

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

        // The navigation lists the modules of the manual mode as they change, until its context is
        // disposed: a discarded context no longer follows them.
        [Fact]
        public void NavigationFollowsTheManualModulesUntilItsContextIsDisposed()
        {
            SeriesHostingMode mode = SeriesInstance.SE.AppHostingMode;
            SeriesInstance.SE.AppHostingMode = SeriesHostingMode.Manual;
            SeriesNavigationContext context = new SeriesNavigationContext(Guid.NewGuid(), Guid.NewGuid());
            MBSv6Modul first = new MBSv6Modul();
            MBSv6Modul second = new MBSv6Modul();
            first.GUID = Guid.NewGuid();
            second.GUID = Guid.NewGuid();
            try
            {
                MBSv6ManualModeCollections.ME.Moduls.Add(first);
                Assert.Contains(first, context.Moduls);

                context.Dispose();
                MBSv6ManualModeCollections.ME.Moduls.Add(second);
                Assert.DoesNotContain(second, context.Moduls);
            }
            finally
            {
                MBSv6ManualModeCollections.ME.Moduls.Remove(first);
                MBSv6ManualModeCollections.ME.Moduls.Remove(second);
                SeriesInstance.SE.AppHostingMode = mode;
            }
        }

        // A hit whose creator is not among the mandant's users (one since deleted, say) lists that
        // creator by GUID; the search's user filter is built without failing.
        [Fact]
        public void SearchListsACreatorWhoIsNoUserOfTheMandant()
        {
            // The constructor needs the running WPF application, so the context is taken without it.
            SeriesSearchContext context = (SeriesSearchContext)FormatterServices.GetUninitializedObject(typeof(SeriesSearchContext));
            GC.SuppressFinalize(context);
            SELLARIOUser known = new SELLARIOUser();
            known.GUID = Guid.NewGuid();
            known.FullName = "Lee, Ann";
            context.HiddenUser = new ObservableCollection<SELLARIOUser> { known };
            context.CreatedUserItems = new ObservableCollection<MBSDTO>();
            context.ModifiedUserItems = new ObservableCollection<MBSDTO>();
            MBSv6DynamicSearch hit = new MBSv6DynamicSearch();
            hit.CreatedBy = Guid.NewGuid();
            hit.ModifiedBy = known.GUID;
            typeof(SeriesSearchContext).GetField("items", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(context, new List<MBSv6DynamicSearch> { hit });

            context.LoadCreatedModifiedUsers();

            Assert.Equal(new[] { hit.CreatedBy.ToString(), "Lee, Ann" }, context.CreatedUserItems.Select(item => item.Title));
        }

        // The video form's Duration and Genre fields bind slots of their own, so saving one keeps
        // the other.
        [Fact]
        public void VideoFormKeepsDurationAndGenreInTheirOwnSlots()
        {
            Func<string, string> binding = name => typeof(IMBSVideo).GetProperty(name).GetCustomAttributes(true).OfType<UIPropertyTypeATTRIBUTE>().Single().Binding;

            Assert.NotEqual(binding("Duration"), binding("Genre"));
        }

        // With the help service unreachable (here: the default host before any server is known),
        // the help context is still created, its lists empty, as each of its loaders logs and goes on.
        [Fact]
        public void HelpContextIsCreatedWhenTheHelpServiceIsUnreachable()
        {
            SeriesHelpContext context = new SeriesHelpContext(Guid.NewGuid(), Guid.NewGuid());

            Assert.Empty(context.RoleItems);
            Assert.Empty(context.CategoryItems);
        }
    }
}
