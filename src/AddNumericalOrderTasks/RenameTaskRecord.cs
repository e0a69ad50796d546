/*
 * Stores one task record from the SQLite table task_numeric_pattern as properties, and loads,
 * saves and deletes it over the shared connection in LicenseState.SqliteConnection. To load,
 * LoadById opens a reader and keeps it in a field. Each ReadNextTask call then copies the current
 * row into the backing fields, and DisposeReader or CloseReaderIfOpen releases the reader. Save
 * writes the fields back through a data adapter, and NewRecord decides whether a row is inserted
 * or overwritten. The string properties translate the two enums to and from localized resource
 * text, for editing through the System.ComponentModel Category and Description attributes.
 */
using System;
using System.Linq;
using System.Text;
using System.Data.SQLite;
using System.Data;
using System.Data.Common;
using System.ComponentModel;
using System.Management;

using BatchRenamePro;
using BatchRename.Resources;
using Globals;

namespace AddNumericalOrderTasks
{
    class RenameTaskRecord
    {
        /// <summary>
        /// Read only by Save: true inserts a fresh row, false overwrites the stored row whose
        /// task_id equals _TaskID. ReadNextTask never changes it.
        /// </summary>
        private bool _NewRecord;
        private int _TaskID;
        private string _TaskName;
        private TargetTypes _TargetType;
        private string _Pattern;
        private int _FromNumber;
        private int _WildcardLength;
        private AddNumericalOrder_ActionTypes _ActionType;
        private string _Description;
        /// <summary>
        /// Reader left open by LoadById for ReadNextTask to step through. The class owns it until
        /// DisposeReader or CloseReaderIfOpen releases it.
        /// </summary>
        private SQLiteDataReader reader;

        public bool NewRecord
        {
            get { return _NewRecord; }
            set { _NewRecord = value; }
        }

        public int TaskID
        {
            get { return _TaskID; }
            set { _TaskID = value; }
        }

        [Category("Misc")]
        [Description("The task name, it can't be edited.")]
        public string TaskName
        {
            get { return _TaskName; }
            set { _TaskName = value; }
        }

        public TargetTypes TargetType
        {
            get { return _TargetType; }
            set { _TargetType = value; }
        }

        [Category("Misc")]
        [Description("The target type to be affected by this task.")]
        public string TargetTypeString
        {
            // Maps each of the three TargetTypes values to its resource string. Any other value,
            // such as an int cast from the database that matches no member, yields an empty
            // string.
            get
            {
                string value = "";
                switch (_TargetType)
                {
                    case TargetTypes.FileAndFolder:
                        value = UiStrings.ResourceString03;
                        break;
                    case TargetTypes.File:
                        value = UiStrings.ResourceString04;
                        break;
                    case TargetTypes.Folder:
                        value = UiStrings.ResourceString05;
                        break;
                    default:
                        value = "";
                        break;
                }
                return value;
            }
            // Text that equals none of the three resource strings, such as an empty string, leaves
            // _TargetType unchanged rather than resetting it.
            set
            {
                if (value == UiStrings.ResourceString03)
                {
                    _TargetType = TargetTypes.FileAndFolder;
                }
                if (value == UiStrings.ResourceString04)
                {
                    _TargetType = TargetTypes.File;
                }
                if (value == UiStrings.ResourceString05)
                {
                    _TargetType = TargetTypes.Folder;
                }
            }
        }

        [Category("Misc")]
        [Description("A string containing the wildcard '(*)', which will be added to the name.")]
        public string Pattern
        {
            get { return _Pattern; }
            set { _Pattern = value; }
        }

        [Category("Misc")]
        [Description("The starting number used to replace wildcard '(*)'.")]
        public int FromNumber
        {
            get { return _FromNumber; }
            set { _FromNumber = value; }
        }

        [Category("Misc")]
        [Description("The length of the wildcard '(*)', leading zeros (0) will be added if the length of the number is less than the length of the wildcard.")]
        public int WildcardLength
        {
            get { return _WildcardLength; }
            set { _WildcardLength = value; }
        }

        public AddNumericalOrder_ActionTypes ActionType
        {
            get { return _ActionType; }
            set { _ActionType = value; }
        }

