using System;
using System.Data.SQLite;
using System.Data;
using System.Data.Common;
using BatchRename.Resources;
using Globals;

namespace BatchRenamePro.Tasks
{
    /// <summary>
    /// One step of a batch-rename job, read through a held SQLite reader and saved through a data
    /// adapter on the shared LicenseState connection.
    /// </summary>
    class TaskRecord
    {
        #region BMembers

        bool _NewRecord;
        int _TaskID;
        int _TaskOrder;
        TaskTypes _TaskType;
        string _TaskName;
        TargetTypes _TargetType;
        bool _IsEnabled;
        string _strDescription;

        SQLiteDataReader dr = null;

        #endregion

        #region BProperties

        /// <summary>
        /// Indicates whether the record is new
        /// </summary>
        public bool NewRecord
        {
            get { return _NewRecord; }
            set { _NewRecord = value; }
        }
        
        /// <summary>
        /// ID of the task
        /// </summary>
        public int TaskID
        {
            get { return _TaskID; }
            set { _TaskID = value; }
        }

        /// <summary>
        /// Order number
        /// </summary>
        public int TaskOrder
        {
            get { return _TaskOrder; }
            set { _TaskOrder = value; }
        }

        /// <summary>
        /// Type of rename task
        /// </summary>
        public TaskTypes TaskType
        {
            get { return _TaskType; }
            set { _TaskType = value; }
        }

        /// <summary>
        /// Name of the Task
        /// </summary>
        public string TaskName
        {
            get { return _TaskName; }
            set { _TaskName = value; }
        }

        /// <summary>
        /// Type of target
        /// </summary>
        public TargetTypes TargetType
        {
            get { return _TargetType; }
            set { _TargetType = value; }
        }

        /// <summary>
        /// Indicates whether the Task is enabled or not
        /// </summary>
        public bool IsEnabled
        {
            get { return _IsEnabled; }
            set { _IsEnabled = value; }
        }

        /// <summary>
        /// String version of the target type
        /// </summary>
        public string TargetTypeString 
        {        
            get
            {
                string strAns = "";

                switch (TargetType)
                {
                    case TargetTypes.FileAndFolder:
                        strAns = UiStrings.ResourceString03;
                        break;
                    case TargetTypes.File:
                        strAns = UiStrings.ResourceString04;
                        break;
                    case TargetTypes.Folder:
                        strAns = UiStrings.ResourceString05;
                        break;
                    // Values outside the three known targets show as an empty string.
                    default:
                        strAns = "";
                        break;
                }

                return strAns;
            }
            
            set
            {
                // A string matching none of the three texts leaves TargetType unchanged.
                if(value == UiStrings.ResourceString03)
                    TargetType = TargetTypes.FileAndFolder;

                if (value == UiStrings.ResourceString04)
                    TargetType = TargetTypes.File;

                if (value == UiStrings.ResourceString05)
                    TargetType = TargetTypes.Folder;
            }
        }

        /// <summary>
        /// The description of the task
        /// </summary>
        public string Description 
        {
            get { return _strDescription; }
            set { _strDescription = value; }
        
        }
        #endregion

        #region BMethods

        /// <summary>
        /// Dispose the data reader for cleanup 
        /// </summary>
        public void DisposeReader()
        {
            if (dr != null)
            {
                dr.Dispose();
                // Cleared so a second call does nothing.
                dr = null;
            }
        }

        /// <summary>
        /// Get all records into the data reader
        /// </summary>
        public void QueryRecords()
        {
            string strSQL = TaskTable.sSQLSELECT;  //Assume all tasks for now

            using SQLiteCommand myCommand = new SQLiteCommand(LicenseState.SqliteConnection);
            myCommand.CommandText = strSQL;
            DisposeReader();
            dr = myCommand.ExecuteReader();
        }

        /// <summary>
        /// Execute SQL and return the number of rows affected
        /// </summary>
        /// <returns></returns>
        public int ExecuteCommand()
        {
            string strSQL = TaskTable.sSQLDELETEALL;

            using DbCommand myCommand = new SQLiteCommand(LicenseState.SqliteConnection);
            myCommand.CommandText = strSQL;
            // Returns the row count from ExecuteNonQuery for the fixed command text.
            return myCommand.ExecuteNonQuery();
        }

        /// <summary>
        /// Retrieves the current row into the local members
        /// </summary>
        public bool ReadRecord()
        {
            int iOrdinal = 0;
            // Read advances one row per call, so callers loop until this returns false;
            // QueryRecords must run first or the reader is null.
            if (dr.Read())
            {
                // Columns are looked up by name through schema entries 1 to 5; Save writes the
                // same five, so both must change together.
                iOrdinal = dr.GetOrdinal(TaskTable.sSQLTASKSCHEMA[1]);
                TaskID = (int)dr.GetInt32(iOrdinal);

                iOrdinal = dr.GetOrdinal(TaskTable.sSQLTASKSCHEMA[2]);
                TaskOrder = (int)dr.GetInt32(iOrdinal);

                iOrdinal = dr.GetOrdinal(TaskTable.sSQLTASKSCHEMA[3]);
                // The stored integer is cast with no range check, so a value outside TaskTypes
                // still loads as an unnamed member.
                TaskType = (TaskTypes)dr.GetInt32(iOrdinal);

                iOrdinal = dr.GetOrdinal(TaskTable.sSQLTASKSCHEMA[4]);
                TargetType = (TargetTypes)dr.GetInt32(iOrdinal);

                iOrdinal = dr.GetOrdinal(TaskTable.sSQLTASKSCHEMA[5]); 
                // Only the stored value 1 counts as enabled; any other integer reads as off.
                IsEnabled = (dr.GetInt32(iOrdinal) == 1);

                return true;
            }

            return false;
        }

