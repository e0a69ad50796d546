/*
 * Holds one task row (id, name, target type, suffix, description) and moves it between these
 * properties and a SQLite table through the connection in Globals.LicenseState. Reading takes two
 * steps: LoadTask opens a reader kept in ReaderSelect, then each ReadTask call copies the next row
 * into the properties until it returns false, after which CloseReader or DisposeReader releases
 * the reader. Writing goes either through ExecuteStatement, a parameterised UPDATE keyed on
 * TaskID, or through Save, which adds or edits a row in a filled DataSet depending on NewRecord
 * and lets a data adapter write it back. DeleteTask and DeleteAll remove one row or every row.
 */
using System;
using System.ComponentModel;
using System.Text;
using System.IO;
using System.Data.SQLite;
using System.Data;
using DevExpress.Data;

namespace AddSuffixTasks
{
    partial class TaskRecord
    {
        #region Database Fields Definition

        /// <summary>
        /// Decides in Save between adding a new row and editing the row with the same TaskID; it
        /// starts false, so a record must be marked new before its first Save.
        /// </summary>
        bool _NewRecord = false;
        int _TaskID;
        string _TaskName;
        BatchRenamePro.TargetTypes _TargetType;
        string _Suffix;
        string _Description;
        #endregion

        #region Database Fields Access
        /// <summary>
        /// 被保存到数据库中的记录是不是新纪录
        /// </summary>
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

        [Description("The task name, it can't be edited."),Category("Misc")]
        public string TaskName
        {
            get { return _TaskName; }
            set { _TaskName = value; }
        }

        public BatchRenamePro.TargetTypes TargetType
        {
            get { return _TargetType; }
            set { _TargetType = value; }
        }

        [Description("The target type to be affected by this task.")]
        [Category("Misc")]
        public string TargetTypeString
        {
            // Maps the enum to a UI resource string; any value outside the three listed cases
            // yields an empty string.
            get
            {
                string retValue = "";
                 switch (TargetType)
                {
                    case BatchRenamePro.TargetTypes.FileAndFolder:
                        retValue = BatchRename.Resources.UiStrings.ResourceString03;
                        break;
                    case BatchRenamePro.TargetTypes.File:
                        retValue = BatchRename.Resources.UiStrings.ResourceString04;
                        break;
                    case BatchRenamePro.TargetTypes.Folder:
                        retValue = BatchRename.Resources.UiStrings.ResourceString05;
                        break;
                    default:
                        retValue = "";
                        break;
                }
                return retValue;
            }
            // Reverses the getter by comparing against the same three resource strings; text that
            // matches none of them leaves TargetType unchanged.
            set
            {
                if (value == BatchRename.Resources.UiStrings.ResourceString03)
                {
                    TargetType = BatchRenamePro.TargetTypes.FileAndFolder;
                }
                if (value == BatchRename.Resources.UiStrings.ResourceString04)
                {
                    TargetType = BatchRenamePro.TargetTypes.File;
                }
                if (value == BatchRename.Resources.UiStrings.ResourceString05)
                {
                    TargetType = BatchRenamePro.TargetTypes.Folder;
                }
            }

        }

        [Description("The string to be appended to the name."), Category("Misc")]
        public string Suffix
        {
            get { return _Suffix; }
            set { _Suffix = value; }
        }

