using System;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Data.SQLite;
using System.Data;
using BatchRenamePro;
using BatchRename.Resources;
using Globals;

namespace BatchRenameTasks2
{
    /// <summary>
    /// Represent a Replace type of task that replaces all &lt;OldString&gt; with &lt;NewString&gt; for either files, folders or both.
    /// </summary>
    class RenameTask
    {
        #region Task info Properties

        /// <summary>
        /// Indicate weather the task is new or the current record in the recordset.
        /// </summary>
        bool _NewRecord;
        /// <summary>
        /// Indicate weather the task is new or the current record in the recordset.
        /// </summary>
        public bool NewRecord { get { return _NewRecord; } set { _NewRecord = value; } }

        /// <summary>
        /// The task identifier, which must be unique among tasks.
        /// </summary>
        int _TaskID;
        /// <summary>
        /// The task identifier, which must be unique among tasks.
        /// </summary>
        public int TaskID { get { return _TaskID; } set { _TaskID = value; } }

        string _TaskName;
        /// <summary>
        /// The task name, it can't be edited.
        /// </summary>
        [Description("The task name, it can't be edited.")]
        [Category("Misc")]
        public string TaskName { get { return _TaskName; } set { _TaskName = value; } }

        TargetTypes _TargetType;
        /// <summary>
        /// The key for form which types of object to be operated.
        /// </summary>
        public TargetTypes TargetType { get { return _TargetType; } set { _TargetType = value; } }
        /// <summary>
        /// The string for form which types of object to be operated.
        /// </summary>
        [Description("The target type to be affected by this task.")]
        [Category("Misc")]
        public string TargetTypeString
        {
            get
            {
                string ret = "";
                switch (TargetType)
                {
                    case TargetTypes.FileAndFolder:
                        ret = UiStrings.ResourceString03;
                        break;
                    case TargetTypes.File:
                        ret = UiStrings.ResourceString04;
                        break;
                    case TargetTypes.Folder:
                        ret = UiStrings.ResourceString05;
                        break;
                    // Values outside the three members show as an empty string, and an empty
                    // string written back through the setter changes nothing.
                    default:
                        ret = "";
                        break;
                }
                return ret;
            }
            set
            {
                // Matched against the localized display strings; text that matches none of them
                // leaves TargetType unchanged instead of resetting it.
                if (value == UiStrings.ResourceString03)
                {
                    TargetType = TargetTypes.FileAndFolder;
                }
                if (value == UiStrings.ResourceString04)
                {
                    TargetType = TargetTypes.File;
                }
                if (value == UiStrings.ResourceString05)
                {
                    TargetType = TargetTypes.Folder;
                }
            }
        }

        string _OldString;
        /// <summary>
        /// The string to be replaced.
        /// </summary>
        [Category("Misc")]
        [Description("The string to be replaced.")]
        public string OldString { get { return _OldString; } set { _OldString = value; } }

        string _NewString;
        /// <summary>
        /// The string to replace the occurrence of Old String.
        /// </summary>
        [Category("Misc")]
        [Description("The string to replace the occurrence of Old String.")]
        public string NewString { get { return _NewString; } set { _NewString = value; } }

        Replace_ActionTypes _ActionType;
        /// <summary>
        /// The key for form the string assigned to the ActionType.
        /// </summary>
        public Replace_ActionTypes ActionType { get { return _ActionType; } set { _ActionType = value; } }
        /// <summary>
        /// The string for form what action to be performed by Replace task 
        /// </summary>
        [Description("The action to be performed by this task.")]
        [Category("Misc")]
        public string ActionTypeString
        {
            get
            {
                string ret = "";
                switch (ActionType)
                {
                    case Replace_ActionTypes.AllOccurrences:
                        ret = UiStrings.ResourceString10;
                        break;
                    case Replace_ActionTypes.FirstOccurrence:
                        ret = UiStrings.ResourceString11;
                        break;
                    case Replace_ActionTypes.LastOccurrence:
                        ret = UiStrings.ResourceString12;
                        break;
                    default:
                        ret = "";
                        break;
                }
                return ret;
            }
            set
            {
                // Text matching no localized action string leaves ActionType as it was.
                if (value == UiStrings.ResourceString10)
                {
                    ActionType = Replace_ActionTypes.AllOccurrences;
                }
                if (value == UiStrings.ResourceString11)
                {
                    ActionType = Replace_ActionTypes.FirstOccurrence;
                }
                if (value == UiStrings.ResourceString12)
                {
                    ActionType = Replace_ActionTypes.LastOccurrence;
                }
            }
        }

