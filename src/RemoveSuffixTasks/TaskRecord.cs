/*
 * Stores a task that trims a fixed number of characters from the end of a name as a row of the
 * RemoveSuffix table, using the SQLite connection held by LicenseState. ExecuteStatement creates
 * the table. OpenTaskReader queries the rows for one TaskID, and ReadNextTask copies each row into
 * the properties, so reading needs OpenTaskReader first and CloseReader or DisposeReader
 * afterwards. Save writes the properties back through a data adapter: it inserts a new row when
 * NewRecord is set and otherwise updates the row with the same TaskID. The _Reader field carries
 * the open query between these calls.
 */
using System;
using System.Linq;
using System.Text;
using System.ComponentModel;
using System.Data.SQLite;
using System.Data;
using BatchRenamePro;
using BatchRename.Resources;
using Globals;

namespace RemoveSuffixTasks
{
    /// <summary>
    /// A task that remove a certain number of characters from the end of the name.
    /// </summary>
    internal class TaskRecord
    {
        /// <summary>
        /// Save uses this flag to choose between inserting and updating, and nothing in this class
        /// sets it, so callers set it before saving.
        /// </summary>
        bool _NewRecord;
        int _TaskID;
        string _TaskName;
        /// <summary>
        /// Stored in the database as its integer value, cast in both Save and ReadNextTask.
        /// </summary>
        TargetTypes _TargetType;
        int _SuffixLength;		//Number of characters to remove
        string _Description;

        /// <summary>
        /// Stays open between OpenTaskReader and CloseReader or DisposeReader, and ReadNextTask
        /// steps through its rows.
        /// </summary>
        SQLiteDataReader _Reader;

        public bool NewRecord
        {
            get { return _NewRecord; }
            set { _NewRecord = value; }
        }
        /// <summary>
        /// The task ID.
        /// </summary>
        public int TaskID
        {
            get { return _TaskID; }
            set { _TaskID = value; }
        }
        /// <summary>
        /// The task name, it can't be edited.
        /// </summary>
        [Category("Misc"), Description("The task name, it can't be edited.")]
        public string TaskName
        {
            get { return _TaskName; }
            set { _TaskName = value; }
        }
        /// <summary>
        /// The target type to be affected by this task.
        /// </summary>
        public TargetTypes TargetType
        {
            get { return _TargetType; }
            set { _TargetType = value; }
        }
        /// <summary>
        /// The target type to be affected by this task.
        /// </summary>
        [Category("Misc"), Description("The target type to be affected by this task.")]
        public string TargetTypeString
        {
            get
            {
                string str = "";
                // Maps the enum to a localized label for display, and any value outside the three
                // known ones yields an empty string.
                switch (TargetType)
                {
                    case TargetTypes.FileAndFolder:
                        str = UiStrings.ResourceString03;
                        break;
                    case TargetTypes.File:
                        str = UiStrings.ResourceString04;
                        break;
                    case TargetTypes.Folder:
                        str = UiStrings.ResourceString05;
                        break;
                    default:
                        str = "";
                        break;
                }

                return str;
            }
            set
            {
                // The setter compares against the same three labels, and a string matching none of
                // them leaves TargetType unchanged instead of throwing.
                if(value == UiStrings.ResourceString03)
                    TargetType = TargetTypes.FileAndFolder;
                if(value == UiStrings.ResourceString04)
                    TargetType = TargetTypes.File;
                if(value == UiStrings.ResourceString05)
                    TargetType = TargetTypes.Folder;
            }
        }
        /// <summary>
        /// The number of characters to be removed from the end of the name.
        /// </summary>
        [Category("Misc"), Description("The number of characters to be removed from the end of the name.")]
        public int SuffixLength
        {
            get { return _SuffixLength; }
            set { _SuffixLength = value; }
        }
        /// <summary>
        /// The description of the task, which will be displayed in the task list.
        /// </summary>
        [Category("Misc"), Description("The description of the task, which will be displayed in the task list.")]
        public string Description
        {
            get { return _Description; }
            set { _Description = value; }
        }

