/*
 * Cleans with caller-supplied SQL commands. A delegate fills the command list once, at
 * construction. Cleanup runs each command's cleaning SQL, and the check runs each command's query,
 * counting the data as cleaned when that query returns no rows.
 */
using System.Collections.Generic;
using System.IO;
using TorroVia.Core.Enums;
using TorroVia.Core.Helpers;
using TorroVia.Core.Interfaces;
using CytaLin.Commons.Interfaces;

namespace TorroVia.Core.Models.Cleaning
{
    public class SqlCommandCleaningStrategy : CleaningStrategyBase
    {
        private readonly List<CleaningCommand> _cleaningCommands = new List<CleaningCommand>();

        public delegate void InitCleaningCommands(List<CleaningCommand> cleaningCommands, IBrowser browser);

        public SqlCommandCleaningStrategy(IBrowser browser, CleaningDataType cleaningDataType, InitCleaningCommands initCleaningCommands, ICytaLin log) : base(
            browser, cleaningDataType, log)
        {
            // The delegate must not be null, or Invoke throws; it gets the browser along with the
            // list it fills.
            initCleaningCommands.Invoke(_cleaningCommands, browser);
        }


        protected override bool DoCleanUp()
        {
            return DoCleaningCommands(true);
        }

        protected override bool IsAllCleaned()
        {
            return DoCleaningCommands(false);
        }

        /// <summary>
        /// Shared loop for both modes: every command runs even after one fails, and any failure
        /// makes the result false; with no commands the result is true.
        /// </summary>
        private bool DoCleaningCommands(bool isCleaning)
        {
            var allCommandsSuccessful = true;
            foreach (var cmd in _cleaningCommands)
            {
                if (isCleaning)
                {
                    if (!ExecuteDoCleaningCommand(cmd))
                        allCommandsSuccessful = false;
                }
                else
                {
                    if (!ExecuteIsCleanedCommand(cmd))
                        allCommandsSuccessful = false;
                }
            }

            return allCommandsSuccessful;
        }

        private bool ExecuteDoCleaningCommand(CleaningCommand cmd)
        {
            // Database is used as a full path as given, not combined with a profile folder.
            if (!File.Exists(cmd.Database))
            {
                _log?.Info($"Database {cmd.Database} does not exist. Considering as cleaned.");
                return true;
            }

            // A result of zero or more from ExecuteNonQuerySqlCommand counts as success, so
            // deleting no rows is still success.
            return SqlHelper.ExecuteNonQuerySqlCommand(cmd.Database, cmd.DoCleaningCommand, _log) >= 0;
        }

        private bool ExecuteIsCleanedCommand(CleaningCommand cmd)
        {
            return !SqlHelper.QueryHasRecords(cmd.Database, cmd.IsCleanedCommand, _log);
        }

        public override IEnumerable<string> GetToBeDeletedEntries(string columnName)
        {
            throw new System.NotImplementedException();
        }
    }
}