        bool _CaseSensitive;
        /// <summary>
        /// Indicate weather the task performs a case-sensitive search to find Old String.
        /// </summary>
        [Category("Misc")]
        [Description("Indicate weather the task performs a case-sensitive search to find Old String.")]
        public bool CaseSensitive { get { return _CaseSensitive; } set { _CaseSensitive = value; } }

        string _Description;
        /// <summary>
        /// The description of the task, which will be displayed in the task list.
        /// </summary>
        [Description("The description of the task, which will be displayed in the task list.")]
        [Category("Misc")]
        public string Description { get { return _Description; } set { _Description = value; } }

        #endregion
        # region SQLite Functions

        /// <summary>
        /// dispose the data reader
        /// </summary>
        public void  DisposeReader()
        {
            // Safe to call repeatedly; clearing the field makes a later ReadNextRecord fail until
            // LoadTask runs again.
            if (_reader != null)
            {
                _reader.Dispose();
                _reader = null;
            }
        }

        SQLiteDataReader _reader;
        /// <summary>
        /// open a data reader;
        /// </summary>
        /// <param name="_TaskID_"></param>
        public void LoadTask(int _TaskID_)
        {
            // The id is passed as the select's parameter.
            string _CommandString = ReplaceTable.Task_SQLiteSelectCommand;
            using SQLiteCommand Command = new SQLiteCommand(LicenseState.SqliteConnection);
            Command.CommandText = _CommandString;
            Command.Parameters.AddWithValue("@TaskID", _TaskID_);
            // The reader stays open on the shared connection until CloseReader or DisposeReader is
            // called; a second LoadTask disposes the previous one first.
            DisposeReader();
            _reader = Command.ExecuteReader();
        }

        /// <summary>
        /// Execute the task command against the database
        /// </summary>
        /// <returns></returns>
        public int ExecuteCommand()
        {
            // Runs a fixed command with no parameters, so none of this object's properties affect
            // what it does; returns the affected row count.
            string _CommandString = ReplaceTable.Task_SQLiteDeleteAllCommand;
            using SQLiteCommand Command = new SQLiteCommand(LicenseState.SqliteConnection);
            Command.CommandText = _CommandString;
            return Command.ExecuteNonQuery();
        }

        /// <summary>
        /// Read the next record in the recordset
        /// </summary>
        /// <returns></returns>
        public bool ReadNextRecord()
        {
            int _Ordinal = 0;
            // LoadTask must run first; otherwise _reader is null and this throws. Returns false
            // once the rows are exhausted and leaves the properties at their last values.
            if (_reader.Read())
            {
                _Ordinal = _reader.GetOrdinal(ReplaceTable.Task_FieldName_TaskID);
                TaskID = _reader.GetInt32(_Ordinal);

                _Ordinal = _reader.GetOrdinal(ReplaceTable.Task_FieldName_TaskName);
                // GetString throws on a NULL column, so TaskName, OldString, NewString and
                // Description must never be stored as NULL.
                TaskName = _reader.GetString(_Ordinal);

                _Ordinal = _reader.GetOrdinal(ReplaceTable.Task_FieldName_TargetType);
                // The integer is cast without a range check, so an unknown value becomes an enum
                // value with no matching case, and TargetTypeString then shows an empty string.
                TargetType = (TargetTypes)_reader.GetInt32(_Ordinal);

                _Ordinal = _reader.GetOrdinal(ReplaceTable.Task_FieldName_ActionType);
                // As with TargetType, an out-of-range number loads unchecked and ActionTypeString
                // returns an empty string for it.
                ActionType = (Replace_ActionTypes)_reader.GetInt32(_Ordinal);

                _Ordinal = _reader.GetOrdinal(ReplaceTable.Task_FieldName_OldString);
                OldString = _reader.GetString(_Ordinal);

                _Ordinal = _reader.GetOrdinal(ReplaceTable.Task_FieldName_NewString);
                NewString = _reader.GetString(_Ordinal);

                _Ordinal = _reader.GetOrdinal(ReplaceTable.Task_FieldName_CaseSensitive);
                // Any stored value other than 1, including 2 or -1, loads as false.
                CaseSensitive = _reader.GetInt32(_Ordinal) == 1 ? true : false;

                _Ordinal = _reader.GetOrdinal(ReplaceTable.Task_FieldName_Description);
                Description = _reader.GetString(_Ordinal);

                return true;
            }
            else return false;
        }

