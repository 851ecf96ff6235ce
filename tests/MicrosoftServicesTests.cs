using System;
using System.IO;
using Quarevel.SELLARIO.v6.Microsoft.Services;
using Xunit;

namespace Quarevel.SELLARIO.Series.Tests
{
    public class MicrosoftServicesTests
    {
        // No SQL Server answers on port 1 of this machine.
        private const string NoServer = "127.0.0.1,1";

        [Fact]
        public void BackupRemovesTheOldFileOfThatDatabaseAndIdAndFailsWithoutServer()
        {
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString()) + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(dir);
            File.WriteAllText(dir + "Sales-7.bak", "old");
            File.WriteAllText(dir + "Sales-8.bak", "other");

            Assert.False(SELLARIOSqlDatabase.BackupDatabase(NoServer, "Sales", "7", dir));
            Assert.False(File.Exists(dir + "Sales-7.bak"));
            Assert.True(File.Exists(dir + "Sales-8.bak"));
            Directory.Delete(dir, true);
        }

        [Fact]
        public void NothingToRunGivesFalseWithoutConnecting()
        {
            Assert.False(SELLARIOSqlScript.RunSqlScript(NoServer, "master", new FileInfo(Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".sql"))));
            Assert.False(SELLARIOSqlScript.RunSqlScript(NoServer, "master", ""));
            Assert.False(SELLARIOSqlScript.RunADOSqlScript(NoServer, "master", null));
            Assert.False(SELLARIOSqlScript.RunADOSqlQuery(NoServer, "master", ""));
        }

        [Fact]
        public void OnlyX86OrNoProcessorArchitectureCountsAs32Bit()
        {
            string saved = Environment.GetEnvironmentVariable("PROCESSOR_ARCHITECTURE");
            try
            {
                Environment.SetEnvironmentVariable("PROCESSOR_ARCHITECTURE", "AMD64");
                Assert.Equal(64, SELLARIOWindowsHelper.getOSArchitecture());
                Environment.SetEnvironmentVariable("PROCESSOR_ARCHITECTURE", "X86");
                Assert.Equal(32, SELLARIOWindowsHelper.getOSArchitecture());
                Environment.SetEnvironmentVariable("PROCESSOR_ARCHITECTURE", null);
                Assert.Equal(32, SELLARIOWindowsHelper.getOSArchitecture());
            }
            finally
            {
                Environment.SetEnvironmentVariable("PROCESSOR_ARCHITECTURE", saved);
            }
        }
    }
}
