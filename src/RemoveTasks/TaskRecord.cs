/*
 * Holds one row of the tbTask_Remove SQLite table as editable properties, several of which carry
 * Category and Description attributes for display. LoadTask opens a reader on the shared
 * connection in Globals.LicenseState, ReadTask copies the next row into the properties, and
 * CloseReader or DisposeReader release that reader. Because the reader lives in a field shared by
 * these methods, LoadTask must run before ReadTask or CloseReader. Save writes the properties back
 * through a data adapter, inserting or updating depending on NewRecord. ExecuteSetup clears the
 * table and DeleteTask removes one row.
 */
#pragma warning disable 1591

namespace RemoveTasks
{
    using BatchRenamePro;
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Data.SQLite;

    internal class TaskRecord
    {
        /// <summary>
        /// Chooses the branch in Save: true adds a new row, which is inserted, while false edits
        /// the existing row with the same TaskID, which is updated.
        /// </summary>
        private bool newRecord;
        private int taskId;
        private string taskName;
        private TargetTypes targetType;
        private string substring;
        private Remove_ActionTypes actionType;
        private bool caseSensitive;
        private string description;
        /// <summary>
        /// Owned by this object: LoadTask sets it, ReadTask advances it, and DisposeReader disposes
        /// and clears it.
        /// </summary>
        private SQLiteDataReader reader;

        public bool NewRecord
        {
            get
            {
                return this.newRecord;
            }
            set
            {
                this.newRecord = value;
            }
        }

        public int TaskID
        {
            get
            {
                return this.taskId;
            }
            set
            {
                this.taskId = value;
            }
        }

        [Category("Misc"), Description("The task name, it can't be edited.")]
        public string TaskName
        {
            get
            {
                return this.taskName;
            }
            set
            {
                this.taskName = value;
            }
        }

        public TargetTypes TargetType
        {
            get
            {
                return this.targetType;
            }
            set
            {
                this.targetType = value;
            }
        }

        /// <summary>
        /// The getter maps TargetType to its UI text and returns an empty string for any value
        /// outside the three cases.
        /// </summary>
        [Category("Misc"), Description("The target type to be affected by this task.")]
        public string TargetTypeString
        {
            get
            {
                string str = "";
                switch (this.TargetType)
                {
                    case TargetTypes.FileAndFolder:
                        return BatchRename.Resources.UiStrings.ResourceString03;

                    case TargetTypes.File:
                        return BatchRename.Resources.UiStrings.ResourceString04;

                    case TargetTypes.Folder:
                        return BatchRename.Resources.UiStrings.ResourceString05;
                }
                return str;
            }
            // The setter does an exact, case-sensitive match against the three UI strings, and
            // text that matches none of them leaves TargetType as it was.
            set
            {
                if (value == BatchRename.Resources.UiStrings.ResourceString03)
                {
                    this.TargetType = TargetTypes.FileAndFolder;
                }
                if (value == BatchRename.Resources.UiStrings.ResourceString04)
                {
                    this.TargetType = TargetTypes.File;
                }
                if (value == BatchRename.Resources.UiStrings.ResourceString05)
                {
                    this.TargetType = TargetTypes.Folder;
                }
            }
        }

        [Category("Misc"), Description("The substring to be removed.")]
        public string Substring
        {
            get
            {
                return this.substring;
            }
            set
            {
                this.substring = value;
            }
        }

        public Remove_ActionTypes ActionType
        {
            get
            {
                return this.actionType;
            }
            set
            {
                this.actionType = value;
            }
        }

        /// <summary>
        /// Same mapping as TargetTypeString but for ActionType. An unknown enum value reads as an
        /// empty string, and unknown text is ignored on set.
        /// </summary>
        [Category("Misc"), Description("The action to be performed by this task.")]
        public string ActionTypeString
        {
            get
            {
                string str = "";
                switch (this.ActionType)
                {
                    case Remove_ActionTypes.AllOccurrences:
                        return BatchRename.Resources.UiStrings.ResourceString13;

                    case Remove_ActionTypes.FirstOccurrence:
                        return BatchRename.Resources.UiStrings.ResourceString14;

                    case Remove_ActionTypes.LastOccurrence:
                        return BatchRename.Resources.UiStrings.ResourceString15;
                }
                return str;
            }
            set
            {
                if (value == BatchRename.Resources.UiStrings.ResourceString13)
                {
                    this.ActionType = Remove_ActionTypes.AllOccurrences;
                }
                if (value == BatchRename.Resources.UiStrings.ResourceString14)
                {
                    this.ActionType = Remove_ActionTypes.FirstOccurrence;
                }
                if (value == BatchRename.Resources.UiStrings.ResourceString15)
                {
                    this.ActionType = Remove_ActionTypes.LastOccurrence;
                }
            }
        }

