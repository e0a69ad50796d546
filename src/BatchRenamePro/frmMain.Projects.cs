/*
 * Creates, opens and saves batch-rename projects, each a SQLite database reached through the
 * shared LicenseState.SqliteConnection. A new project closes the old connection, deletes any file
 * at the chosen path, builds all tables, writes default settings and then loads the file through
 * DoOpenProject like any other project. Opening copies the settings into LicenseState and the
 * form, and rebuilds orderedTasks plus one list per task type from the task rows and their detail
 * records. Saving writes settings and tasks back into the open database; a temp project is then
 * copied to a chosen file and reopened. IsProjectChanged and IsTempProject decide when the user is
 * asked to save.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Data.Common;
using System.Data.SQLite;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraVerticalGrid.Events;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using Globals;
namespace BatchRenamePro
{
    //=======================================
    // CLASS MAIN FORM
    //=======================================
    public partial class frmMain : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        //-----------------------------------
        void DoInitVariables()
        {
            // Each block puts DROP TABLE IF EXISTS and CREATE TABLE into one command text, so
            // running this on a database that already holds these tables replaces them with empty
            // ones. It uses LicenseState.SqliteConnection as it finds it, so that connection has
            // to be open; DoNewProject opens it just before calling here.
            string strQuery;
            DbCommand comExec;

            strQuery =
                "DROP TABLE IF EXISTS tbProject;" +
                "CREATE TABLE tbProject(" +
                "   ModifyOriginalFiles BOOL, " +
                "   OutputFolder STRING, " +
                "   CreateLog BOOL, " +
                "   LogFile STRING, " +
                "   Version STRING" +
                ");";
            // Each command runs with one ExecuteNonQuery and is disposed right after, and the
            // variable is reused for the next table, so the tables are built one at a time in the
            // order written.
            comExec = new SQLiteCommand(LicenseState.SqliteConnection);
            comExec.CommandText = strQuery;
            comExec.ExecuteNonQuery();
            comExec.Dispose();

            strQuery =
                "DROP TABLE IF EXISTS tbTask;" +
                "CREATE TABLE tbTask(" +
                "	TaskID				INT, " +
                "	TaskName			STRING, " +
                "	TaskOrder			INT, " +
                "	TaskType			INT, " +
                "	TargetType			INT, " +
                "	Description			STRING, " +
                "	IsEnabled			BOOL" +
                ");";
            comExec = new SQLiteCommand(LicenseState.SqliteConnection);
            comExec.CommandText = strQuery;
            comExec.ExecuteNonQuery();
            comExec.Dispose();
            strQuery =
                "DROP TABLE IF EXISTS TaskRecord;" +
                "CREATE TABLE TaskRecord(" +
                "   id                  INT, " +
                "   TaskName            STRING, " +
                "	TargetType			INT, " +
                "	Prefix				STRING, " +
                "	Name				STRING, " +
                "	Description			STRING" +
                ");";
            comExec = new SQLiteCommand(LicenseState.SqliteConnection);
            comExec.CommandText = strQuery;
            comExec.ExecuteNonQuery();
            comExec.Dispose();
            strQuery =
                "DROP TABLE IF EXISTS tbTask_AddSuffix;" +
                "CREATE TABLE tbTask_AddSuffix(" +
                "   TaskID              INT, " +
                "   TaskName            STRING, " +
                "	TargetType			INT, " +
                "	Suffix				STRING, " +
                "	Name				STRING, " +
                "	Description			STRING" +
                ");";
            comExec = new SQLiteCommand(LicenseState.SqliteConnection);
            comExec.CommandText = strQuery;
            comExec.ExecuteNonQuery();
            comExec.Dispose();
            strQuery =
                "DROP TABLE IF EXISTS tbTask_RemovePrefix;" +
                "CREATE TABLE tbTask_RemovePrefix(" +
                "   TaskID              INT, " +
                "   TaskName            STRING, " +
                "	TargetType			INT, " +
                "	PrefixLength		INT, " +
                "	WordCount			INT, " +
                "	Name				STRING, " +
                "	Description			STRING" +
                ");";
            comExec = new SQLiteCommand(LicenseState.SqliteConnection);
            comExec.CommandText = strQuery;
            comExec.ExecuteNonQuery();
            comExec.Dispose();
            strQuery =
                "DROP TABLE IF EXISTS RemoveSuffix;" +
                "CREATE TABLE RemoveSuffix(" +
                "   TaskID              INT, " +
                "   TaskName            STRING, " +
                "	TargetType			INT, " +
                "	SuffixLength		INT, " +
                "	WordCount			INT, " +
                "	Name				STRING, " +
                "	Description			STRING" +
                ");";
            comExec = new SQLiteCommand(LicenseState.SqliteConnection);
            comExec.CommandText = strQuery;
            comExec.ExecuteNonQuery();
            comExec.Dispose();
            strQuery =
                "DROP TABLE IF EXISTS tbTask_Replace;" +
                "CREATE TABLE tbTask_Replace(" +
                "   TaskID              INT, " +
                "   TaskName            STRING, " +
                "	TargetType			INT, " +
                "	OldString			STRING, " +
                "	NewString			STRING, " +
                "	ActionType			INT, " +
                "	CaseSensitive		INT, " +
                "	Name				STRING, " +
                "	Description			STRING" +
                ");";
            comExec = new SQLiteCommand(LicenseState.SqliteConnection);
            comExec.CommandText = strQuery;
            comExec.ExecuteNonQuery();
            comExec.Dispose();
            strQuery =
               "DROP TABLE IF EXISTS tbTask_Remove;" +
               "CREATE TABLE tbTask_Remove(" +
               "   TaskID              INT, " +
               "   TaskName            STRING, " +
               "	TargetType			INT, " +
               "	Substring			STRING, " +
               "	ActionType			INT, " +
               "	CaseSensitive		INT, " +
               "	Name				STRING, " +
               "	Description			STRING" +
               ");";
            comExec = new SQLiteCommand(LicenseState.SqliteConnection);
            comExec.CommandText = strQuery;
            comExec.ExecuteNonQuery();
            comExec.Dispose();
            strQuery =
               "DROP TABLE IF EXISTS tbTask_ChangeCase;" +
               "CREATE TABLE tbTask_ChangeCase(" +
               "   TaskID              INT, " +
               "   TaskName            STRING, " +
               "	TargetType			INT, " +
               "	ActionType			INT, " +
               "	Name				STRING, " +
               "	Description			STRING" +
               ");";
            comExec = new SQLiteCommand(LicenseState.SqliteConnection);
            comExec.CommandText = strQuery;
            comExec.ExecuteNonQuery();
            comExec.Dispose();
            strQuery =
               "DROP TABLE IF EXISTS tbTask_ChangeExtension;" +
               "CREATE TABLE tbTask_ChangeExtension(" +
               "   TaskID              INT, " +
               "   TaskName            STRING, " +
               "	TargetType			INT, " +
               "	OldExtension		STRING, NewExtension STRING, " +
               "	Name				STRING, " +
               "	Description			STRING" +
               ");";
            comExec = new SQLiteCommand(LicenseState.SqliteConnection);
            comExec.CommandText = strQuery;
            comExec.ExecuteNonQuery();
            comExec.Dispose();
            // This table's column names are lowercase with underscores (task_id, task_name,
            // target_type), unlike the TaskID and TaskName spelling of the other tables, so any
            // query against it has to use these names.
            strQuery =
               "DROP TABLE IF EXISTS task_numeric_pattern;" +
               "CREATE TABLE task_numeric_pattern(" +
               "   task_id             INT, " +
               "   task_name           STRING, " +
               "	target_type			INT, " +
               "	from_number			INT, " +
               "   action_type			INT, " +
               "	wildcard_length		INT, " +
               "	Position			INT, " +
               "	pattern				STRING, " +
               "	Name				STRING, " +
               "	description			STRING" +
               ");";
            comExec = new SQLiteCommand(LicenseState.SqliteConnection);
            comExec.CommandText = strQuery;
            comExec.ExecuteNonQuery();
            comExec.Dispose();
            // Executions and ExecutionDetails get the same drop-then-create treatment; both
            // declare a column named ExecutionID.
            strQuery = "DROP TABLE IF EXISTS Executions;CREATE TABLE Executions(ExecutionID INT, ExecutionDateTime DATETIME);";
            comExec = new SQLiteCommand(LicenseState.SqliteConnection);
            comExec.CommandText = strQuery;
            comExec.ExecuteNonQuery();
            comExec.Dispose();
            strQuery = "DROP TABLE IF EXISTS ExecutionDetails;CREATE TABLE ExecutionDetails(RecordID INT, ExecutionID INT, ItemType INT, OldPath STRING, NewPath STRING);";
            comExec = new SQLiteCommand(LicenseState.SqliteConnection);
            comExec.CommandText = strQuery;
            comExec.ExecuteNonQuery();
            comExec.Dispose();
        }
        //-----------------------------------
        bool DoNewProject(bool tmpProject)
        {
            string strFile;

            // A temp project needs no dialog: Path.GetTempFileName creates an empty file with a
            // unique name and returns its path, and that file is deleted further down so SQLite
            // can build the database there.
            if (tmpProject)
            {
                strFile = Path.GetTempFileName();
            }
            else
            {
                // OverwritePrompt makes the user confirm replacing an existing file, which matters
                // because that file is deleted below before the new database is created.
                SaveFileDialog SaveProject = new SaveFileDialog();
                SaveProject.DefaultExt = "sqlite";
                // The filter lists only .sqlite files, and AddExtension with DefaultExt appends
                // .sqlite when the typed name has no extension.
                SaveProject.Filter = "批重命名项目文件(*.sqlite)|*.sqlite";
                SaveProject.AddExtension = true;
                SaveProject.ValidateNames = true;
                SaveProject.FileName = Langs.ID(322);
                SaveProject.OverwritePrompt = true;
                SaveProject.Title = Langs.ID(323);
                SaveProject.InitialDirectory = LicenseState.LatestProjectDirectory;

                // Cancelling returns false before anything is touched, so the open project and its
                // connection stay as they were.
                if (SaveProject.ShowDialog() == DialogResult.Cancel)
                {
                    return false;
                }
                strFile = SaveProject.FileName;
                // The chosen folder is kept in LicenseState.LatestProjectDirectory and becomes the
                // starting folder of the next project dialog.
                LicenseState.LatestProjectDirectory = Path.GetDirectoryName(strFile);
            }
            try
            {
                // Only an open connection is closed, and any error while closing is swallowed by
                // the empty catch so the new project can still be created.
                if (LicenseState.SqliteConnection.State == System.Data.ConnectionState.Open)
                {
                    LicenseState.SqliteConnection.Close();
                }
            }
            catch
            { }

            var fInfo = new FileInfo(strFile);
            // Deleting the existing file leaves SQLite a free path to create the new database in.
            // If the delete fails, for example while another program holds the file, a warning is
            // shown and false is returned; by then the previous connection has already been
            // closed.
            if (fInfo.Exists)
            {
                try
                {
                    fInfo.Delete();
                }
                catch (Exception es)
                {
                    MessageBox.Show(Langs.ID(324) + strFile + Langs.ID(325) + es.Message,
                        LicenseState.DefaultLabel, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
            }

            try
            {
                // The connection string names only the data source, so Open creates the database
                // file; the tables must exist before the settings row is saved, which is why
                // DoInitVariables sits between Open and Save.
                LicenseState.SqliteConnection = new SQLiteConnection("Data Source=" + strFile);
                LicenseState.SqliteConnection.Open();
                DoInitVariables();

                var objPrj = new Persistence.ProjectSettings();
                // NewRecord is set true because the settings table was just created empty;
                // DoSaveProject sets it false once a settings row has been read back.
                objPrj.NewRecord = true;
                // The version written is the text Langs.ID(327) returns, the same value
                // DoSaveProject writes on every later save.
                objPrj.Version = Langs.ID(327);
                objPrj.ModifyOriginalFiles = true;
                objPrj.OutputFolder = "";
                objPrj.CreateLog = true;
                objPrj.LogFile = "";
                objPrj.Save(LicenseState.SqliteConnection);

                LicenseState.StartupFilePath = strFile;
                // A temp project gets IsTempProject set. PrepareSaveProject then skips its prompt,
                // DoOpenProject leaves the path out of the caption, and Save As asks for a real
                // file name.
                LicenseState.IsTempProject = tmpProject;

                // The lists must be cleared before DoOpenProject, because DoPrepareUpdateTaskForm
                // only appends to them. DoInitTaskForm also clears IsProjectChanged, so the
                // PrepareSaveProject inside DoOpenProject does not prompt.
                DoInitTaskForm();
                // DoOpenProject then closes this connection and reopens the same file, so a new
                // project is loaded through exactly the same path as an existing one.
                DoOpenProject(strFile);
            }
            catch (Exception es)
            {
                // Any failure from opening the database through loading the tasks ends here with
                // one warning and a false result.
                MessageBox.Show(Langs.ID(330) + es.Message,
                    LicenseState.DefaultLabel, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            return true;
        }
        //-----------------------------------
        public void DoOpenProject(string strFile)
        {
            // The read-only check comes before the user is asked about unsaved changes, so a
            // read-only file leaves the current project loaded and untouched. File.GetAttributes
            // runs outside the try block, so an exception from it goes to the caller.
            if ((File.GetAttributes(strFile) & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
            {
                MessageBox.Show(Langs.ID(331) + strFile + Langs.ID(332),
                    LicenseState.DefaultLabel, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // Cancel keeps the current project; Yes and No both go on, the pending changes having
            // been saved or dropped.
            if (PrepareSaveProject() == DialogResult.Cancel)
            {
                return;
            }

            // The opened project replaces the current steps: DoPrepareUpdateTaskForm only appends.
            DoInitTaskForm();
            LicenseState.IsProjectChanged = false;
            try
            {
                // The wait cursor is set inside the try so the finally block restores it whether
                // loading ends with return or with an exception.
                this.Cursor = Cursors.WaitCursor;
                // The old connection is closed before the shared field is replaced; every later
                // query in this class goes through LicenseState.SqliteConnection, so from here on
                // it reads the chosen file.
                LicenseState.SqliteConnection.Close();
                LicenseState.SqliteConnection = new SQLiteConnection("Data Source=" + strFile);
                LicenseState.SqliteConnection.Open();

                // Settings load before tasks, and both read through the connection opened just
                // above.
                DoPrepareOpenProject();
                DoPrepareUpdateTaskForm();

                LicenseState.StartupFilePath = strFile;
                // A temp project's caption is the default label alone, so a temporary file path
                // never shows in the title.
                if (LicenseState.IsTempProject)
                {
                    ribbonControl.ApplicationCaption = LicenseState.DefaultLabel;
                }
                else
                {
                    ribbonControl.ApplicationCaption = LicenseState.DefaultLabel +
                        Langs.ID(333) + strFile + Langs.ID(334);
                }
                return;
            }
            catch (Exception ex)
            {
                // On failure the task lists stay empty, because DoInitTaskForm already cleared
                // them before the try.
                MessageBox.Show(Langs.ID(335) + ex.Message,
                    LicenseState.DefaultLabel, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            finally
            {
                this.Cursor = null;
                // Clearing IsProjectChanged in finally means the freshly loaded project, or the
                // empty form left after an error, starts with no pending changes.
                LicenseState.IsProjectChanged = false;
            }
        }
        //-----------------------------------
        void DoInitTaskForm()
        {
            // These four carry the project settings, as DoPrepareOpenProject shows. The values
            // set here equal the defaults DoNewProject saves.
            LicenseState.ModifyOriginalFiles = true;
            LicenseState.OutputFolder = "";
            LicenseState.CreateLog = true;
            LicenseState.LogFile = "";

            // Project Settings
            pk_Edited.EditValue = LicenseState.ModifyOriginalFiles;
            // Only these two settings are put into controls here; CreateLog and LogFile are set in
            // LicenseState but on no control.
            destinationDirectoryEdit.EditValue = LicenseState.OutputFolder;
            // Task Form
            orderedTasks.Clear();
            // All nine per-type lists are cleared together with orderedTasks, since
            // DoPrepareUpdateTaskForm refills them side by side from the same task rows.
            addPrefixTasks.Clear();
            addSuffixTasks.Clear();
            removePrefixTasks.Clear();
            removeSuffixTasks.Clear();
            replaceTasks.Clear();
            removeTasks.Clear();
            changeCaseTasks.Clear();
            extensionTasks.Clear();
            numberingTasks.Clear();

            // RefreshData makes the grid show the now empty list, and clearing SelectedObject
            // keeps the property grid from pointing at a task that is no longer in any list.
            taskView.RefreshData();
            propertyGrid.SelectedObject = null;
            propertyGrid.Focus();
            LicenseState.IsProjectChanged = false;
        }
        //-----------------------------------
        void DoPrepareOpenProject()
        {
            var objPrj = new Persistence.ProjectSettings();
            // LoadSettings and ReadSettings fill objPrj through the connection; the reader is
            // closed only after the four values have been copied into LicenseState.
            objPrj.LoadSettings(LicenseState.SqliteConnection);
            objPrj.ReadSettings();
            LicenseState.ModifyOriginalFiles = objPrj.ModifyOriginalFiles;
            LicenseState.OutputFolder = objPrj.OutputFolder;
            LicenseState.CreateLog = objPrj.CreateLog;
            LicenseState.LogFile = objPrj.LogFile;
            objPrj.CloseReader();

            // Task Form Settings
            pk_Edited.EditValue = LicenseState.ModifyOriginalFiles;
            destinationDirectoryEdit.EditValue = LicenseState.OutputFolder;

            // The output folder is only editable when the original files are not modified
            if (LicenseState.ModifyOriginalFiles)
            {
                destinationDirectoryEdit.Enabled = false;
            }
            else
            {
                destinationDirectoryEdit.Enabled = true;
            }
        }
        //-----------------------------------
        void DoPrepareUpdateTaskForm()
        {
            // Walks every row QueryRecords selects; for each it loads the detail record of that
            // row's task type by TaskID, adds it to that type's list and copies its TaskName and
            // Description onto the row. Task is one object reused as the read cursor, so its
            // fields change with every ReadRecord.
            var Task = new Tasks.TaskRecord();
            Task.QueryRecords();
            while (Task.ReadRecord() == true)
            {
                // tbTask_AddPrefix
                if (Task.TaskType == TaskTypes.AddPrefix)
                {
                    // Each type block keeps the same order: query by TaskID, read one record, add
                    // the object to its list, close its reader, then copy name and description.
                    // Only one detail record is read per TaskID, and the object stays in the list
                    // after its reader is closed.
                    var objAddPrefix = new AddPrefixTasks.TaskRecord();
                    objAddPrefix.Query(Task.TaskID);
                    objAddPrefix.ReadNext();
                    addPrefixTasks.Add(objAddPrefix);
                    objAddPrefix.CloseReader();
                    // The name and description shown in the task list come from the detail record,
                    // replacing whatever the task row held.
                    Task.TaskName = objAddPrefix.TaskName;
                    Task.Description = objAddPrefix.Description;
                }
                // tbTask_AddSuffix
                if (Task.TaskType == TaskTypes.AddSuffix)
                {
                    // The per-type classes name the same query, read and close steps differently
                    // (LoadTask and ReadTask here, Query and ReadNext above), so a new task type
                    // needs its own block with its own calls.
                    var objAddSuffix = new AddSuffixTasks.TaskRecord();
                    objAddSuffix.LoadTask(Task.TaskID);
                    objAddSuffix.ReadTask();
                    addSuffixTasks.Add(objAddSuffix);
                    objAddSuffix.CloseReader();
                    Task.TaskName = objAddSuffix.TaskName;
                    Task.Description = objAddSuffix.Description;
                }
                // tbTask_RemovePrefix
                if (Task.TaskType == TaskTypes.RemovePrefix)
                {
                    var objRemovePrefix = new RemovePrefixTasks.RenameTask();
                    objRemovePrefix.LoadTask(Task.TaskID);
                    objRemovePrefix.ReadNextTask();
                    removePrefixTasks.Add(objRemovePrefix);
                    objRemovePrefix.CloseReader();
                    Task.TaskName = objRemovePrefix.TaskName;
                    Task.Description = objRemovePrefix.Description;
                }
                // tbTask_RemoveSuffix
                if (Task.TaskType == TaskTypes.RemoveSuffix)
                {
                    var objRemoveSuffix = new RemoveSuffixTasks.TaskRecord();
                    objRemoveSuffix.OpenTaskReader(Task.TaskID);
                    objRemoveSuffix.ReadNextTask();
                    removeSuffixTasks.Add(objRemoveSuffix);
                    objRemoveSuffix.CloseReader();
                    Task.TaskName = objRemoveSuffix.TaskName;
                    Task.Description = objRemoveSuffix.Description;
                }
                // tbTask_Replace
                if (Task.TaskType == TaskTypes.Replace)
                {
                    var objReplace = new BatchRenameTasks2.RenameTask();
                    objReplace.LoadTask(Task.TaskID);
                    objReplace.ReadNextRecord();
                    replaceTasks.Add(objReplace);
                    objReplace.CloseReader();
                    Task.TaskName = objReplace.TaskName;
                    Task.Description = objReplace.Description;
                }
                // tbTask_Remove
                if (Task.TaskType == TaskTypes.Remove)
                {
                    var objRemove = new RemoveTasks.TaskRecord();
                    objRemove.LoadTask(Task.TaskID);
                    objRemove.ReadTask();
                    removeTasks.Add(objRemove);
                    objRemove.CloseReader();
                    Task.TaskName = objRemove.TaskName;
                    Task.Description = objRemove.Description;
                }
                // tbTask_ChangeCase
                if (Task.TaskType == TaskTypes.ChangeCase)
                {
                    var objChangeCase = new ChangeCaseTasks.RenameTask();
                    objChangeCase.LoadById(Task.TaskID);
                    objChangeCase.ReadNext();
                    changeCaseTasks.Add(objChangeCase);
                    objChangeCase.CloseReader();
                    Task.TaskName = objChangeCase.TaskName;
                    Task.Description = objChangeCase.Description;

                }
                // tbTask_ChangeExtension
                if (Task.TaskType == TaskTypes.ChangeExtension)
                {
                    var objChangeExtension = new BatchRenameTasks.TaskRecord();
                    objChangeExtension.LoadTask(Task.TaskID);
                    objChangeExtension.ReadNext();
                    extensionTasks.Add(objChangeExtension);
                    objChangeExtension.CloseReader();
                    Task.TaskName = objChangeExtension.TaskName;
                    Task.Description = objChangeExtension.Description;
                }
                // tbTask_AddNumericalOrder
                if (Task.TaskType == TaskTypes.AddNumericalOrder)
                {
                    var objAddNumericalOrder = new AddNumericalOrderTasks.RenameTaskRecord();
                    objAddNumericalOrder.LoadById(Task.TaskID);
                    objAddNumericalOrder.ReadNextTask();
                    numberingTasks.Add(objAddNumericalOrder);
                    objAddNumericalOrder.CloseReaderIfOpen();
                    Task.TaskName = objAddNumericalOrder.TaskName;
                    Task.Description = objAddNumericalOrder.Description;
                }

                // Common
                var objT = new Tasks.TaskRecord();
                // A fresh TaskRecord copies the row's fields because Task itself is reused by the
                // next ReadRecord; adding Task directly would put the same object into
                // orderedTasks for every row. A row whose type matches none of the blocks above is
                // still added, keeping the name and description the row held.
                objT.TaskID = Task.TaskID;
                objT.TaskName = Task.TaskName;
                objT.TaskOrder = Task.TaskOrder;
                objT.TaskType = Task.TaskType;
                objT.TargetType = Task.TargetType;
                objT.Description = Task.Description;
                objT.IsEnabled = Task.IsEnabled;
                // orderedTasks takes the rows in the order QueryRecords returns them; TaskOrder is
                // copied along but nothing here sorts by it.
                orderedTasks.Add(objT);
            }
            // The task reader is closed only after the loop, so every detail query above runs
            // while it is still open on the same connection.
            Task.CloseReader();
            taskGrid.RefreshDataSource();
            // The first row is focused only when at least one task was loaded; with an empty list
            // FocusedRowHandle is left as it is.
            if (orderedTasks.Count > 0)
            {
                taskView.FocusedRowHandle = 0;
            }
        }
        //-----------------------------------
        DialogResult PrepareSaveProject()
        {
            // Returns Yes for a temp project without asking. Returns No when there are no pending
            // changes (IsProjectChanged false), which callers treat as go on. Returns Cancel to make the
            // caller stop.
            if (LicenseState.IsTempProject)
            {
                return DialogResult.Yes;
            }
            DialogResult recp = DialogResult.No;
            if (LicenseState.IsProjectChanged)
            {
                // Yes saves through OnSaveClick, No drops the changes, and Cancel is returned
                // unchanged.
                recp = MessageBox.Show(Langs.ID(336), LicenseState.DefaultLabel,
                    MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                if (recp == DialogResult.Yes)
                {
                    // If IsProjectChanged is still set after OnSaveClick, the answer becomes Cancel so
                    // the caller stops.
                    OnSaveClick(null, null);
                    if (LicenseState.IsProjectChanged)
                    {
                        recp = DialogResult.Cancel;
                    }
                }
                // Answering No clears IsProjectChanged, so the same changes are not asked about
                // again by a later prompt.
                if (recp == DialogResult.No)
                {
                    LicenseState.IsProjectChanged = false;
                }
            }
            return recp;
        }
        //-----------------------------------
        void DoPrepareSaveAs_Project()
        {
            // Control form
            propertyGrid.CloseEditor();
            // Both editors are closed first so a value still being edited is posted before
            // IsProjectChanged is checked and the project is saved.
            taskView.CloseEditor();
            // Check Project Revised
            if (LicenseState.IsProjectChanged == false && !LicenseState.IsTempProject)
            {
                // With no pending changes nothing is saved; a temp project still gets its Save As
                // dialog.
                return;
            }
            // Save
            this.Cursor = Cursors.WaitCursor;
            // Settings are written first, then tasks, both into the database at StartupFilePath;
            // for a temp project that is the temp file, which File.Copy below duplicates, so the
            // copy already holds these changes.
            DoSaveProject();
            DoSaveTasks();
            LicenseState.IsProjectChanged = false;
            this.Cursor = Cursors.Default;

            if (LicenseState.IsTempProject)
            {
                // The dialog is set up the same way as the one in DoNewProject, including
                // OverwritePrompt, which is why the copy below is allowed to overwrite.
                SaveFileDialog SaveProject = new SaveFileDialog();
                SaveProject.DefaultExt = "sqlite";
                SaveProject.Filter = "批重命名项目文件(*.sqlite)|*.sqlite";
                SaveProject.AddExtension = true;
                SaveProject.ValidateNames = true;
                SaveProject.FileName = Langs.ID(322);
                SaveProject.OverwritePrompt = true;
                SaveProject.Title = Langs.ID(323);
                SaveProject.InitialDirectory = LicenseState.LatestProjectDirectory;

                if (SaveProject.ShowDialog() == DialogResult.Cancel)
                {
                    // Cancelling here leaves the changes saved in the current file with IsProjectChanged
                    // already cleared.
                    return;
                }
                string strFile = SaveProject.FileName;
                LicenseState.LatestProjectDirectory = Path.GetDirectoryName(strFile);

                // Copy current project file to the new file
                try
                {
                    // Overwrite is true so a file the user agreed to replace in the dialog is
                    // replaced. If the copy fails, the temp project stays open and IsTempProject
                    // stays set.
                    File.Copy(LicenseState.StartupFilePath, strFile, true);
                }
                catch (Exception eC)
                {
                    MessageBox.Show(Langs.ID(337) + eC.Message,
                        LicenseState.DefaultLabel, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // Update
                DoInitTaskForm();

                // IsTempProject is cleared before reopening, so the new file's path shows in the
                // caption. DoInitTaskForm above has emptied the lists that the reopen refills.
                LicenseState.IsTempProject = false;
                // DoOpenProject closes the temp file's connection and opens the copy, so later
                // saves go to the new file. Its PrepareSaveProject returns No without asking,
                // since DoInitTaskForm has cleared IsProjectChanged and IsTempProject is now
                // false.
                DoOpenProject(strFile);
            }
        }
        //-----------------------------------
        void DoSaveProject()
        {
            var objPrj = new Persistence.ProjectSettings();
            objPrj.LoadSettings(LicenseState.SqliteConnection);
            // The settings are written only when ReadSettings succeeds, and then with NewRecord
            // false, so the values in LicenseState go into the row that was read; when no row is
            // read nothing is saved.
            if (objPrj.ReadSettings())
            {
                objPrj.NewRecord = false;
                objPrj.Version = Langs.ID(327);
                objPrj.ModifyOriginalFiles = LicenseState.ModifyOriginalFiles;
                objPrj.OutputFolder = LicenseState.OutputFolder;
                objPrj.CreateLog = LicenseState.CreateLog;
                objPrj.LogFile = LicenseState.LogFile;
                objPrj.Save(LicenseState.SqliteConnection);
            }
            // The reader is closed whether or not a settings row was read.
            objPrj.CloseReader();
            objPrj = null;
        }
        //-----------------------------------
        void DoSaveTasks()
        {
            // tbTask
            var task = new Tasks.TaskRecord();
            task.ExecuteCommand();

            for (int i = 0; i < orderedTasks.Count; i++)
            {
                // Each entry of orderedTasks is copied into a new record with NewRecord set and
                // saved in list order. TaskName and Description are not copied onto the row;
                // DoPrepareUpdateTaskForm takes both from the detail records on load.
                var objT = new Tasks.TaskRecord();
                objT.NewRecord = true;
                objT.TaskType = orderedTasks[i].TaskType;
                objT.TaskID = orderedTasks[i].TaskID;
                objT.TaskOrder = orderedTasks[i].TaskOrder;
                objT.TargetType = orderedTasks[i].TargetType;
                objT.IsEnabled = orderedTasks[i].IsEnabled;
                objT.Save();
            }

            // The per-type lists are saved after the task rows, one method per list; a detail
            // record and its task row share TaskID, which is how DoPrepareUpdateTaskForm pairs
            // them on load.
            SaveAddPrefixTasks();
            SaveAddSuffixTasks();
            SavePrefixTasks();
            SaveSuffixTasks();
            SaveReplaceTasks();
            SaveSubstringTasks();
            SaveActionTasks();
            SaveExtensionTasks();
            SaveNumberingTasks();
        }
        //-----------------------------------
        void SaveAddPrefixTasks()
        {
            // tbTask_AddPrefix
            var objAddPrefix = new AddPrefixTasks.TaskRecord();
            // DeleteAll runs before the loop, and the loop then saves every list item as a new
            // record; for example, with three items in addPrefixTasks the loop calls Save three
            // times, each with NewRecord true.
            objAddPrefix.DeleteAll();

            for (int i = 0; i < addPrefixTasks.Count; i++)
            {
                var objAdd = new AddPrefixTasks.TaskRecord();
                objAdd.NewRecord = true;
                objAdd.TaskID = addPrefixTasks[i].TaskID;
                objAdd.TaskName = addPrefixTasks[i].TaskName;
                objAdd.TargetType = addPrefixTasks[i].TargetType;
                objAdd.Prefix = addPrefixTasks[i].Prefix;
                objAdd.Description = addPrefixTasks[i].Description;
                objAdd.Save();
            }
        }
        //-----------------------------------
        void SaveAddSuffixTasks()
        {
            // tbTask_AddSuffix
            var objAddSuffix = new AddSuffixTasks.TaskRecord();
            // Same delete-then-insert pattern as SaveAddPrefixTasks, writing Suffix in place of
            // Prefix; records are saved in the order of addSuffixTasks.
            objAddSuffix.DeleteAll();

            for (int i = 0; i < addSuffixTasks.Count; i++)
            {
                var objAdd = new AddSuffixTasks.TaskRecord();
                objAdd.NewRecord = true;
                objAdd.TaskID = addSuffixTasks[i].TaskID;
                objAdd.TaskName = addSuffixTasks[i].TaskName;
                objAdd.TargetType = addSuffixTasks[i].TargetType;
                objAdd.Suffix = addSuffixTasks[i].Suffix;
                objAdd.Description = addSuffixTasks[i].Description;
                objAdd.Save();
            }
        }
        //-----------------------------------
    }
    //-----------------------------------
}
