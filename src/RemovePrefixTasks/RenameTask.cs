using System;
using System.Text;
using System.Data.SQLite;
using System.Data;
using System.ComponentModel;

namespace RemovePrefixTasks
{
    /// <summary>
    /// Holds one saved task row; LoadTask and ReadNextTask fill the properties from the database,
    /// and Save writes them back through a data adapter.
    /// </summary>
    class RenameTask
    {
        bool newRecord;
        #region member varibles
        int
            taskID,
            prefixLength;

        string
            taskName,
            description;

        BatchRenamePro.TargetTypes targetType;

        SQLiteDataReader reader;
        #endregion

        #region Properties
        public bool NewRecord
        {
            get
            {
                return newRecord;
            }
            set
            {
                newRecord=value;
            }
        }

        public int TaskID
        {
            get
            {
                return taskID;
            }
            set
            {
                taskID=value;
            }
        }

        [Description("The task name, it can't be edited.")]
        [Category("Misc")]
        public string TaskName
        {
            get
            {
                return taskName;
            }
            set
            {
                taskName=value;
            }
        }

        public BatchRenamePro.TargetTypes TargetType
        {
            get
            {
                return targetType;
            }
            set
            {
                targetType=value;
            }
        }

        [Description("The target type to be affected by this task.")]
        [Category("Misc")]
        public string TargetTypeString
        {
            get { 
                string result="";
               // Maps the enum to the localized label shown in the property grid; any value
               // outside the three members yields an empty string.
               switch (TargetType)
               {
                   case BatchRenamePro.TargetTypes.FileAndFolder:
                       result=BatchRename.Resources.UiStrings.ResourceString03; 
                       break;
                   case BatchRenamePro.TargetTypes.File:
                       result=BatchRename.Resources.UiStrings.ResourceString04;
                       break;
                   case BatchRenamePro.TargetTypes.Folder:
                       result=BatchRename.Resources.UiStrings.ResourceString05;
                       break;
                   default:
                       result="";
                       break;
               }
                return result;
            }
            set { 
                // Matching is against the same localized labels as the getter, so a string that
                // equals none of them leaves TargetType unchanged rather than raising an error.
                if (value == BatchRename.Resources.UiStrings.ResourceString03)
	           {
                    TargetType = BatchRenamePro.TargetTypes.FileAndFolder; 
	           }     
                if (value ==BatchRename.Resources.UiStrings.ResourceString04)
	           {
                    TargetType=BatchRenamePro.TargetTypes.File;
	           } 
                if (value ==BatchRename.Resources.UiStrings.ResourceString05)
	           {
                    TargetType=BatchRenamePro.TargetTypes.Folder;
	           }
            }
        }
        [Description("The number of characters to be removed from the start of the name.")]
        [Category("Misc")]
        public int PrefixLength
        {
            get
            {
                return prefixLength;
            }
            set
            {
                prefixLength=value;
            }
        }

        [Category("Misc")]
        [Description("The description of the task, which will be displayed in the task list.")]
        public string Description
        {
            get
            {
                return description;
            }
            set
            {
                description=value;
            }
        }
        #endregion

        #region Methods

        public void DisposeReader()
        {
            // Setting the field to null lets a later call run again without disposing twice, and
            // makes ReadNextTask fail until LoadTask opens a new reader.
            if (reader != null)
            {
                reader.Dispose();
                reader = null;
            }
        }

        public void LoadTask(int taskID)
        {
             // The id is passed as a parameter, so the result set and the order of rows
             // depend on that query; the reader stays open in the field until DisposeReader or
             // CloseReader is called.
             string sql = "SELECT * FROM tbTask_RemovePrefix WHERE TaskID=@TaskID";
            using SQLiteCommand cmd = new SQLiteCommand(Globals.LicenseState.SqliteConnection);
            cmd.CommandText = sql;
            cmd.Parameters.AddWithValue("@TaskID", taskID);
            // The command object is not kept; only the reader is stored, and ReadNextTask assumes
            // this method ran first, otherwise the null reader throws.
            DisposeReader();
            reader = cmd.ExecuteReader(); 
        }

        public Int32 RunStatement()
        {
            // Runs a fixed statement with no parameters and returns the affected row count from
            // ExecuteNonQuery.
            string sql = "DELETE FROM tbTask_RemovePrefix";
            using SQLiteCommand cmd = new SQLiteCommand(Globals.LicenseState.SqliteConnection);
            cmd.CommandText = sql;
           return  cmd.ExecuteNonQuery();
        }

        public Int32 DeleteTask(int TaskID)
        {
            // The id is passed as a parameter; the return value is the number of rows the delete
            // removed, 0 when no task has that id.
            string sql = "DELETE FROM tbTask_RemovePrefix WHERE TaskID=@TaskID";
            using SQLiteCommand cmd = new SQLiteCommand(Globals.LicenseState.SqliteConnection);
            cmd.CommandText = sql;
            cmd.Parameters.AddWithValue("@TaskID", TaskID);
            return cmd.ExecuteNonQuery();
        }

