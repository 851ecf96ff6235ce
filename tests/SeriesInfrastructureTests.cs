/*
 * Tests of the series infrastructure: the start-up configuration's encrypted round trip and its
 * defaults, the routing of worker messages to the global context's events, the mapping of start
 * argument names, and two date helpers around the turn of 2022 to 2023.
 */
using System;
using System.Collections.Generic;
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
            // Load and Save work with file names relative to the current directory, so an empty
            // temporary one keeps the test apart from any real configuration.
            Environment.CurrentDirectory = dir;
            try
            {
                // No file yet: Load gives the defaults, such as the security database name.
                Assert.Equal("sellario6security", SeriesStartUpConfig.Load().SecurityDB);

                SeriesStartUpConfig config = new SeriesStartUpConfig();
                config.UserName = "admin";
                config.Password = "secret";
                config.ContentServer = "db01\\SERIES";
                config.Save();

                Assert.False(File.Exists("StartUpConfig.original"));
                // The saved file must not hold the password in clear text, yet Load restores it.
                Assert.DoesNotContain("secret", File.ReadAllText("StartUpConfig.config"));
                SeriesStartUpConfig loaded = SeriesStartUpConfig.Load();
                Assert.Equal("admin", loaded.UserName);
                Assert.Equal("secret", loaded.Password);
                Assert.Equal("db01\\SERIES", loaded.ContentServer);
                // ProcessDB was never set, so its default survives the round trip.
                Assert.Equal("sellario6workflow", loaded.ProcessDB);
            }
            finally
            {
                // Restored before the delete, since otherwise the directory is still the current
                // one, which Windows does not let a process delete.
                Environment.CurrentDirectory = oldDir;
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void MessagesOfTheControlsAndTheTaskBarsOptionsReachTheEventsThatAnswerThem()
        {
            List<string> seen = new List<string>();
            SeriesApplicationWorker message = delegate(object sender, SeriesApplicationWorkerArgs e) { seen.Add("message " + e.Command); };
            SeriesOptionWorker options = delegate(object sender, SeriesOptionWorkerArgs e) { seen.Add("options " + e.Command); };
            SeriesGlobalContext.ME.AppMessage += message;
            SeriesGlobalContext.ME.ItemOptions += options;
            try
            {
                SeriesGlobalContext.ME.RunWorker(WorkerType.SimpleMessage, this, "Please select a folder;");
                SeriesGlobalContext.ME.RunWorker(WorkerType.Process_StateMachine_StateServiceConfig, this, "FormOption");

                // Each worker type reached its own event, in call order and before RunWorker
                // returned.
                Assert.Equal(new[] { "message Please select a folder;", "options FormOption" }, seen);
            }
            finally
            {
                SeriesGlobalContext.ME.AppMessage -= message;
                SeriesGlobalContext.ME.ItemOptions -= options;
            }
        }

        [Fact]
        public void StartArgumentValuesMapByNameAndUnknownNamesGiveNull()
        {
            Assert.Equal(SeriesTypeENUM.Windows8, SeriesHelper.GetSeriesType("Win8"));
            // A name no value matches gives the enum's NULL member rather than throwing.
            Assert.Equal(SeriesMasterPageType.NULL, SeriesHelper.GetMasterPageType("Lines"));
        }

        /// <summary>
        /// Christmas Eve falls on the Saturday, so nothing beyond the weekend is subtracted and the
        /// count stays a whole 5.
        /// </summary>
        [Fact]
        public void AChristmasEveOnASaturdayTakesNoHalfDayOffTheWorkingDays()
        {
            // Monday 19.12.2022 to Sunday 25.12.2022 holds five working days.
            Assert.Equal(5m, SeriesDateTimeHelper.BusinessDaysInDateRange(new DateTime(2022, 12, 19), new DateTime(2022, 12, 25)));
        }

        /// <summary>
        /// The range ends on the Friday, written as dd.MM.yy.
        /// </summary>
        [Fact]
        public void TheFirstWeekOfAYearStartingOnASundayRunsFromTheMondayBefore()
        {
            // 1 January 2023 is a Sunday, so its week's working days are 26.12 to 30.12.2022.
            Assert.EndsWith(" - 30.12.22", SeriesDateTimeHelper.CreateDateRangeOfWeek(1, 2023));
        }
    }
}
