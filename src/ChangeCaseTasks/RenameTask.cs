/*
 * Maps rows of the tbTask_ChangeCase table, reached through the program's shared SQLite
 * connection, to one change-case task object and back. LoadById opens a reader that the object
 * keeps, ReadNext copies the current row into the properties by matching column names to property
 * names, and DisposeReader or CloseReader end that reader. Save goes the other way: it loads the
 * whole table into a DataSet, then either adds a row or finds the row with the same TaskID,
 * depending on NewRecord. It copies the properties into that row and lets a data adapter write the
 * change. The two string properties convert the enum values to and from UI resource strings for
 * display and editing.
 */
namespace ChangeCaseTasks
{
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Data.SQLite;

    internal class RenameTask
    {
        // Fields
        private bool isNewRecord;
        private int taskId;
        private string taskName;
        private BatchRenamePro.TargetTypes targetType;
        private BatchRenamePro.ChangeCase_ActionTypes actionType;
        private string description;
        /// <summary>
        /// Set by LoadById and read by ReadNext across calls, so it stays open between them until
        /// DisposeReader or CloseReader runs.
        /// </summary>
        private SQLiteDataReader reader;

        // Methods
        public void DisposeReader()
        {
            // The null check and the reset to null let DisposeReader run any number of times,
            // which is why LoadById can call it without checking first.
            if (this.reader != null)
            {
                this.reader.Dispose();
                this.reader = null;
            }
        }

        public void LoadById(int taskId)
        {
            string s = "SELECT * FROM tbTask_ChangeCase WHERE TaskID=@TaskID";
            using SQLiteCommand command = new SQLiteCommand(Globals.LicenseState.SqliteConnection);
            command.CommandText = s;
            command.Parameters.AddWithValue("@TaskID", taskId);
            // Any earlier reader is disposed first, so one instance never holds two open readers,
            // and rows not yet read from the earlier query are lost.
            DisposeReader();
            // No row is read yet. The caller must call ReadNext to fill the properties, and if no
            // row has this TaskID the first ReadNext returns false.
            this.reader = command.ExecuteReader();
        }

        public int RunRawCommand()
        {
            string s = "DELETE FROM tbTask_ChangeCase";
            using SQLiteCommand command = new SQLiteCommand(Globals.LicenseState.SqliteConnection);
            command.CommandText = s;
            // The statement has no WHERE clause, so every task row is removed. The return value is
            // the number of rows deleted, for example 3 when three tasks were stored.
            return command.ExecuteNonQuery();
        }

        public int DeleteById(int taskId)
        {
            string s = "DELETE FROM tbTask_ChangeCase WHERE TaskID=@TaskID";
            using SQLiteCommand command = new SQLiteCommand(Globals.LicenseState.SqliteConnection);
            command.CommandText = s;
            command.Parameters.AddWithValue("@TaskID", taskId);
            // Returns 0 when no row has this TaskID, so the caller can tell a missing task from a
            // deleted one.
            return command.ExecuteNonQuery();
        }

        public bool ReadNext()
        {
            int ordinal = 0;
            // At the end of the results Read returns false, and the properties keep the values
            // from the previous row.
            if (this.reader.Read())
            {
                // Columns are looked up by the property names, so renaming a property changes
                // which column is read.
                ordinal = this.reader.GetOrdinal(nameof(TaskID));
                this.TaskID = this.reader.GetInt32(ordinal);
                ordinal = this.reader.GetOrdinal(nameof(TaskName));
                this.TaskName = this.reader.GetString(ordinal);
                ordinal = this.reader.GetOrdinal(nameof(TargetType));
                // The stored integer is cast with no range check; a value outside the enum is kept
                // as is and shows as an empty string in TargetTypeString.
                this.TargetType = (BatchRenamePro.TargetTypes)this.reader.GetInt32(ordinal);
                ordinal = this.reader.GetOrdinal(nameof(ActionType));
                this.ActionType = (BatchRenamePro.ChangeCase_ActionTypes)this.reader.GetInt32(ordinal);
                ordinal = this.reader.GetOrdinal(nameof(Description));
                this.Description = this.reader.GetString(ordinal);
                return true;
            }
            return false;
        }