        /// <summary>
        /// Disposes the data reader if one exists.
        /// </summary>
        public void DisposeReader()
        {
            // The null check lets this run when no reader exists, and clearing the field lets
            // OpenTaskReader call it before opening another query.
            if (_Reader != null)
            {
                _Reader.Dispose();
                _Reader = null;
            }
        }

        /// <summary>
        /// Selects the task from the database by the task id.
        /// </summary>
        /// <param name="TaskID"></param>
        public void OpenTaskReader(int TaskID)
        {
            // TaskID is an int, so the concatenation always forms a numeric literal, for example
            // "SELECT * FROM RemoveSuffix WHERE TaskID=7".
            string strSQL = "SELECT * FROM RemoveSuffix WHERE TaskID=" + TaskID.ToString();
            using SQLiteCommand cmdSelect = new SQLiteCommand(LicenseState.SqliteConnection);
            cmdSelect.CommandText = strSQL;
            // Releases any reader left from an earlier query before the field is replaced, so the
            // old one is not lost while still open.
            DisposeReader();
            // The reader is kept in _Reader after the method returns, so that ReadNextTask can
            // step through it.
            _Reader = cmdSelect.ExecuteReader();
        }

        /// <summary>
        /// Creates the RemoveSuffix table in the database if not exist.
        /// </summary>
        /// <returns></returns>
        public int ExecuteStatement()
        {
            // IF NOT EXISTS lets repeated calls succeed without touching an existing table. The
            // table has no key, so the schema itself allows two rows to share a TaskID.
            string strSQL = "CREATE TABLE IF NOT EXISTS RemoveSuffix ( " +
                                "TaskID INTEGER, " +
                                "TaskName TEXT(255), " +
                                "TargetType INTEGER, " +
                                "SuffixLength INTEGER, " +
                                "Description TEXT(255)" +
                            ")";
            using SQLiteCommand cmdSelect = new SQLiteCommand(LicenseState.SqliteConnection);
            cmdSelect.CommandText = strSQL;
            return cmdSelect.ExecuteNonQuery();
        }

        /// <summary>
        /// Deletes the task from the database by the task id.
        /// </summary>
        /// <param name="TaskID"></param>
        /// <returns></returns>
        public int DeleteAll()
        {
            using IDbCommand command = new SQLiteCommand("DELETE FROM RemoveSuffix", Globals.LicenseState.SqliteConnection);
            // Removes every row in the table whatever its TaskID, and returns the number of rows
            // deleted.
            return command.ExecuteNonQuery();
        }

        /// <summary>
        /// Removes every row whose TaskID matches and returns how many were deleted, which is zero
        /// when none match.
        /// </summary>
        public int DeleteTask(int TaskID)
        {
            string strSQL = "DELETE FROM RemoveSuffix WHERE TaskID=" + TaskID.ToString();
            using SQLiteCommand cmdSelect = new SQLiteCommand(LicenseState.SqliteConnection);
            cmdSelect.CommandText = strSQL;
            return cmdSelect.ExecuteNonQuery();
        }

