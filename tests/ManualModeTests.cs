using System;
using System.Collections.Generic;
using Quarevel.SELLARIO.v6.AppHost.Services;
using Xunit;

namespace Quarevel.SELLARIO.Series.Tests
{
    /// <summary>
    /// In one collection with the other tests of the shared manual lists, which count their
    /// change notices.
    /// </summary>
    [Collection("ManualModeCollections")]
    public class ManualModeTests
    {
        [Fact]
        public void ModulListsOnlyTheFormsBuiltUnderIt()
        {
            Guid principal = Guid.NewGuid();
            MBSv6Modul users = MBSv6Modul.BuildItem("Users and Groups", "", "UGM", Guid.NewGuid(), principal);
            MBSv6Modul principals = MBSv6Modul.BuildItem("Principals", "", "PM", Guid.NewGuid(), principal);
            MBSv6Form user = MBSv6Form.BuildItem("User Management", "", users.GUID, principal);
            MBSv6Form other = MBSv6Form.BuildItem("Principal Management", "", principals.GUID, principal);
            MBSv6Form group = MBSv6Form.BuildItem("Group Management", "", users.GUID, principal);
            MBSv6Form[] forms = { user, other, group };
            foreach (MBSv6Form form in forms) MBSv6ManualModeCollections.ME.Forms.Add(form);
            try
            {
                Assert.Equal(new[] { user, group }, MBSv6ManualModeCollections.ME.GetFormsByModul(users.GUID).ToArray());
                Assert.Empty(MBSv6ManualModeCollections.ME.GetFormsByModul(Guid.NewGuid()));
            }
            finally
            {
                foreach (MBSv6Form form in forms) MBSv6ManualModeCollections.ME.Forms.Remove(form);
            }
        }
    }
}
