// The names of the project file's tables and columns, and of the licence key file, shared by the
// classes that read and write them.
namespace BatchRenamePro.Tasks
{
    /// <summary>tbTask: one row per step, in the order the steps run.</summary>
    internal static class TaskTable
    {
        /// <summary>
        /// The first entry is the table name and the rest are its column names, in the same order
        /// as the INSERT below lists them.
        /// </summary>
        public static readonly string[] sSQLTASKSCHEMA = { "tbTask", "TaskID", "TaskOrder", "TaskType", "TargetType", "IsEnabled" };
        /// <summary>
        /// Rows come back sorted by TaskOrder, which puts the steps in run order, and SELECT *
        /// returns every column.
        /// </summary>
        public const string sSQLSELECT = "SELECT * FROM tbTask ORDER BY TaskOrder";
        /// <summary>
        /// There is no WHERE clause, so this empties the whole table.
        /// </summary>
        public const string sSQLDELETEALL = "DELETE FROM tbTask";
        public const string sSQLINSERT = "INSERT INTO tbTask (TaskID, TaskOrder, TaskType, TargetType, IsEnabled) VALUES (@TaskID, @TaskOrder, @TaskType, @TargetType, @IsEnabled)";
        /// <summary>
        /// The WHERE matches on both TaskID and TaskType, and the statement changes neither. A row
        /// whose TaskType differs from the bound parameter is left untouched.
        /// </summary>
        public const string sSQLUPDATE = "UPDATE tbTask SET TaskOrder=@TaskOrder, TargetType=@TargetType, IsEnabled=@IsEnabled WHERE TaskID=@TaskID AND TaskType=@TaskType";
    }
}

namespace BatchRenameTasks2
{
    /// <summary>tbTask_Replace: the fields of the Replace steps.</summary>
    internal static class ReplaceTable
    {
        public const string Task_TableName = "tbTask_Replace";
        public const string Task_FieldName_TaskID = "TaskID";
        public const string Task_FieldName_TaskName = "TaskName";
        public const string Task_FieldName_TargetType = "TargetType";
        public const string Task_FieldName_ActionType = "ActionType";
        public const string Task_FieldName_OldString = "OldString";
        public const string Task_FieldName_NewString = "NewString";
        public const string Task_FieldName_CaseSensitive = "CaseSensitive";
        public const string Task_FieldName_Description = "Description";
        /// <summary>
        /// Fetches the Replace fields of the one step with the given TaskID. Every @ name in these
        /// statements must be bound as a parameter.
        /// </summary>
        public const string Task_SQLiteSelectCommand = "SELECT * FROM tbTask_Replace WHERE TaskID=@TaskID";
        public const string Task_SQLiteDeleteAllCommand = "DELETE FROM tbTask_Replace";
        public const string Task_SQLiteInsertCommand = "INSERT INTO tbTask_Replace (TaskID, TaskName, TargetType, ActionType, OldString, NewString, CaseSensitive, Description) VALUES (@TaskID, @TaskName, @TargetType, @ActionType, @OldString, @NewString, @CaseSensitive, @Description)";
        /// <summary>
        /// Keyed on TaskID alone, which the statement never changes. TaskName through Description
        /// are all rewritten.
        /// </summary>
        public const string Task_SQLiteUpdateCommand = "UPDATE tbTask_Replace SET TaskName=@TaskName, TargetType=@TargetType, ActionType=@ActionType, OldString=@OldString, NewString=@NewString, CaseSensitive=@CaseSensitive, Description=@Description WHERE TaskID=@TaskID";
    }
}

namespace AddSuffixTasks
{
    partial class TaskRecord
    {
        private const string TableName_task = "tbTask_AddSuffix";
        /// <summary>
        /// The table's columns as one comma-separated string, including the Suffix column that the
        /// Replace table lacks.
        /// </summary>
        private const string tablefieldstring_task = "TaskID, TaskName, TargetType, Suffix, Description";
    }
}

namespace Globals
{
    internal static class DatabaseKeyFilename
    {
        /// <summary>
        /// This is a bare file name with no folder part, so where it is read from depends on how
        /// the caller builds the full path.
        /// </summary>
        public const string hashedFile = "BatchRenamePro.license";
    }
}

/// <summary>tbProject, the project's settings row, and ExecutionDetails, the items of each run.</summary>
internal static class ProjectSchema
{
    /// <summary>
    /// fnVersion through fnLogFile are columns of this settings table. fnRecordID through fnNewPath
    /// belong to the table named by tnMatch.
    /// </summary>
    public const string tnSettings = "tbProject";
    public const string fnVersion = "Version";
    public const string fnModifyOriginalFiles = "ModifyOriginalFiles";
    public const string fnOutputFolder = "OutputFolder";
    public const string fnCreateLog = "CreateLog";
    public const string fnLogFile = "LogFile";
    public const string tnMatch = "ExecutionDetails";
    public const string fnRecordID = "RecordID";
    public const string fnExecutionID = "ExecutionID";
    public const string fnItemType = "ItemType";
    public const string fnOldPath = "OldPath";
    public const string fnNewPath = "NewPath";
}