        /// <summary>
        /// Reads the next row and sets all properties.
        /// </summary>
        /// <returns></returns>
        public bool ReadNextTask()
        {
            int ordinal = 0;

            // Needs a reader from OpenTaskReader. It returns false once the rows run out, and the
            // properties then keep the values of the last row read.
            if (_Reader.Read())
            {
                // Columns are looked up by name, so the column order that SELECT * returns does
                // not matter.
                ordinal = _Reader.GetOrdinal("TaskID");
                TaskID = _Reader.GetInt32(ordinal);
                ordinal = _Reader.GetOrdinal("TaskName");
                TaskName = _Reader.GetString(ordinal);
                ordinal = _Reader.GetOrdinal("TargetType");
                // The stored integer is cast back without a range check, and a number outside the
                // known values shows as an empty string in TargetTypeString.
                TargetType = (TargetTypes)_Reader.GetInt32(ordinal);
                ordinal = _Reader.GetOrdinal("SuffixLength");
                SuffixLength = _Reader.GetInt32(ordinal);
                ordinal = _Reader.GetOrdinal("Description");
                Description = _Reader.GetString(ordinal);

                return true;
            }
            else
                return false;
        }
        public bool Save()
        {
            #region SQL Insert and Update
            // Loads the whole table so the adapter can compare the in-memory rows with their state
            // and send only added or changed rows to the database.
            string strSQL = "SELECT * FROM RemoveSuffix";
            using SQLiteDataAdapter drAdapter = new SQLiteDataAdapter(strSQL, LicenseState.SqliteConnection);
            drAdapter.InsertCommand = new SQLiteCommand("INSERT INTO RemoveSuffix ( " +
                                                     "TaskID, TaskName, TargetType, SuffixLength, Description )" +
                                         "VALUES ( " +
                                                 "@TaskID, @TaskName, @TargetType, @SuffixLength, @Description )"
                                         , LicenseState.SqliteConnection);
            // Each parameter's source column tells the adapter which DataRow field to bind when it
            // runs the command for that row.
            drAdapter.InsertCommand.Parameters.Add("@TaskID", DbType.Int32, 4, "TaskID");
            drAdapter.InsertCommand.Parameters.Add("@TaskName", DbType.String, 255, "TaskName");
            drAdapter.InsertCommand.Parameters.Add("@TargetType", DbType.Int32, 4, "TargetType");
            drAdapter.InsertCommand.Parameters.Add("@SuffixLength", DbType.Int32, 4, "SuffixLength");
            drAdapter.InsertCommand.Parameters.Add("@Description", DbType.String, 255, "Description");

            // The WHERE clause uses the same @TaskID as the SET clause, so the id stays the same
            // and every row holding that TaskID gets the new values.
            drAdapter.UpdateCommand = new SQLiteCommand("UPDATE RemoveSuffix SET " +
                                                     "TaskID = @TaskID, TaskName = @TaskName, TargetType = @TargetType, SuffixLength = @SuffixLength, Description = @Description WHERE TaskID = @TaskID"
                                          , LicenseState.SqliteConnection);
            drAdapter.UpdateCommand.Parameters.Add("@TaskID", DbType.Int32, 4, "TaskID");
            drAdapter.UpdateCommand.Parameters.Add("@TaskName", DbType.String, 255, "TaskName");
            drAdapter.UpdateCommand.Parameters.Add("@TargetType", DbType.Int32, 4, "TargetType");
            drAdapter.UpdateCommand.Parameters.Add("@SuffixLength", DbType.Int32, 4, "SuffixLength");
            drAdapter.UpdateCommand.Parameters.Add("@Description", DbType.String, 255, "Description");
            #endregion

            DataSet drData = new DataSet("RemoveSuffix");
            drAdapter.Fill(drData);
            DataTable drTable = drData.Tables[0];

            DataRow newRow;
            if (NewRecord)
            {
                // Adding the row marks it as Added, which makes Update send it through
                // InsertCommand.
                newRow = drTable.NewRow();
                drTable.Rows.Add(newRow);
            }
            else
            {
                // An existing record is taken as the row with this TaskID. The table must hold
                // it, or indexing throws.
                newRow = drTable.Select("TaskID=" + TaskID)[0];
            }

            // On an existing row these assignments mark it Modified. For example, with NewRecord
            // false and TaskID 3, Select("TaskID=3")[0] is edited here and Update then runs UPDATE
            // ... WHERE TaskID = 3.
            newRow["TaskID"] = TaskID;
            newRow["TaskName"] = TaskName;
            newRow["TargetType"] = (int)TargetType;
            newRow["SuffixLength"] = SuffixLength;
            newRow["Description"] = Description;

            // Only added or modified rows produce commands, and rows that were filled but not
            // touched stay Unchanged and are skipped.
            drAdapter.Update(drData);

            // The result is true whenever the method completes, and any failure from Fill, Select
            // or Update surfaces as an exception instead.
            return true;
        }

        /// <summary>
        /// Closes the data reader if open.
        /// </summary>
        public void CloseReader()
        {
            // Requires a reader opened by OpenTaskReader that DisposeReader has not yet released,
            // because _Reader is used here without a null check.
            if (!_Reader.IsClosed)
            {
                _Reader.Close();
            }
        }
        /// <summary>
        /// Constructor.
        /// </summary>
        public TaskRecord()
        {
        }
    }
}