        /// <summary>
        /// Save the local values into a new or existing DB record 
        /// </summary>
        /// <returns></returns>
        public bool Save()
        {
            string strSQL = TaskTable.sSQLSELECT;  //Assume all tasks for now

            // The select is run fresh on every save so the table reflects the current rows before
            // one is added or changed.
            using SQLiteDataAdapter dad = new SQLiteDataAdapter(strSQL, LicenseState.SqliteConnection);   //Get fresh table rows
            dad.InsertCommand = new SQLiteCommand(TaskTable.sSQLINSERT, LicenseState.SqliteConnection);
            // Each insert parameter is bound to the source column of the same name, so the adapter
            // fills it from the added row.
            dad.InsertCommand.Parameters.Add(TaskTable.sSQLTASKSCHEMA[1], DbType.Int32, sizeof(Int32), TaskTable.sSQLTASKSCHEMA[1]);
            dad.InsertCommand.Parameters.Add(TaskTable.sSQLTASKSCHEMA[2], DbType.Int32, sizeof(Int32), TaskTable.sSQLTASKSCHEMA[2]);
            dad.InsertCommand.Parameters.Add(TaskTable.sSQLTASKSCHEMA[3], DbType.Int32, sizeof(Int32), TaskTable.sSQLTASKSCHEMA[3]);
            dad.InsertCommand.Parameters.Add(TaskTable.sSQLTASKSCHEMA[4], DbType.Int32, sizeof(Int32), TaskTable.sSQLTASKSCHEMA[4]);
            dad.InsertCommand.Parameters.Add(TaskTable.sSQLTASKSCHEMA[5], DbType.Int32, sizeof(Int32), TaskTable.sSQLTASKSCHEMA[5]);
            dad.UpdateCommand = new SQLiteCommand(TaskTable.sSQLUPDATE, LicenseState.SqliteConnection);
            dad.UpdateCommand.Parameters.Add(TaskTable.sSQLTASKSCHEMA[1], DbType.Int32, sizeof(Int32), TaskTable.sSQLTASKSCHEMA[1]);
            dad.UpdateCommand.Parameters.Add(TaskTable.sSQLTASKSCHEMA[2], DbType.Int32, sizeof(Int32), TaskTable.sSQLTASKSCHEMA[2]);
            dad.UpdateCommand.Parameters.Add(TaskTable.sSQLTASKSCHEMA[3], DbType.Int32, sizeof(Int32), TaskTable.sSQLTASKSCHEMA[3]);
            dad.UpdateCommand.Parameters.Add(TaskTable.sSQLTASKSCHEMA[4], DbType.Int32, sizeof(Int32), TaskTable.sSQLTASKSCHEMA[4]);
            dad.UpdateCommand.Parameters.Add(TaskTable.sSQLTASKSCHEMA[5], DbType.Int32, sizeof(Int32), TaskTable.sSQLTASKSCHEMA[5]);

            //Create a new data table
            DataSet ds = new DataSet("TASK_UNIT");
            
            // Fill the data set and get the table
            dad.Fill(ds);
            // Fill puts the select result in the first table of the set.
            DataTable dt = ds.Tables[0];

            DataRow dr;
            // A new record appends a row for the adapter to insert; an existing one overwrites the
            // row with its TaskID and TaskType, since each step type counts its own TaskIDs.
            if (NewRecord)
            {
                dr = dt.NewRow();
                dt.Rows.Add(dr);
            }
            else
                dr = dt.Select(TaskTable.sSQLTASKSCHEMA[1] + "=" + TaskID + " AND " + TaskTable.sSQLTASKSCHEMA[3] + "=" + (int)TaskType)[0];

            dr[TaskTable.sSQLTASKSCHEMA[1]] = TaskID;
            dr[TaskTable.sSQLTASKSCHEMA[2]] = TaskOrder;
            dr[TaskTable.sSQLTASKSCHEMA[3]] = (int)TaskType;
            dr[TaskTable.sSQLTASKSCHEMA[4]] = (int)TargetType;
            // Stored as 1 or 0 to match the check in ReadRecord.
            dr[TaskTable.sSQLTASKSCHEMA[5]] = IsEnabled ? 1 : 0;

            // Update sends the added row through InsertCommand and a changed existing row through
            // UpdateCommand.
            dad.Update(ds);
            
            return true;
        }

        /// <summary>
        /// Close the data reader
        /// </summary>
        /// <returns></returns>
        public void CloseReader()
        {
            // Needs a prior QueryRecords call; with no reader this throws, and after DisposeReader
            // too, since that sets the reader to null.
            if(!dr.IsClosed)
                dr.Close();
        }

        #endregion
    }
}
