/*
 * Carries three strings given to the constructor: a database and two commands. It only stores
 * them, and its public setters let each one be changed later.
 */
namespace TorroVia.Core.Models.Cleaning
{
    public class CleaningCommand
    {
        public CleaningCommand(string database, string doCleaningCommand, string isCleanedCommand)
        {
            Database = database;
            DoCleaningCommand = doCleaningCommand;
            IsCleanedCommand = isCleanedCommand;
        }

        public string Database { get; set; }
        public string DoCleaningCommand { get; set; }
        public string IsCleanedCommand { get; set; }
    }
}
