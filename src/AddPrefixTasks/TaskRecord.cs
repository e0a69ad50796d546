/*
 * Maps one row of the SQLite TaskRecord table onto a property set, using the shared connection
 * held by Globals.LicenseState. Reading takes three steps: Query opens a reader for one id,
 * ReadNext copies the current row into the properties, and CloseReader or DisposeReader ends it.
 * Writing goes the other way: callers set the properties and NewRecord, then Save loads the table
 * into a DataSet, adds or edits one row and writes it back through a data adapter. Deletes run as
 * direct commands, and the attributes on the properties give each one a category and description.
 */
using System;
using System.Text;
using System.Data.SQLite;
using System.Data;
using System.ComponentModel;

namespace AddPrefixTasks
{
    class TaskRecord
    {
        /// <summary>
        /// Tells Save whether to insert a new row or update an existing one; Query and ReadNext
        /// never change it.
        /// </summary>
        private bool newRecord;
        public bool NewRecord
        {
            get { return this.newRecord; }
            set { this.newRecord = value; }
        }
        // Fields
        private int taskId;
        private string taskName;
        private BatchRenamePro.TargetTypes targetType;
        private string prefix;
        private string description;
        /// <summary>
        /// Set by Query and used by ReadNext and CloseReader, which both throw
        /// NullReferenceException if Query has not run first.
        /// </summary>
        private System.Data.SQLite.SQLiteDataReader reader;

        // Methods
        public void DisposeReader()
        {
            if (this.reader != null)
            {
                this.reader.Dispose();
                // Clearing the field makes a second DisposeReader call, or the next Query, do
                // nothing more.
                this.reader = null;
            }

        }

        public void Query(int taskId)
        {
            string sql = "select * from TaskRecord where id=@id";
            using SQLiteCommand command = new SQLiteCommand(Globals.LicenseState.SqliteConnection);
            command.CommandText = sql;
            command.Parameters.AddWithValue("@id", taskId);
            // Any earlier reader is disposed before it is replaced, so it is not left open on the
            // shared connection.
            DisposeReader();
            // The reader is kept in the field after the method returns, and ReadNext then steps
            // through its rows.
            this.reader = command.ExecuteReader();
        }

        /// <summary>Empties the table, so that the steps can be written anew.</summary>
        public int DeleteAll()
        {
            using IDbCommand command = new SQLiteCommand("delete from TaskRecord", Globals.LicenseState.SqliteConnection);
            return command.ExecuteNonQuery();
        }

        public int DeleteDefaultRecord()
        {
            // Removes only the row with id 0 and returns how many rows were deleted.
            string sql = "delete from TaskRecord where id=0 ";
            using SQLiteCommand command = new SQLiteCommand(Globals.LicenseState.SqliteConnection);
            command.CommandText = sql;
            return command.ExecuteNonQuery();
        }

        /// <summary>
        /// Returns the number of rows deleted, which is 0 when no row has that id.
        /// </summary>
        public int Delete(int taskId)
        {
            string sql = "delete from TaskRecord where id=@id";
            using SQLiteCommand command = new SQLiteCommand(Globals.LicenseState.SqliteConnection);
            command.CommandText = sql;
            command.Parameters.AddWithValue("@id", taskId);
            return command.ExecuteNonQuery();
        }

        public bool ReadNext()
        {
            int ordinal = 0;
            if (this.reader.Read())
            {
                // Columns are found by name, so their order in "select *" does not matter; each
                // must hold a non-null value of the type read.
                ordinal = this.reader.GetOrdinal("id");
                this.TaskID = this.reader.GetInt32(ordinal);
                ordinal = this.reader.GetOrdinal("taskname");
                this.TaskName = this.reader.GetString(ordinal);
                ordinal = this.reader.GetOrdinal("targettype");
                // The stored integer is cast without a range check; a value outside the enum makes
                // TargetTypeString return "".
                this.TargetType = (BatchRenamePro.TargetTypes) this.reader.GetInt32(ordinal);
                ordinal = this.reader.GetOrdinal("prefix");
                this.Prefix = this.reader.GetString(ordinal);
                ordinal = this.reader.GetOrdinal("description");
                this.Description = this.reader.GetString(ordinal);
                return true;
            }

            // At the end of the rows the properties keep the last values read.
            return false;
        }