        /// <summary>
        /// Stored as an integer column. ReadTask turns only the value 1 into true.
        /// </summary>
        [Category("Misc"), Description("Indicate weather the task performs a case-sensitive search to find Substring.")]
        public bool CaseSensitive
        {
            get
            {
                return this.caseSensitive;
            }
            set
            {
                this.caseSensitive = value;
            }
        }

        [Category("Misc"), Description("The description of the task, which will be displayed in the task list.")]
        public string Description
        {
            get
            {
                return this.description;
            }
            set
            {
                this.description = value;
            }
        }

        /// <summary>
        /// Setting the field to null lets a later LoadTask or DisposeReader skip a reader that is
        /// already disposed. ReadTask and CloseReader use the field without a null check, so
        /// LoadTask has to run again before either of them.
        /// </summary>
        public void DisposeReader()
        {
            if (this.reader != null)
            {
                this.reader.Dispose();
                this.reader = null;
            }
        }

        /// <summary>
        /// The reader is kept open in a field, so ReadTask, CloseReader and DisposeReader all work
        /// on this result. If LoadTask is called again before disposal, the earlier reader is
        /// disposed first.
        /// </summary>
        public void LoadTask(int taskId)
        {
            // TaskID goes in as a parameter, not spliced into the SQL, and is matched against the
            // TaskID column.
            string sqlExec = "SELECT * FROM tbTask_Remove WHERE TaskID=@TaskID";
            using SQLiteCommand command = new SQLiteCommand(Globals.LicenseState.SqliteConnection);
            command.CommandText = sqlExec;
            command.Parameters.AddWithValue("@TaskID", taskId);
            DisposeReader();
            this.reader = command.ExecuteReader();
        }

        /// <summary>
        /// Deletes every row of tbTask_Remove and returns the count that ExecuteNonQuery reports,
        /// for example 0 when the table is already empty.
        /// </summary>
        public int ExecuteSetup()
        {
            string sqlExec = "DELETE FROM tbTask_Remove";
            using IDbCommand command = new SQLiteCommand(Globals.LicenseState.SqliteConnection);
            command.CommandText = sqlExec;
            return command.ExecuteNonQuery();
        }

        /// <summary>
        /// Returns the number of rows removed: 0 when no row has this TaskID, 1 when exactly one
        /// does.
        /// </summary>
        public int DeleteTask(int taskId)
        {
            string sqlExec = "DELETE FROM tbTask_Remove WHERE TaskID=@TaskID";
            using IDbCommand command = new SQLiteCommand(Globals.LicenseState.SqliteConnection);
            command.CommandText = sqlExec;
            ((SQLiteCommand)command).Parameters.AddWithValue("@TaskID", taskId);
            return command.ExecuteNonQuery();
        }

