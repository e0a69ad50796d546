using System;
using System.Text;
using System.Data.SQLite;
using System.Data;
using System.ComponentModel;

namespace AddPrefixTasks
{
    /// <summary>
    /// One stored prefix task: Query and ReadNext load it, Save writes it, and the text properties
    /// are what a property editor shows.
    /// </summary>
    class TaskRecord
    {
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
        private System.Data.SQLite.SQLiteDataReader reader;

        // Methods
        public void DisposeReader()
        {
            if (this.reader != null)
            {
                this.reader.Dispose();
                // Clearing the field makes repeated calls harmless and lets Query open a new
                // reader.
                this.reader = null;
            }

        }

        public void Query(int e)
        {
            string o = "select * from TaskRecord where id=@id";
            using SQLiteCommand t = new SQLiteCommand(Globals.LicenseState.SqliteConnection);
            t.CommandText = o;
            t.Parameters.AddWithValue("@id", e);
            // The reader stays open on the shared connection until CloseReader or DisposeReader;
            // call ReadNext to get the row.
            DisposeReader();
            this.reader = t.ExecuteReader();
        }

        /// <summary>Empties the table, so that the steps can be written anew.</summary>
        public int DeleteAll()
        {
            using IDbCommand o = new SQLiteCommand("delete from TaskRecord", Globals.LicenseState.SqliteConnection);
            return o.ExecuteNonQuery();
        }

        public int DeleteDefaultRecord()
        {
            // Only removes the row whose id is 0 and returns how many rows went, 0 when there was
            // none.
            string e = "delete from TaskRecord where id=0 ";
            using IDbCommand o = new SQLiteCommand(Globals.LicenseState.SqliteConnection) as IDbCommand;
            o.CommandText = e;
            return o.ExecuteNonQuery();
        }

        public int Delete(int e)
        {
            string o = "delete from TaskRecord where id=@id";
            using IDbCommand t = new SQLiteCommand(Globals.LicenseState.SqliteConnection) as IDbCommand;
            t.CommandText = o;
            ((SQLiteCommand) t).Parameters.AddWithValue("@id", e);
            return t.ExecuteNonQuery();
        }

        public bool ReadNext()
        {
            int e = 0;
            // Read() moves to the next row of the open reader, so Query must have run first; a
            // null reader throws here.
            if (this.reader.Read())
            {
                e = this.reader.GetOrdinal("id");
                this.TaskID = this.reader.GetInt32(e);
                e = this.reader.GetOrdinal("taskname");
                this.TaskName = this.reader.GetString(e);
                e = this.reader.GetOrdinal("targettype");
                // The stored integer is cast straight to TargetTypes, so a value that matches no
                // member still loads and shows as empty text in TargetTypeString.
                this.TargetType = (BatchRenamePro.TargetTypes) this.reader.GetInt32(e);
                e = this.reader.GetOrdinal("prefix");
                // GetString throws on a NULL column, so taskname, prefix and description must hold
                // text in every row read.
                this.Prefix = this.reader.GetString(e);
                e = this.reader.GetOrdinal("description");
                this.Description = this.reader.GetString(e);
                return true;
            }

            return false;
        }

        public bool Save()
        {
            // Every row is loaded into the DataSet because the adapter only writes rows that sit
            // in its table.
            string e = "select * from TaskRecord ";
            using SQLiteDataAdapter w = new SQLiteDataAdapter(e, Globals.LicenseState.SqliteConnection);
            w.InsertCommand = new SQLiteCommand("insert into TaskRecord (id,taskname,targettype,prefix,description) values(@id,@taskname,@targettype,@prefix,@description)", Globals.LicenseState.SqliteConnection);
            w.InsertCommand.Parameters.Add("@id", DbType.Int32, 4, "id");
            w.InsertCommand.Parameters.Add("@taskname", DbType.String, 255, "taskname");
            w.InsertCommand.Parameters.Add("@targettype", DbType.Int32, 4, "targettype");
            // Insert and update give prefix a size of 64 and the text columns 255; keep these in
            // line with the table's columns.
            w.InsertCommand.Parameters.Add("@prefix", DbType.String, 0x40, "prefix");
            w.InsertCommand.Parameters.Add("@description", DbType.String, 255, "description");
            w.UpdateCommand = new SQLiteCommand("update  TaskRecord set id=@id,taskname=@taskname,targettype=@targettype,prefix=@prefix,description=@description where id=@id", Globals.LicenseState.SqliteConnection);
            w.UpdateCommand.Parameters.Add("@id", DbType.Int32, 4, "id");
            w.UpdateCommand.Parameters.Add("@taskname", DbType.String, 255, "taskname");
            w.UpdateCommand.Parameters.Add("@targettype", DbType.Int32, 4, "targettype");
            w.UpdateCommand.Parameters.Add("@prefix", DbType.String, 0x40, "prefix");
            w.UpdateCommand.Parameters.Add("@description", DbType.String, 255, "description");
            DataSet o = new DataSet("TaskRecord");
            w.Fill(o);
            DataTable t = o.Tables[0];
            DataRow u;
            // NewRecord picks insert or update: true adds a row so Update runs the insert command,
            // false changes an existing row so Update runs the update command.
            if (NewRecord)
            {
                u = t.NewRow();
                t.Rows.Add(u);
            }
            else
            {
                // When NewRecord is false this edits the row whose id equals TaskID.
                u = t.Select("id=" + this.TaskID)[0];
            }
            u["id"] = this.TaskID;
            u["taskname"] = this.TaskName;
            u["targettype"] = (int) this.TargetType;
            u["prefix"] = this.Prefix;
            u["description"] = this.Description;
            // Update runs one insert or update for each changed row in the filled table; the other
            // rows were only read and send nothing.
            w.Update(o);
            return true;
        }

        public void CloseReader()
        {
            // Only closes; the reader is kept, so a later ReadNext on it fails. DisposeReader also
            // clears it.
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

        /// <summary>
        /// The text for this property says it can't be edited, yet the setter is public.
        /// </summary>
        [Category("Misc"), Description("The task name, it can't be edited.")]
        public string TaskName
        {
            get { return this.taskName; }
            set { this.taskName = value; }
        }

        /// <summary>
        /// It has no Category or Description attributes, so in the editor TargetTypeString stands
        /// in for it as text.
        /// </summary>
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
                // Any TargetType outside the three known members maps to an empty string.
                string e = "";
                switch (this.TargetType)
                {
                    case BatchRenamePro.TargetTypes.FileAndFolder:
                        e = BatchRename.Resources.UiStrings.ResourceString03;
                        break;
                    case BatchRenamePro.TargetTypes.File:
                        e = BatchRename.Resources.UiStrings.ResourceString04;
                        break;
                    case BatchRenamePro.TargetTypes.Folder:
                        e = BatchRename.Resources.UiStrings.ResourceString05;
                        break;
                    default:
                        e = "";
                        break;
                }
                return e;
            }
            set
            {
                // Text that matches none of the three resource strings leaves TargetType as it
                // was; the checks run one after another, so if two strings were equal the last
                // match would win.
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
