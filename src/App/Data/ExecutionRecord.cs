/*
 * Keeps one row of the Executions table in memory and moves it to and from the SQLite connection
 * held in Globals.LicenseState. OpenReader or LoadMaxExecutionId puts a reader in the shared
 * myDataReader field, and LoadNextRecord and CloseIfOpen work on whatever reader is there. Save
 * writes the ExecutionID and ExecutionDateTime properties back through a data adapter, and the
 * delete methods clear ExecutionDetails rows before their Executions rows.
 */
using System;
using System.Data;
using System.Data.SQLite;

namespace App.Data
{
    internal class ExecutionRecord
    {
        /// <summary>
        /// Shared by OpenReader, LoadMaxExecutionId, LoadNextRecord and CloseIfOpen; it stays null
        /// until one of the first two runs.
        /// </summary>
        private SQLiteDataReader myDataReader;

        /// <summary>
        /// Read only by Save: true appends a row, false overwrites the row whose ExecutionID
        /// matches.
        /// </summary>
        public bool NewRecord { get; set; }
        public int ExecutionID { get; set; }
        public DateTime ExecutionDateTime { get; set; }

        public void DisposeReader()
        {
            if (myDataReader != null)
            {
                myDataReader.Dispose();
                myDataReader = null;
            }
        }

        /// <summary>
        /// The query has LIMIT 1, so it returns only the newest execution: after this,
        /// LoadNextRecord returns true at most once, or never on an empty table.
        /// </summary>
        public void OpenReader()
        {
            string sqlString = "SELECT * FROM Executions ORDER BY ExecutionID DESC LIMIT 1";

            using SQLiteCommand cmd = new SQLiteCommand(Globals.LicenseState.SqliteConnection);
            cmd.CommandText = sqlString;
            // Releases any earlier reader before the field is replaced.
            DisposeReader();
            myDataReader = cmd.ExecuteReader();
        }

        /// <summary>
        /// Removes the execution's detail rows first, then the execution row, so no details are
        /// left under a removed ID; the result counts only the Executions rows deleted, so 0 means
        /// no such ID.
        /// </summary>
        public int DeleteExecution(int itemID)
        {
            string sqlCommands = "DELETE FROM ExecutionDetails WHERE ExecutionID = @ExecutionID";
            SQLiteCommand myDbCommand = new SQLiteCommand(Globals.LicenseState.SqliteConnection);
            myDbCommand.CommandText = sqlCommands;
            myDbCommand.Parameters.AddWithValue("@ExecutionID", itemID);
            myDbCommand.ExecuteNonQuery();

            sqlCommands = "DELETE FROM Executions WHERE ExecutionID = @ExecutionID";
            myDbCommand = new SQLiteCommand(Globals.LicenseState.SqliteConnection);
            myDbCommand.CommandText = sqlCommands;
            myDbCommand.Parameters.AddWithValue("@ExecutionID", itemID);
            int execDetail = myDbCommand.ExecuteNonQuery();
            return execDetail;
        }

        /// <summary>
        /// Clears both tables in the same child-then-parent order; the result is the number of
        /// Executions rows removed.
        /// </summary>
        public int DeleteAllExecutions()
        {
            string sqlCommands = "DELETE	FROM ExecutionDetails";
            SQLiteCommand myDbCommand = new SQLiteCommand(Globals.LicenseState.SqliteConnection);
            myDbCommand.CommandText = sqlCommands;
            myDbCommand.ExecuteNonQuery();

            sqlCommands = "DELETE	FROM Executions";
            myDbCommand = new SQLiteCommand(Globals.LicenseState.SqliteConnection);
            myDbCommand.CommandText = sqlCommands;
            int execDetail = myDbCommand.ExecuteNonQuery();
            return execDetail;
        }