        public bool Save()
        {
            string s = "SELECT * FROM tbTask_ChangeCase";
            using SQLiteDataAdapter adapter = new SQLiteDataAdapter(s, Globals.LicenseState.SqliteConnection);
            adapter.InsertCommand = new SQLiteCommand("INSERT INTO tbTask_ChangeCase (TaskID, TaskName, TargetType, ActionType, Description) VALUES (@TaskID, @TaskName, @TargetType, @ActionType, @Description)", Globals.LicenseState.SqliteConnection);
            // The last argument names the DataRow column each parameter is filled from during
            // adapter.Update. The size is 4 for integers and 0xFF (255) for strings.
            adapter.InsertCommand.Parameters.Add("@TaskID", DbType.Int32, 4, nameof(TaskID));
            adapter.InsertCommand.Parameters.Add("@TaskName", DbType.String, 0xFF, nameof(TaskName));
            adapter.InsertCommand.Parameters.Add("@TargetType", DbType.Int32, 4, nameof(TargetType));
            adapter.InsertCommand.Parameters.Add("@ActionType", DbType.Int32, 4, nameof(ActionType));
            adapter.InsertCommand.Parameters.Add("@Description", DbType.String, 0xFF, nameof(Description));
            // The WHERE clause matches on TaskID, so an update never changes a task's TaskID.
            adapter.UpdateCommand = new SQLiteCommand("UPDATE tbTask_ChangeCase SET TaskName=@TaskName, TargetType=@TargetType, ActionType=@ActionType, Description=@Description WHERE TaskID=@TaskID", Globals.LicenseState.SqliteConnection);
            adapter.UpdateCommand.Parameters.Add("@TaskID", DbType.Int32, 4, nameof(TaskID));
            adapter.UpdateCommand.Parameters.Add("@TaskName", DbType.String, 0xFF, nameof(TaskName));
            adapter.UpdateCommand.Parameters.Add("@TargetType", DbType.Int32, 4, nameof(TargetType));
            adapter.UpdateCommand.Parameters.Add("@ActionType", DbType.Int32, 4, nameof(ActionType));
            adapter.UpdateCommand.Parameters.Add("@Description", DbType.String, 0xFF, nameof(Description));
            DataSet dataSet = new DataSet(QueryStrings.StringTable.Get(0x1824));
            // Fill loads every task row into memory even though at most one row is changed here.
            adapter.Fill(dataSet);
            DataTable table = dataSet.Tables[0];
            DataRow row = null;
            if (this.NewRecord)
            {
                row = table.NewRow();
                // A row added this way has the state Added, so Update runs InsertCommand for it. A
                // row found by Select becomes Modified when its values are assigned, so Update
                // runs UpdateCommand for it.
                table.Rows.Add(row);
            }
            else
            {
                // Edits the row with this TaskID. If there is none, this throws.
                row = table.Select(nameof(TaskID) + "=" + this.TaskID)[0];
            }
            row[nameof(TaskID)] = this.TaskID;
            row[nameof(TaskName)] = this.TaskName;
            // Enums are stored as their integer values, matching the casts in ReadNext.
            row[nameof(TargetType)] = (int)this.TargetType;
            row[nameof(ActionType)] = (int)this.ActionType;
            row[nameof(Description)] = this.Description;
            // Update writes only the rows that changed. Save returns true or throws, and it leaves
            // NewRecord as it was.
            adapter.Update(dataSet);
            return true;
        }

        public void CloseReader()
        {
            // Unlike DisposeReader, this keeps the reader in the field, so a later LoadById still
            // disposes it.
            if (!this.reader.IsClosed)
            {
                this.reader.Close();
            }
        }