        [Category("Misc")]
        [Description("The action to be performed by this task.")]
        public string ActionTypeString
        {
            // Same mapping as TargetTypeString, for the three action types. An unmapped value
            // gives an empty string.
            get
            {
                string value = "";
                switch (_ActionType)
                {
                    case AddNumericalOrder_ActionTypes.ReplaceWhole:
                        value = UiStrings.ResourceString16;
                        break;
                    case AddNumericalOrder_ActionTypes.AddPrefix:
                        value = UiStrings.ResourceString17;
                        break;
                    case AddNumericalOrder_ActionTypes.AddSuffix:
                        value = UiStrings.ResourceString18;
                        break;
                    default:
                        value = "";
                        break;
                }
                return value;
            }
            // Unrecognised text leaves _ActionType as it was.
            set
            {
                if (value == UiStrings.ResourceString16)
                {
                    _ActionType = AddNumericalOrder_ActionTypes.ReplaceWhole;
                }
                if (value == UiStrings.ResourceString17)
                {
                    _ActionType = AddNumericalOrder_ActionTypes.AddPrefix;
                }
                if (value == UiStrings.ResourceString18)
                {
                    _ActionType = AddNumericalOrder_ActionTypes.AddSuffix;
                }
            }
        }

        [Category("Misc")]
        [Description("The description of the task, which will be displayed in the task list.")]
        public string Description
        {
            get { return _Description; }
            set { _Description = value; }
        }

        /// <summary>
        /// Setting the field to null after disposing makes a second call do nothing. This lets
        /// LoadById call it unconditionally.
        /// </summary>
        public void DisposeReader()
        {
            if (reader != null)
            {
                reader.Dispose();
                reader = null;
            }
        }

        /// <summary>
        /// Only the command is released when the method returns. The reader stays in the field, and
        /// no row is read until ReadNextTask is called.
        /// </summary>
        public void LoadById(int number)
        {
            string sql = "select * from task_numeric_pattern where task_id=@task_id";
            // Drops any reader left from an earlier load before the field is replaced.
            DisposeReader();
            using SQLiteCommand command = new SQLiteCommand(LicenseState.SqliteConnection);
            command.CommandText = sql;
            command.Parameters.AddWithValue("@task_id", number);
            reader = command.ExecuteReader();
        }

        /// <summary>
        /// Returns the count from ExecuteNonQuery, which is the number of rows removed.
        /// </summary>
        public int DeleteAll()
        {
            string sql = "delete from task_numeric_pattern";
            using DbCommand command = new SQLiteCommand(LicenseState.SqliteConnection);
            command.CommandText = sql;
            return command.ExecuteNonQuery();
        }

        /// <summary>
        /// Returns the number of rows removed, or 0 when no row has this task_id.
        /// </summary>
        public int DeleteById(int number)
        {
            string sql = "delete from task_numeric_pattern where task_id = @task_id";
            using SQLiteCommand command = new SQLiteCommand(LicenseState.SqliteConnection);
            command.CommandText = sql;
            command.Parameters.AddWithValue("@task_id", number);
            return command.ExecuteNonQuery();
        }

        /// <summary>
        /// Advances the reader one row. On success, it overwrites every field except _NewRecord
        /// from columns found by name, so column order in the table does not matter. It returns
        /// false once the rows run out, and the fields then keep their last values.
        /// </summary>
        public bool ReadNextTask()
        {
            int ord = 0;
            if (reader.Read())
            {
                ord = reader.GetOrdinal("task_id");
                _TaskID = reader.GetInt32(ord);
                ord = reader.GetOrdinal("task_name");
                // GetString is used for task_name, pattern and description, so those columns are
                // expected to hold text rather than NULL.
                _TaskName = reader.GetString(ord);
                ord = reader.GetOrdinal("target_type");
                // The stored int is cast without a range check. A value such as 9 becomes a
                // TargetTypes with no named member, and TargetTypeString then shows an empty
                // string.
                _TargetType = (TargetTypes)reader.GetInt32(ord);
                ord = reader.GetOrdinal("action_type");
                _ActionType = (AddNumericalOrder_ActionTypes)reader.GetInt32(ord);
                ord = reader.GetOrdinal("pattern");
                _Pattern = reader.GetString(ord);
                ord = reader.GetOrdinal("from_number");
                _FromNumber = reader.GetInt32(ord);
                ord = reader.GetOrdinal("wildcard_length");
                _WildcardLength = reader.GetInt32(ord);
                ord = reader.GetOrdinal("description");
                _Description = reader.GetString(ord);
                return true;
            }
            else
            {
                return false;
            }
        }

