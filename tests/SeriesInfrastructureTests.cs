using System;
using System.IO;
using Quarevel.SELLARIO.Series.Infrastructure;
using Xunit;

namespace Quarevel.SELLARIO.Series.Tests
{
    public class SeriesInfrastructureTests
    {
        [Fact]
        public void StartUpConfigComesBackFromItsEncryptedFileAndDefaultsWithoutOne()
        {
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(dir);
            string oldDir = Environment.CurrentDirectory;
            Environment.CurrentDirectory = dir;
            try
            {
                Assert.Equal("sellario6security", SeriesStartUpConfig.Load().SecurityDB);

                SeriesStartUpConfig config = new SeriesStartUpConfig();
                config.UserName = "admin";
                config.Password = "secret";
                config.ContentServer = "db01\\SERIES";
                config.Save();

                Assert.False(File.Exists("StartUpConfig.original"));
                Assert.DoesNotContain("secret", File.ReadAllText("StartUpConfig.config"));
                SeriesStartUpConfig loaded = SeriesStartUpConfig.Load();
                Assert.Equal("admin", loaded.UserName);
                Assert.Equal("secret", loaded.Password);
                Assert.Equal("db01\\SERIES", loaded.ContentServer);
                Assert.Equal("sellario6workflow", loaded.ProcessDB);
            }
            finally
            {
                Environment.CurrentDirectory = oldDir;
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void StartArgumentValuesMapByNameAndUnknownNamesGiveNull()
        {
            Assert.Equal(SeriesMasterPageType.TechL5, SeriesHelper.GetMasterPageType("TechL5"));
            Assert.Equal(SeriesMasterPageType.NULL, SeriesHelper.GetMasterPageType("Lines"));
        }
    }
}