        // Properties
        public bool NewRecord
        {
            get
            {
                return this.isNewRecord;
            }
            set
            {
                this.isNewRecord = value;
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

        /// <summary>
        /// Category and Description are the standard attributes a property grid uses to group and
        /// explain a property.
        /// </summary>
        [Category("Misc")]
        [Description("The task name, it can't be edited.")]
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

        public BatchRenamePro.TargetTypes TargetType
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

        [Category("Misc")]
        [Description("The target type to be affected by this task.")]
        public string TargetTypeString
        {
            get
            {
                string str = "";
                // Only the three target types shown have display strings.
                switch (this.TargetType)
                {
                    case BatchRenamePro.TargetTypes.FileAndFolder:
                        return BatchRename.Resources.UiStrings.ResourceString03;

                    case BatchRenamePro.TargetTypes.File:
                        return BatchRename.Resources.UiStrings.ResourceString04;

                    case BatchRenamePro.TargetTypes.Folder:
                        return BatchRename.Resources.UiStrings.ResourceString05;
                }
                // Any other TargetType value gives an empty string.
                return str;
            }
            set
            {
                // The checks are separate ifs with exact string comparison, so a string that
                // matches none of the three resource strings leaves TargetType unchanged.
                if (value == BatchRename.Resources.UiStrings.ResourceString03)
                {
                    this.TargetType = BatchRenamePro.TargetTypes.FileAndFolder;
                }
                if (value == BatchRename.Resources.UiStrings.ResourceString04)
                {
                    this.TargetType = BatchRenamePro.TargetTypes.File;
                }
                if (value == BatchRename.Resources.UiStrings.ResourceString05)
                {
                    this.TargetType = BatchRenamePro.TargetTypes.Folder;
                }
            }
        }

        public BatchRenamePro.ChangeCase_ActionTypes ActionType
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

        [Category("Misc")]
        [Description("The action to be performed by this task.")]
        public string ActionTypeString
        {
            get
            {
                string str = "";
                // Each of the four action types maps to its own resource string.
                switch (this.ActionType)
                {
                    case BatchRenamePro.ChangeCase_ActionTypes.ChangeAllUppercase:
                        return BatchRename.Resources.UiStrings.ResourceString06;

                    case BatchRenamePro.ChangeCase_ActionTypes.ChangeAllLowercase:
                        return BatchRename.Resources.UiStrings.ResourceString07;

                    case BatchRenamePro.ChangeCase_ActionTypes.ChangeFirstUppercase:
                        return BatchRename.Resources.UiStrings.ResourceString08;

                    case BatchRenamePro.ChangeCase_ActionTypes.ChangeFirstLowercase:
                        return BatchRename.Resources.UiStrings.ResourceString09;
                }
                // An ActionType outside the four cases gives an empty string.
                return str;
            }
            set
            {
                // As with TargetTypeString, a string that matches no resource string leaves
                // ActionType unchanged.
                if (value == BatchRename.Resources.UiStrings.ResourceString06)
                {
                    this.ActionType = BatchRenamePro.ChangeCase_ActionTypes.ChangeAllUppercase;
                }
                if (value == BatchRename.Resources.UiStrings.ResourceString07)
                {
                    this.ActionType = BatchRenamePro.ChangeCase_ActionTypes.ChangeAllLowercase;
                }
                if (value == BatchRename.Resources.UiStrings.ResourceString08)
                {
                    this.ActionType = BatchRenamePro.ChangeCase_ActionTypes.ChangeFirstUppercase;
                }
                if (value == BatchRename.Resources.UiStrings.ResourceString09)
                {
                    this.ActionType = BatchRenamePro.ChangeCase_ActionTypes.ChangeFirstLowercase;
                }
            }
        }

        /// <summary>
        /// Save writes Description through a parameter declared with size 255.
        /// </summary>
        [Category("Misc")]
        [Description("The description of the task, which will be displayed in the task list.")]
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
    }
}
