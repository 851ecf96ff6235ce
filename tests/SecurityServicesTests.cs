/*
 * Tests three rules of the security layer: a refused licence key yields no principal or user, the
 * connection string switches to SQL login only with both credentials, and the console header's
 * assign reaches only the context of the page shown. The last two change shared static state, the
 * global credentials and the current form, and restore it in finally blocks so later tests see the
 * defaults.
 */
using System;
using Quarevel.SELLARIO.General.Infrastructure;
using Quarevel.SELLARIO.Series.Infrastructure;
using Quarevel.SELLARIO.Series.SecurityServices;
using Quarevel.SELLARIO.v6.AppHost.Services;
using Quarevel.SELLARIO.v6.Security.Services;
using Xunit;

namespace Quarevel.SELLARIO.Series.Tests
{
    public class SecurityServicesTests
    {
        [Fact]
        public void AKeyThatNoLicenceValidatesCreatesNeitherPrincipalNorUser()
        {
            // The licence check comes first and refuses the key. Past it, the licence count
            // reads this key's characters 4 to 7, which a key this short lacks: without the check
            // both calls would throw instead of giving null.
            string key = "AB-CD";

            Assert.Null(SELLARIOPrincipal.CreatePrincipal("Tenant", string.Empty, string.Empty, key));
            Assert.Null(SELLARIOUser.CreateItem(string.Empty, "user", "First", "Last", "user@mail.example", key));
        }

        [Fact]
        public void SqlLoginReplacesWindowsLogOnOnlyWhenUserAndPasswordAreBothSet()
        {
            try
            {
                GlobalSecurityConfiguration.SetUserName("sa");
                // A user name with an empty password still yields Windows logon.
                GlobalSecurityConfiguration.SetPassword(string.Empty);
                string windows = SELLARIOSecurityContext.BuildConnectionString(@".\SQLEXPRESS", "sellario6security").ConnectionString;
                Assert.Contains("Integrated Security=True", windows);
                Assert.DoesNotContain("User ID", windows);

                // Only now, with both set, the string carries User ID and turns integrated
                // security off.
                GlobalSecurityConfiguration.SetPassword("pw");
                string sql = SELLARIOSecurityContext.BuildConnectionString(@".\SQLEXPRESS", "sellario6security").ConnectionString;
                Assert.Contains("User ID=sa", sql);
                Assert.Contains("Integrated Security=False", sql);
            }
            finally
            {
                // Both are cleared so later connection strings use Windows logon again.
                GlobalSecurityConfiguration.SetUserName(string.Empty);
                GlobalSecurityConfiguration.SetPassword(string.Empty);
            }
        }

        [Fact]
        public void HeaderAssignReachesOnlyTheContextOfThePageShown()
        {
            MBSv6Form before = MBSv6AppHostServicesInstance.ME.Form;
            // The form shown decides which context takes the header command: its title is matched
            // against each context's form title.
            MBSv6AppHostServicesInstance.ME.Form = MBSv6Form.BuildItem("Group Management", "", Guid.NewGuid(), Guid.NewGuid());
            AssignCounter replaced = new AssignCounter("Group Management");
            // Disposed before the command is sent, so it must no longer receive it.
            replaced.Dispose();
            AssignCounter shown = new AssignCounter("Group Management");
            AssignCounter other = new AssignCounter("Level Management");
            try
            {
                // The header's assign arrives as a property change named Assign User on the shared
                // instance.
                SeriesInstance.SE.NotifyPropertyChanged("Assign User");

                Assert.Equal(1, shown.Assigned);
                Assert.Equal(0, other.Assigned);
                Assert.Equal(0, replaced.Assigned);
            }
            finally
            {
                // Disposed so they take no commands sent by later tests, as the disposed one here
                // shows.
                shown.Dispose();
                other.Dispose();
                MBSv6AppHostServicesInstance.ME.Form = before;
            }
        }

        /// <summary>
        /// Counts the assignments the console's header asks of a page context.
        /// </summary>
        private class AssignCounter : SeriesSecurityBaseContext
        {
            public int Assigned;

            public AssignCounter(string formTitle)
                : base(Guid.Empty, Guid.Empty, formTitle)
            {
            }

            public override bool AssignItem()
            {
                Assigned++;
                return true;
            }

            protected override bool SaveItem()
            {
                return false;
            }

            protected override bool DeleteItem()
            {
                return false;
            }
        }
    }
}