        public bool Save()
        {
            string sql = "select * from task_numeric_pattern";
            // Save reloads the whole table so the adapter can decide between insert and update
            // from the row state. A new row is added and inserted; otherwise the row with this
            // task_id is overwritten, and none there throws.
            using SQLiteDataAdapter adapt = new SQLiteDataAdapter(sql, LicenseState.SqliteConnection);
            // The placeholders are positional, so the parameter names are not matched against the
            // SQL. Only the order of the Add calls and the source column in the fourth argument
            // count. For example, the parameter called task_type is filled from the target_type
            // column.
            adapt.InsertCommand = new SQLiteCommand("insert into task_numeric_pattern(task_id, task_name, target_type, action_type, pattern, from_number, wildcard_length, description) values (?,?,?,?,?,?,?,?)",
                LicenseState.SqliteConnection);
            adapt.InsertCommand.Parameters.Add("task_id", DbType.Int32, 4, "task_id");
            adapt.InsertCommand.Parameters.Add("task_name", DbType.String, 255, "task_name");
            adapt.InsertCommand.Parameters.Add("task_type", DbType.Int32, 4, "target_type");
            adapt.InsertCommand.Parameters.Add("action_type", DbType.Int32, 4, "action_type");
            adapt.InsertCommand.Parameters.Add("pattern", DbType.String, 64, "pattern");
            adapt.InsertCommand.Parameters.Add("from_number", DbType.Int32, 4, "from_number");
            adapt.InsertCommand.Parameters.Add("wildcard_length", DbType.Int32, 4, "wildcard_length");
            adapt.InsertCommand.Parameters.Add("description", DbType.String, 255, "description");
            // Same positional rule as the insert: the nine Add calls must stay in the order of
            // the set list and the where clause.
            adapt.UpdateCommand = new SQLiteCommand("update task_numeric_pattern set task_id=?, task_name=?, target_type=?, action_type=?, pattern=?, from_number=?, wildcard_length=?, description=? where task_id=?",
                LicenseState.SqliteConnection);
            adapt.UpdateCommand.Parameters.Add("task_id", DbType.Int32, 4, "task_id");
            adapt.UpdateCommand.Parameters.Add("task_name", DbType.String, 255, "task_name");
            adapt.UpdateCommand.Parameters.Add("task_type", DbType.Int32, 4, "target_type");
            adapt.UpdateCommand.Parameters.Add("action_type", DbType.Int32, 4, "action_type");
            adapt.UpdateCommand.Parameters.Add("pattern", DbType.String, 64, "pattern");
            adapt.UpdateCommand.Parameters.Add("from_number", DbType.Int32, 4, "from_number");
            adapt.UpdateCommand.Parameters.Add("wildcard_length", DbType.Int32, 4, "wildcard_length");
            adapt.UpdateCommand.Parameters.Add("description", DbType.String, 255, "description");
            // Takes its value from the row's task_id. Save finds the row by _TaskID and writes the
            // same value back, so this still matches the stored key.
            adapt.UpdateCommand.Parameters.Add("where_task_id", DbType.Int32, 4, "task_id");
            DataSet dataset = new DataSet("task_name_pattern");
            // Fill loads the whole table into Tables[0], and the column names there come from the
            // select.
            adapt.Fill(dataset);
            DataTable table = dataset.Tables[0];
            DataRow row;
            if (_NewRecord)
            {
                row = table.NewRow();
                table.Rows.Add(row);
            }
            else
            {
                // The filter is built by concatenating the int. For example, _TaskID 7 gives
                // "task_id=7", and the first match is used.
                row = table.Select("task_id=" + _TaskID)[0];
            }
            row["task_id"] = _TaskID;
            row["task_name"] = _TaskName;
            // Enums are stored as their int values, which is how ReadNextTask casts them back.
            row["target_type"] = (int)_TargetType;
            row["action_type"] = (int)_ActionType;
            row["pattern"] = _Pattern;
            row["from_number"] = _FromNumber;
            row["wildcard_length"] = _WildcardLength;
            row["description"] = _Description;
            // The adapter sends commands only for changed rows: one insert for a row added above
            // or one update for a modified row. The other rows loaded by Fill are left alone.
            adapt.Update(dataset);
            // Returns true whenever it gets this far. Database or lookup failures surface as
            // exceptions instead of a false result.
            return true;
        }

        /// <summary>
        /// Close keeps the reader object in the field, unlike DisposeReader. A later LoadById still
        /// disposes it through DisposeReader.
        /// </summary>
        public void CloseReaderIfOpen()
        {
            if (reader.IsClosed == false)
                reader.Close();
        }
    }
}