        /// <summary>
        /// Delete a record by TaskID from the database
        /// </summary>
        /// <param name="_TaskID_">TaskID to delete</param>
        /// <returns></returns>
        public int DeleteTask(int _TaskID_)
        {
            // The id is an int, so the concatenated text holds only digits and an optional minus
            // sign. Returns 0 when no row has that id.
            string _CommandString = "DELETE FROM " + ReplaceTable.Task_TableName + 
                                     " WHERE " + ReplaceTable.Task_FieldName_TaskID + "=" + _TaskID_.ToString();
            using SQLiteCommand Command = new SQLiteCommand(LicenseState.SqliteConnection);
            Command.CommandText = _CommandString;
            return Command.ExecuteNonQuery();

        }

        /// <summary>
        /// Save the current data in the RenameTask object to database
        /// </summary>
        /// <returns></returns>
        public bool Save()
        {

            // Loads the whole table so the adapter can decide between insert and update per row;
            // only the row touched below is sent back, because rows added by Fill are unchanged.
            string _CommandString = "SELECT * FROM " + ReplaceTable.Task_TableName;

            using SQLiteDataAdapter DataAdapter = new SQLiteDataAdapter(_CommandString, LicenseState.SqliteConnection);
            DataAdapter.InsertCommand = new SQLiteCommand(ReplaceTable.Task_SQLiteInsertCommand, LicenseState.SqliteConnection);
            DataAdapter.InsertCommand.Parameters.Add(ReplaceTable.Task_FieldName_TaskID, DbType.Int32, 4, ReplaceTable.Task_FieldName_TaskID);
            DataAdapter.InsertCommand.Parameters.Add(ReplaceTable.Task_FieldName_TaskName, DbType.String, 255, ReplaceTable.Task_FieldName_TaskName);
            DataAdapter.InsertCommand.Parameters.Add(ReplaceTable.Task_FieldName_TargetType, DbType.Int32, 4, ReplaceTable.Task_FieldName_TargetType);
            DataAdapter.InsertCommand.Parameters.Add(ReplaceTable.Task_FieldName_ActionType, DbType.Int32, 4, ReplaceTable.Task_FieldName_ActionType);
            // Sizes here are parameter sizes only; SQLite itself does not cut text to these
            // lengths.
            DataAdapter.InsertCommand.Parameters.Add(ReplaceTable.Task_FieldName_OldString, DbType.String, 64, ReplaceTable.Task_FieldName_OldString);
            DataAdapter.InsertCommand.Parameters.Add(ReplaceTable.Task_FieldName_NewString, DbType.String, 64, ReplaceTable.Task_FieldName_NewString);
            DataAdapter.InsertCommand.Parameters.Add(ReplaceTable.Task_FieldName_CaseSensitive, DbType.Int32, 4, ReplaceTable.Task_FieldName_CaseSensitive);
            DataAdapter.InsertCommand.Parameters.Add(ReplaceTable.Task_FieldName_Description, DbType.String, 255, ReplaceTable.Task_FieldName_Description);

            DataAdapter.UpdateCommand = new SQLiteCommand(ReplaceTable.Task_SQLiteUpdateCommand, LicenseState.SqliteConnection);
            DataAdapter.UpdateCommand.Parameters.Add(ReplaceTable.Task_FieldName_TaskID, DbType.Int32, 4, ReplaceTable.Task_FieldName_TaskID);
            DataAdapter.UpdateCommand.Parameters.Add(ReplaceTable.Task_FieldName_TaskName, DbType.String, 255, ReplaceTable.Task_FieldName_TaskName);
            DataAdapter.UpdateCommand.Parameters.Add(ReplaceTable.Task_FieldName_TargetType, DbType.Int32, 4, ReplaceTable.Task_FieldName_TargetType);
            DataAdapter.UpdateCommand.Parameters.Add(ReplaceTable.Task_FieldName_ActionType, DbType.Int32, 4, ReplaceTable.Task_FieldName_ActionType);
            DataAdapter.UpdateCommand.Parameters.Add(ReplaceTable.Task_FieldName_OldString, DbType.String, 64, ReplaceTable.Task_FieldName_OldString);
            DataAdapter.UpdateCommand.Parameters.Add(ReplaceTable.Task_FieldName_NewString, DbType.String, 64, ReplaceTable.Task_FieldName_NewString);
            DataAdapter.UpdateCommand.Parameters.Add(ReplaceTable.Task_FieldName_CaseSensitive, DbType.Int32, 4, ReplaceTable.Task_FieldName_CaseSensitive);
            DataAdapter.UpdateCommand.Parameters.Add(ReplaceTable.Task_FieldName_Description, DbType.String, 255, ReplaceTable.Task_FieldName_Description);

            DataSet pDataSet = new DataSet(ReplaceTable.Task_TableName);
            DataAdapter.Fill(pDataSet);
            DataTable pDataTable = pDataSet.Tables[0];
            DataRow pDataRow;

            // NewRecord picks insert versus update; the adapter sends InsertCommand for the added
            // row and UpdateCommand for a modified one, so both parameter sets must match their
            // SQL.
            if (NewRecord)
            {
                pDataRow = pDataTable.NewRow();
                pDataTable.Rows.Add(pDataRow);
            }
            else
            {
                // An existing task updates the row with its TaskID; none there throws.
                pDataRow = pDataTable.Select(ReplaceTable.Task_FieldName_TaskID + "=" + TaskID)[0];
            }

            pDataRow[ReplaceTable.Task_FieldName_TaskID] = TaskID;
            pDataRow[ReplaceTable.Task_FieldName_TaskName] = TaskName;
            pDataRow[ReplaceTable.Task_FieldName_TargetType] = (int)TargetType;
            pDataRow[ReplaceTable.Task_FieldName_ActionType] = (int)ActionType;
            pDataRow[ReplaceTable.Task_FieldName_OldString] = OldString;
            pDataRow[ReplaceTable.Task_FieldName_NewString] = NewString;
            // Stored as a bool here, while ReadNextRecord reads the column back with GetInt32 and
            // treats only 1 as true, so the value stored for true must read back as 1.
            pDataRow[ReplaceTable.Task_FieldName_CaseSensitive] = CaseSensitive;
            pDataRow[ReplaceTable.Task_FieldName_Description] = Description;

            // Update writes only rows whose state is Added or Modified; the method returns true
            // whenever no exception is thrown, even if no row changed.
            DataAdapter.Update(pDataSet);
            return true;
        }

        /// <summary>
        /// close the data reader
        /// </summary>
        public void CloseReader()
        {
            // Throws if no reader was ever opened or DisposeReader already set it to null; Close
            // does not release the reference, so DisposeReader is still needed.
            if (_reader.IsClosed == false) _reader.Close();
        }

        #endregion
    }
}