        public bool ReadNextTask()
        {
            int columnIndex = 0;

            // Each call advances one row and copies it into the properties; false means no more
            // rows and leaves the properties holding the last row read.
            if (reader.Read())
            {
                columnIndex = reader.GetOrdinal(nameof(TaskID));
                    this.TaskID = reader.GetInt32(columnIndex);

                columnIndex = reader.GetOrdinal(nameof(TaskName));
                    // GetString throws on a database NULL, so the name and description columns
                    // must hold text for every row.
                    this.TaskName = reader.GetString(columnIndex);

                columnIndex = reader.GetOrdinal(nameof(TargetType));
                    // The stored integer is cast straight to the enum, so a value outside the
                    // defined members still loads and then shows as an empty string in
                    // TargetTypeString.
                    this.TargetType = (BatchRenamePro.TargetTypes)reader.GetInt32(columnIndex);

                columnIndex = reader.GetOrdinal(nameof(PrefixLength));
                    this.PrefixLength = reader.GetInt32(columnIndex);

                columnIndex = reader.GetOrdinal(nameof(Description));
                    this.Description = reader.GetString(columnIndex);

                return true; // we are done.
            }

            return false;
        }

        public bool Save()
        {
            // A generic save method data routine. Saves a data row to the database. Works with insert and update

            string sql = "SELECT * FROM tbTask_RemovePrefix";
            using SQLiteCommand dbCmd = new SQLiteCommand(Globals.LicenseState.SqliteConnection);
            dbCmd.CommandText = sql;

            using SQLiteDataAdapter dbData = new SQLiteDataAdapter(dbCmd);

            // Both commands bind the same five source columns by name, so each column name used
            // here must match the names written into the row below and read in ReadNextTask.
            dbData.InsertCommand = new SQLiteCommand("INSERT INTO tbTask_RemovePrefix (TaskID, TaskName, TargetType, PrefixLength, Description) VALUES (@TaskID, @TaskName, @TargetType, @PrefixLength, @Description)", Globals.LicenseState.SqliteConnection);
            // handle the required columns
            dbData.InsertCommand.Parameters.Add("@TaskID", DbType.Int32, 4, nameof(TaskID));
            dbData.InsertCommand.Parameters.Add("@TaskName", DbType.String, 255, nameof(TaskName));
            dbData.InsertCommand.Parameters.Add("@TargetType", DbType.Int32, 4, nameof(TargetType));
            // The prefix length is stored as a 4-byte integer; the property accepts any int,
            // including zero or negative values.
            dbData.InsertCommand.Parameters.Add("@PrefixLength", DbType.Int32, 4, nameof(PrefixLength));
            dbData.InsertCommand.Parameters.Add("@Description", DbType.String, 255, nameof(Description));

            dbData.UpdateCommand = new SQLiteCommand("UPDATE tbTask_RemovePrefix SET TaskName=@TaskName, TargetType=@TargetType, PrefixLength=@PrefixLength, Description=@Description WHERE TaskID=@TaskID", Globals.LicenseState.SqliteConnection);
            // handle the required columns
            dbData.UpdateCommand.Parameters.Add("@TaskID", DbType.Int32, 4, nameof(TaskID));
            dbData.UpdateCommand.Parameters.Add("@TaskName", DbType.String, 255, nameof(TaskName));
            dbData.UpdateCommand.Parameters.Add("@TargetType", DbType.Int32, 4, nameof(TargetType));
            dbData.UpdateCommand.Parameters.Add("@PrefixLength", DbType.Int32, 4, nameof(PrefixLength));
            dbData.UpdateCommand.Parameters.Add("@Description", DbType.String, 255, nameof(Description));

            DataSet dbDataSet = new DataSet(QueryStrings.StringTable.GetString(14728));
            // Fill runs the select text on the shared connection; Tables[0] is the only table the
            // adapter creates from that single result set.
            dbData.Fill(dbDataSet);

            DataTable dbDataTable = dbDataSet.Tables[0];

            DataRow addRow;

            // NewRecord picks the path: when true a fresh row is appended and the adapter runs
            // InsertCommand; when false the row with this TaskID is edited and UpdateCommand runs.
            // If the table holds no such row while NewRecord is false, this throws.
            if (NewRecord == true)  // this is a new record so create a data row
            {
                // create a new data row
                addRow = dbDataTable.NewRow();
                // add it to the data source
                dbDataTable.Rows.Add(addRow);
            }
            else  // we are updating the current record
                addRow = dbDataTable.Select(nameof(TaskID) + "=" + this.TaskID)[0];   // this task's own record

            // fill in the data elements into the data row
            addRow[nameof(TaskID)] = this.TaskID;
            addRow[nameof(TaskName)] = this.TaskName;
            addRow[nameof(TargetType)] = (int)this.TargetType;
            addRow[nameof(PrefixLength)] = this.PrefixLength;
            addRow[nameof(Description)] = this.Description;

            // now use the dbconnection to commit the changes 
            dbData.Update(dbDataSet);

            return true;
        }

        public void CloseReader()
        {
            // make sure the reader is closed
            if (!reader.IsClosed)
                reader.Close();
        }
        #endregion
    }
}