        [Description("The description of the task, which will be displayed in the task list."), Category("Misc")]
        public string Description
        {
            get { return _Description; }
            set { _Description = value; }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Shared by LoadTask, ReadTask, CloseReader and DisposeReader, so the reader stays open
        /// across calls between loading and closing.
        /// </summary>
        private SQLiteDataReader ReaderSelect;

        /// <summary>
        /// Does nothing when no reader is open, and clears the field so a later LoadTask starts
        /// from no reader.
        /// </summary>
        public void DisposeReader()
        {
            if (ReaderSelect != null)
            {
                ReaderSelect.Dispose();
                ReaderSelect = null;
            }
        }

        /// <summary>
        /// The id is joined into the SQL text, and because it is an int the text holds only digits;
        /// for example TaskID 7 gives "... WHERE t.TaskID=7".
        /// </summary>
        public void LoadTask(int TaskID)
        {
            string selectCMD = "SELECT " + tablefieldstring_task + " FROM " + TableName_task + " AS t  WHERE t.TaskID="+TaskID.ToString() ;
            using SQLiteCommand cmd = new SQLiteCommand(Globals.LicenseState.SqliteConnection);
            cmd.CommandText = selectCMD;
            // Releases any reader left from an earlier LoadTask before the field is replaced.
            DisposeReader();
            ReaderSelect = cmd.ExecuteReader();
        }

        /// <summary>
        /// Returns the number of rows changed: 1 when a row with this TaskID exists, 0 otherwise,
        /// since no insert is tried. TargetType is stored as its integer value.
        /// </summary>
        public int ExecuteStatement()
        {
            string updateCMD = "UPDATE " + TableName_task + " SET TaskName=@TaskName , TargetType=@TargetType , Suffix=@Suffix , Description=@Description WHERE TaskID=@TaskID";
            using SQLiteCommand comand = new SQLiteCommand(Globals.LicenseState.SqliteConnection);
            comand.CommandText = updateCMD;
            comand.Parameters.AddWithValue("@TaskID", TaskID);
            comand.Parameters.AddWithValue("@TaskName", TaskName);
            comand.Parameters.AddWithValue("@TargetType", (int)TargetType);
            comand.Parameters.AddWithValue("@Suffix", Suffix);
            comand.Parameters.AddWithValue("@Description", Description);
            int retValue = comand.ExecuteNonQuery();
            return retValue;
        }

        /// <summary>Empties the table, so that the steps can be written anew.</summary>
        public int DeleteAll()
        {
            using IDbCommand comand = new SQLiteCommand("DELETE FROM " + TableName_task, Globals.LicenseState.SqliteConnection);
            return comand.ExecuteNonQuery();
        }

        /// <summary>
        /// Returns the number of rows deleted, which is 0 when no row has this id.
        /// </summary>
        public int DeleteTask(int TaskID)
        {
            string deleteCMD = "DELETE FROM " + TableName_task + " WHERE TaskID=" + TaskID.ToString() ;
            using IDbCommand comand = new SQLiteCommand(Globals.LicenseState.SqliteConnection);
            comand.CommandText = deleteCMD;
            int retValue = comand.ExecuteNonQuery();
            return retValue;
        }

        /// <summary>
        /// 是否有下一条数据要读取
        /// </summary>
        public bool ReadTask()
        {
            // Needs LoadTask first; with ReaderSelect still null the Read call throws a
            // NullReferenceException.
            int ordinal = 0;
            if (ReaderSelect.Read())
            {
                // Columns are found by name, so their order in the select list does not matter.
                ordinal = ReaderSelect.GetOrdinal("TaskID");
                TaskID = ReaderSelect.GetInt32(ordinal);

                ordinal = ReaderSelect.GetOrdinal("TaskName");
                TaskName = ReaderSelect.GetString(ordinal);

                ordinal = ReaderSelect.GetOrdinal("TargetType");
                // The stored integer is cast back without a range check; an unknown number gives a
                // TargetType for which TargetTypeString returns an empty string.
                TargetType = (BatchRenamePro.TargetTypes)ReaderSelect.GetInt32(ordinal);

                ordinal = ReaderSelect.GetOrdinal("Suffix");
                Suffix = ReaderSelect.GetString(ordinal);

                ordinal = ReaderSelect.GetOrdinal("Description");
                Description = ReaderSelect.GetString(ordinal);

                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Loads the whole table into a DataSet, changes one row, and lets Adapter.Update send an
        /// INSERT for an added row or an UPDATE for a modified one. Always returns true; failures
        /// surface as exceptions.
        /// </summary>
        public bool Save()
        {
            string cmdQuery = "SELECT " + tablefieldstring_task +" FROM " + TableName_task;
            using SQLiteDataAdapter Adapter = new SQLiteDataAdapter(cmdQuery, Globals.LicenseState.SqliteConnection);

            Adapter.InsertCommand = new SQLiteCommand("INSERT INTO " + TableName_task + " (TaskID,TaskName,TargetType,Suffix,Description) VALUES(@TaskID,@TaskName,@TargetType,@Suffix,@Description) ", Globals.LicenseState.SqliteConnection);
            // The last argument names the DataRow column that supplies each parameter's value when
            // Update runs, so the SQL is filled from the edited row rather than from the
            // properties.
            Adapter.InsertCommand.Parameters.Add("TaskID", DbType.Int32, 4, "TaskID");
            Adapter.InsertCommand.Parameters.Add("TaskName", DbType.String, 255, "TaskName");
            Adapter.InsertCommand.Parameters.Add("TargetType", DbType.Int32, 4, "TargetType");
            Adapter.InsertCommand.Parameters.Add("Suffix", DbType.String, 64, "Suffix");
            Adapter.InsertCommand.Parameters.Add("Description", DbType.String, 255, "Description");

            // TaskID is both set and matched from the same row value; for an existing record it is
            // written back unchanged.
            Adapter.UpdateCommand = new SQLiteCommand("UPDATE " + TableName_task + " SET TaskID=@TaskID,TaskName=@TaskName,TargetType=@TargetType,Suffix=@Suffix,Description=@Description WHERE TaskID=@TaskID", Globals.LicenseState.SqliteConnection);
            Adapter.UpdateCommand.Parameters.Add("TaskID", DbType.Int32, 4, "TaskID");
            Adapter.UpdateCommand.Parameters.Add("TaskName", DbType.String, 255, "TaskName");
            Adapter.UpdateCommand.Parameters.Add("TargetType", DbType.Int32, 4, "TargetType");
            Adapter.UpdateCommand.Parameters.Add("Suffix", DbType.String, 64, "Suffix");
            Adapter.UpdateCommand.Parameters.Add("Description", DbType.String, 255, "Description");

            DataSet ds = new DataSet("qwe");
            Adapter.Fill(ds);
            DataTable dtb = ds.Tables[0];

            DataRow dr;
            if (NewRecord == true)
            {
                dr = dtb.NewRow();
                dtb.Rows.Add(dr);
            }
            else
            {
                // Select with a filter such as "TaskID=5" returns the matching rows; indexing [0]
                // throws when none match, so a record not yet in the table must have NewRecord set
                // to true.
                dr = dtb.Select("TaskID=" + TaskID)[0];
            }

            // These assignments set the new row's state to Added, or mark the existing row as
            // Modified, which is what tells Update which command to run.
            dr["TaskID"] = TaskID;
            dr["TaskName"] = TaskName;
            dr["TargetType"] = (int)TargetType;
            dr["Suffix"] = Suffix;
            dr["Description"] = Description;
            // Only rows whose state changed are written, which here is the single added or edited
            // row.
            Adapter.Update(ds);
            return true;
        }

        public void CloseReader()
        {
            // Unlike DisposeReader, this expects a reader to exist and leaves ReaderSelect set
            // after closing, so DisposeReader is still needed to clear the field.
            if (!ReaderSelect.IsClosed)
            {
                ReaderSelect.Close();
            }
        }

        #endregion        
    }
}