        /// <summary>
        /// Advances the open reader by one row. It returns false at the end without touching the
        /// properties, so the last row read stays in place.
        /// </summary>
        public bool ReadTask()
        {
            int ordinal = 0;
            if (this.reader.Read())
            {
                // Columns are looked up by name with nameof, so renaming any of these properties
                // also changes the column it reads.
                ordinal = this.reader.GetOrdinal(nameof(TaskID));
                this.TaskID = this.reader.GetInt32(ordinal);
                ordinal = this.reader.GetOrdinal(nameof(TaskName));
                this.TaskName = this.reader.GetString(ordinal);
                ordinal = this.reader.GetOrdinal(nameof(TargetType));
                this.TargetType = (TargetTypes)this.reader.GetInt32(ordinal);
                ordinal = this.reader.GetOrdinal(nameof(ActionType));
                this.ActionType = (Remove_ActionTypes)this.reader.GetInt32(ordinal);
                ordinal = this.reader.GetOrdinal(nameof(Substring));
                this.Substring = this.reader.GetString(ordinal);
                ordinal = this.reader.GetOrdinal(nameof(CaseSensitive));
                // Only exactly 1 counts as true. For example, 0 or 2 both give false.
                this.CaseSensitive = this.reader.GetInt32(ordinal) == 1;
                ordinal = this.reader.GetOrdinal(nameof(Description));
                this.Description = this.reader.GetString(ordinal);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Loads the whole table into a DataSet, edits or adds one row there, and lets the adapter
        /// write that change back. It always returns true, so a failure shows up as an exception,
        /// not as false.
        /// </summary>
        public bool Save()
        {
            DataSet dataSet;
            DataRow row;
            string sqlExec = "SELECT * FROM tbTask_Remove";
            using SQLiteDataAdapter dataAdapter = new SQLiteDataAdapter(sqlExec, Globals.LicenseState.SqliteConnection);
            dataAdapter.InsertCommand = new SQLiteCommand("INSERT INTO tbTask_Remove (TaskID, TaskName, TargetType, ActionType, Substring, CaseSensitive, Description) VALUES (@TaskID, @TaskName, @TargetType, @ActionType, @Substring, @CaseSensitive, @Description)", Globals.LicenseState.SqliteConnection);
            // Each parameter names its source column, so on Update the adapter fills the parameter
            // from that column of the changed row. The sizes are 4 for integers, 0xff for names
            // and descriptions, and 0x40 for Substring.
            dataAdapter.InsertCommand.Parameters.Add("@TaskID", DbType.Int32, 4, nameof(TaskID));
            dataAdapter.InsertCommand.Parameters.Add("@TaskName", DbType.String, 0xff, nameof(TaskName));
            dataAdapter.InsertCommand.Parameters.Add("@TargetType", DbType.Int32, 4, nameof(TargetType));
            dataAdapter.InsertCommand.Parameters.Add("@ActionType", DbType.Int32, 4, nameof(ActionType));
            dataAdapter.InsertCommand.Parameters.Add("@Substring", DbType.String, 0x40, nameof(Substring));
            dataAdapter.InsertCommand.Parameters.Add("@CaseSensitive", DbType.Int32, 4, nameof(CaseSensitive));
            dataAdapter.InsertCommand.Parameters.Add("@Description", DbType.String, 0xff, nameof(Description));
            dataAdapter.UpdateCommand = new SQLiteCommand("UPDATE tbTask_Remove SET TaskName=@TaskName, TargetType=@TargetType, ActionType=@ActionType, Substring=@Substring, CaseSensitive=@CaseSensitive, Description=@Description WHERE TaskID=@TaskID", Globals.LicenseState.SqliteConnection);
            dataAdapter.UpdateCommand.Parameters.Add("@TaskID", DbType.Int32, 4, nameof(TaskID));
            dataAdapter.UpdateCommand.Parameters.Add("@TaskName", DbType.String, 0xff, nameof(TaskName));
            dataAdapter.UpdateCommand.Parameters.Add("@TargetType", DbType.Int32, 4, nameof(TargetType));
            dataAdapter.UpdateCommand.Parameters.Add("@ActionType", DbType.Int32, 4, nameof(ActionType));
            dataAdapter.UpdateCommand.Parameters.Add("@Substring", DbType.String, 0x40, nameof(Substring));
            dataAdapter.UpdateCommand.Parameters.Add("@CaseSensitive", DbType.Int32, 4, nameof(CaseSensitive));
            dataAdapter.UpdateCommand.Parameters.Add("@Description", DbType.String, 0xff, nameof(Description));
            dataSet = new DataSet((QueryStrings.StringTable.Get(13692)));
            // Fill places the SELECT result in the DataSet's first table, which is read back as
            // Tables[0] just below.
            dataAdapter.Fill(dataSet);
            DataTable table = dataSet.Tables[0];
            // When NewRecord is set, the added row makes the adapter run InsertCommand. Otherwise
            // it edits the row with this TaskID, and the adapter runs UpdateCommand.
            if (this.NewRecord)
            {
                // The row must be added to the table so that its state becomes Added and the
                // adapter picks it up on Update.
                row = table.NewRow();
                table.Rows.Add(row);
            }
            else
            {
                // The filter is built as the text TaskID= followed by the number, for example
                // TaskID=7. Indexing with [0] throws when no row matches, so a record with
                // NewRecord false must have a TaskID that is already stored.
                row = table.Select(nameof(TaskID) + "=" + this.TaskID)[0];
            }
            row[nameof(TaskID)] = this.TaskID;
            row[nameof(TaskName)] = this.TaskName;
            row[nameof(TargetType)] = (int)this.TargetType;
            row[nameof(ActionType)] = (int)this.ActionType;
            row[nameof(Substring)] = this.Substring;
            // The row receives the bool, while @CaseSensitive is declared as Int32, and ReadTask
            // later reads the column back by comparing it with 1.
            row[nameof(CaseSensitive)] = this.CaseSensitive;
            row[nameof(Description)] = this.Description;
            // Update runs InsertCommand for the added row or UpdateCommand for the edited row. No
            // DeleteCommand is set, and the other rows are left unchanged, so nothing else is
            // written.
            dataAdapter.Update(dataSet);
            return true;
        }

        /// <summary>
        /// Closes the reader but keeps the object in the field, so DisposeReader is still needed to
        /// dispose it and clear the field. It requires LoadTask to have run first.
        /// </summary>
        public void CloseReader()
        {
            if (!this.reader.IsClosed)
            {
                this.reader.Close();
            }
        }
    }
}
