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
        public void NothingToRunGivesFalseWithoutConnecting()
        {
            Assert.False(SELLARIOSqlScript.RunSqlScript(NoServer, "master", new FileInfo(Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".sql"))));
            Assert.False(SELLARIOSqlScript.RunSqlScript(NoServer, "master", ""));
            Assert.False(SELLARIOSqlScript.RunADOSqlScript(NoServer, "master", null));
            Assert.False(SELLARIOSqlScript.RunADOSqlQuery(NoServer, "master", ""));
        }
    }
}
