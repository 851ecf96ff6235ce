using System;
using Quarevel.SELLARIO.General.Infrastructure;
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
                GlobalSecurityConfiguration.SetPassword(string.Empty);
                string windows = SELLARIOSecurityContext.BuildConnectionString(@".\SQLEXPRESS", "sellario6security").ConnectionString;
                Assert.Contains("Integrated Security=True", windows);
                Assert.DoesNotContain("User ID", windows);

                GlobalSecurityConfiguration.SetPassword("pw");
                string sql = SELLARIOSecurityContext.BuildConnectionString(@".\SQLEXPRESS", "sellario6security").ConnectionString;
                Assert.Contains("User ID=sa", sql);
                Assert.Contains("Integrated Security=False", sql);
            }
            finally
            {
                GlobalSecurityConfiguration.SetUserName(string.Empty);
                GlobalSecurityConfiguration.SetPassword(string.Empty);
            }
        }
    }
}
