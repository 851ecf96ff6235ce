using System;
using System.IO;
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
        public void LogOnComparesAStableCaseSensitiveHashNotThePassword()
        {
            string stored = SELLARIOPasswordGenerator.HashPassword("start1234");

            Assert.Equal(stored, SELLARIOPasswordGenerator.HashPassword("start1234"));
            Assert.NotEqual(stored, SELLARIOPasswordGenerator.HashPassword("Start1234"));
            Assert.DoesNotContain("start1234", stored);
        }

        [Fact]
        public void EncryptedFileDecryptsToTheOriginalAndForeignDataIsRefused()
        {
            string plain = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".config");
            string crypto = plain + ".crypt";
            string back = plain + ".back";
            byte[] data = System.Text.Encoding.UTF8.GetBytes("<SeriesStartUpConfig><Password>secret</Password></SeriesStartUpConfig>");
            File.WriteAllBytes(plain, data);
            try
            {
                Assert.True(SELLARIOFileCryptography.EncrypeFileDES(plain, crypto));
                Assert.NotEqual(data, File.ReadAllBytes(crypto));
                Assert.True(SELLARIOFileCryptography.DecryptFileDES(crypto, back));
                Assert.Equal(data, File.ReadAllBytes(back));

                File.Delete(back);
                Assert.False(SELLARIOFileCryptography.DecryptFileDES(plain, back));
                Assert.False(File.Exists(back));
                Assert.False(SELLARIOFileCryptography.DecryptFileDES(plain + ".missing", back));
            }
            finally
            {
                File.Delete(plain);
                File.Delete(crypto);
                File.Delete(back);
            }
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

        [Fact]
        public void HeaderAssignReachesOnlyTheContextOfThePageShown()
        {
            MBSv6Form before = MBSv6AppHostServicesInstance.ME.Form;
            MBSv6AppHostServicesInstance.ME.Form = MBSv6Form.BuildItem("Group Management", "", Guid.NewGuid(), Guid.NewGuid());
            AssignCounter replaced = new AssignCounter("Group Management");
            replaced.Dispose();
            AssignCounter shown = new AssignCounter("Group Management");
            AssignCounter other = new AssignCounter("Level Management");
            try
            {
                SeriesInstance.SE.NotifyPropertyChanged("Assign User");

                Assert.Equal(1, shown.Assigned);
                Assert.Equal(0, other.Assigned);
                Assert.Equal(0, replaced.Assigned);
            }
            finally
            {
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
