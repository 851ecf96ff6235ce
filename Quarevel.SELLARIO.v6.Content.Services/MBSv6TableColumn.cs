/*
 * Adds a nullable, sparse nvarchar(500) column with the given name to the dynamic content table.
 * The ALTER TABLE runs on a new background thread, so the caller returns before the schema
 * changes. The worker opens a context through SELLARIOContentContext.GetContext and sends the raw
 * SQL. Any exception is swallowed, and a fixed message is appended to an error text file.
 */
using System;
using System.Threading;
using Quarevel.SELLARIO.General.Infrastructure;

namespace Quarevel.SELLARIO.v6.Content.Services
{
    public static class MBSv6TableColumn
    {
        public static void CreateColumn(string columnName)
        {
            var t = new Thread(CreateColumnAsync);
            t.Start(columnName);
        }

        private static void CreateColumnAsync(object columnName)
        {
            var columnNameString = columnName.ToString();

            try
            {
                var context = SELLARIOContentContext.GetContext();
                if (context != null)
                {
                    // Each ] in the name is doubled so that the whole name stays inside the
                    // bracket quoting; for example, a]b becomes [a]]b].
                    var commandArgs = "USE [sellario6content] " +
                                      "ALTER TABLE [dbo].[tblDynamicContent]  " +
                                      "ADD [" + columnNameString.Replace("]", "]]") + "] nvarchar(500) SPARSE NULL";

                    context.ExecuteStoreCommand(commandArgs );
                    context.Dispose();
                }
            }
            catch (Exception)
            {
                SELLARIOErrorLogging.CreateOrAppendFileWithSimpleText("errors",
                                                                 "txt",
                                                                 "Table column already exist."
                    );
            }
        }
    }
}