        public bool Save()
        {
            // The whole table is loaded so the adapter can tell an added row from a modified one.
            string sql = "select * from TaskRecord ";
            using SQLiteDataAdapter adapter = new SQLiteDataAdapter(sql, Globals.LicenseState.SqliteConnection);
            adapter.InsertCommand = new SQLiteCommand("insert into TaskRecord (id,taskname,targettype,prefix,description) values(@id,@taskname,@targettype,@prefix,@description)", Globals.LicenseState.SqliteConnection);
            adapter.InsertCommand.Parameters.Add("@id", DbType.Int32, 4, "id");
            adapter.InsertCommand.Parameters.Add("@taskname", DbType.String, 255, "taskname");
            adapter.InsertCommand.Parameters.Add("@targettype", DbType.Int32, 4, "targettype");
            // 0x40 limits the prefix parameter to 64, against 255 for the name and description.
            adapter.InsertCommand.Parameters.Add("@prefix", DbType.String, 0x40, "prefix");
            adapter.InsertCommand.Parameters.Add("@description", DbType.String, 255, "description");
            // Both SET and WHERE use @id, so this update cannot move a row to a different id.
            adapter.UpdateCommand = new SQLiteCommand("update  TaskRecord set id=@id,taskname=@taskname,targettype=@targettype,prefix=@prefix,description=@description where id=@id", Globals.LicenseState.SqliteConnection);
            adapter.UpdateCommand.Parameters.Add("@id", DbType.Int32, 4, "id");
            adapter.UpdateCommand.Parameters.Add("@taskname", DbType.String, 255, "taskname");
            adapter.UpdateCommand.Parameters.Add("@targettype", DbType.Int32, 4, "targettype");
            adapter.UpdateCommand.Parameters.Add("@prefix", DbType.String, 0x40, "prefix");
            adapter.UpdateCommand.Parameters.Add("@description", DbType.String, 255, "description");
            DataSet dataSet = new DataSet("TaskRecord");
            adapter.Fill(dataSet);
            DataTable table = dataSet.Tables[0];
            DataRow row;
            // When NewRecord is false and no row matches TaskID, Select returns an empty array and
            // indexing [0] throws IndexOutOfRangeException.
            if (NewRecord)
            {
                row = table.NewRow();
                // A row added this way counts as Added, so Update sends it through InsertCommand.
                table.Rows.Add(row);
            }
            else
            {
                // When NewRecord is false this edits the row whose id equals TaskID.
                row = table.Select("id=" + this.TaskID)[0];
            }
            // Assigning these columns on a fetched row marks it Modified, which sends it through
            // UpdateCommand.
            row["id"] = this.TaskID;
            row["taskname"] = this.TaskName;
            // Stored as an int, matching the cast back in ReadNext.
            row["targettype"] = (int) this.TargetType;
            row["prefix"] = this.Prefix;
            row["description"] = this.Description;
            // Only Added and Modified rows are written; rows left unchanged are skipped.
            adapter.Update(dataSet);
            // Always returns true; a failure shows up as an exception.
            return true;
        }

        public void CloseReader()
        {
            // Unlike DisposeReader, this keeps the field, so a later DisposeReader still disposes
            // the closed reader.
            if (!this.reader.IsClosed)
            {
                this.reader.Close();
            }

        }

        // Properties
        public int TaskID
        {
            get { return this.taskId; }
            set { this.taskId = value; }
        }

        [Category("Misc"), Description("The task name, it can't be edited.")]
        public string TaskName
        {
            get { return this.taskName; }
            set { this.taskName = value; }
        }

        public BatchRenamePro.TargetTypes TargetType
        {
            get { return this.targetType; }
            set { this.targetType = value; }
        }

        [Category("Misc"), Description("The target type to be affected by this task.")]
        public string TargetTypeString
        {
            get
            {
                string text = "";
                // Maps the enum to a resource string; any other value gives "".
                switch (this.TargetType)
                {
                    case BatchRenamePro.TargetTypes.FileAndFolder:
                        text = BatchRename.Resources.UiStrings.ResourceString03;
                        break;
                    case BatchRenamePro.TargetTypes.File:
                        text = BatchRename.Resources.UiStrings.ResourceString04;
                        break;
                    case BatchRenamePro.TargetTypes.Folder:
                        text = BatchRename.Resources.UiStrings.ResourceString05;
                        break;
                    default:
                        text = "";
                        break;
                }
                return text;
            }
            set
            {
                // The setter matches against the same resource strings; text that matches none
                // leaves TargetType unchanged.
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

        [Description("The string to be added to the beginning of the name.")]
        [Category("Misc")]
        public string Prefix
        {
            get { return this.prefix; }
            set { this.prefix = value; }
        }

        [Category("Misc"), Description("The description of the task, which will be displayed in the task list.")]
        public string Description
        {
            get { return this.description; }
            set { this.description = value; }
        }
    }
}
