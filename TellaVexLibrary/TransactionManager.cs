/*
 * Saves one changed DataRow to its table through a command builder.
 */
using System.Data;
using Mono.Data.Sqlite;

namespace TellaVexLibrary
{
    /// <summary>
    /// Description : Writes changed rows back to the database
    /// </summary>
    public static class TransactionManager
    {
        public static void Update(DataRow dr, string table)
        {
            // The SELECT only gives the adapter the table's columns, so that SqliteCommandBuilder
            // can generate the INSERT, UPDATE and DELETE commands that adapter.Update picks by the
            // row's RowState.
            SqliteDataAdapter adapter = InformationManager.GetAdapter("SELECT * FROM [" + table + "]");
            SqliteCommandBuilder builder = new SqliteCommandBuilder(adapter);
            // With OverwriteChanges the generated UPDATE and DELETE match on the primary key
            // alone, so the row's values replace whatever is stored.
            builder.ConflictOption = ConflictOption.OverwriteChanges;
            adapter.Update(new DataRow[] { dr });
        }
    }
}