        /// <summary>
        /// Returns 0 when the table is empty or the top ID is NULL, so a caller adding 1 gets 1 for
        /// the first execution.
        /// </summary>
        public int LoadMaxExecutionId()
        {
            int val = 0;
            int searchID = 0;
            string sqlString = "SELECT ExecutionID AS ItemID FROM Executions ORDER BY ExecutionID DESC LIMIT 1";

            using SQLiteCommand cmd = new SQLiteCommand(Globals.LicenseState.SqliteConnection);
            cmd.CommandText = sqlString;
            DisposeReader();
            myDataReader = cmd.ExecuteReader();

            if (myDataReader.Read())
            {
                searchID = myDataReader.GetOrdinal("ItemID");
                if (!myDataReader.IsDBNull(searchID))
                {
                    val = myDataReader.GetInt32(searchID);
                }
            }

            myDataReader.Close();
            return val;
        }

        /// <summary>
        /// Needs OpenReader or LoadMaxExecutionId to have run first, since a null reader throws
        /// here; on true it copies both columns into the properties.
        /// </summary>
        public bool LoadNextRecord()
        {
            int searchID = 0;
            if (myDataReader.Read())
            {
                searchID = myDataReader.GetOrdinal("ExecutionID");
                ExecutionID = myDataReader.GetInt32(searchID);
                searchID = myDataReader.GetOrdinal("ExecutionDateTime");
                ExecutionDateTime = myDataReader.GetDateTime(searchID);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Loads the whole table to add or change one row. With NewRecord false the row with this
        /// ExecutionID is overwritten, and none there throws.
        /// </summary>
        public bool Save()
        {
            string sqlString = "SELECT * FROM Executions";

            using SQLiteDataAdapter dataAdapter = new SQLiteDataAdapter(sqlString, Globals.LicenseState.SqliteConnection);
            // Parameters are bound by source column, so Update sends added rows through the INSERT
            // and changed rows through the UPDATE.
            dataAdapter.InsertCommand = new System.Data.SQLite.SQLiteCommand("INSERT INTO Executions (ExecutionID, ExecutionDateTime) VALUES (:ExecutionID, :ExecutionDateTime)", Globals.LicenseState.SqliteConnection);
            dataAdapter.InsertCommand.Parameters.Add("ExecutionID", System.Data.DbType.Int32, 4, "ExecutionID");
            dataAdapter.InsertCommand.Parameters.Add("ExecutionDateTime", System.Data.DbType.DateTime, 4, "ExecutionDateTime");
            dataAdapter.UpdateCommand = new System.Data.SQLite.SQLiteCommand("UPDATE Executions SET ExecutionDateTime=:ExecutionDateTime WHERE ExecutionID=:ExecutionID", Globals.LicenseState.SqliteConnection);
            dataAdapter.UpdateCommand.Parameters.Add("ExecutionID", System.Data.DbType.Int32, 4, "ExecutionID");
            dataAdapter.UpdateCommand.Parameters.Add("ExecutionDateTime", System.Data.DbType.DateTime, 4, "ExecutionDateTime");

            DataSet dataSet = new DataSet("Executions");
            dataAdapter.Fill(dataSet);

            DataTable dataTable = dataSet.Tables[0];
            DataRow dataRow;
            if (NewRecord)
            {
                dataRow = dataTable.NewRow();
                dataTable.Rows.Add(dataRow);
            }
            else
            {
                dataRow = dataTable.Select("ExecutionID=" + ExecutionID)[0];
            }

            dataRow["ExecutionID"] = ExecutionID;
            dataRow["ExecutionDateTime"] = ExecutionDateTime;

            // Failures surface as exceptions, so the return value is true whenever this line
            // completes.
            dataAdapter.Update(dataSet);
            return true;
        }

        /// <summary>
        /// Throws if no reader has been opened yet, because the field is still null.
        /// </summary>
        public void CloseIfOpen()
        {
            if (!myDataReader.IsClosed)
            {
                myDataReader.Close();
            }
        }
    }
}
