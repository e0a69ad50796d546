/*
 * Declares shared enumerations for item status, type and result, target kinds, rename task kinds,
 * and the option choices for each task.
 */
namespace BatchRenamePro
{
    public enum ItemStatus
    {
        /// <summary>
        /// No member has an explicit value, so None is 0, which is also the default of an
        /// unassigned field.
        /// </summary>
        None, Ready, Skip, 
        Readonly, InvalidName, NameExist, FileNotExist, FolderNotExist
    }

    public enum ItemTypes
    {
        File, Folder
    }

    public enum ItemResult
    {
        /// <summary>
        /// ItemResult.Skip and ItemStatus.Skip belong to separate types and cannot be compared
        /// without a cast.
        /// </summary>
        None, Success, Failed, Skip
    }

    public enum TargetTypes
    {
        FileAndFolder, File, Folder
    }

    public enum TaskTypes
    {
        Replace, Remove, ChangeCase, AddNumericalOrder, 
        AddPrefix, RemovePrefix, AddSuffix, RemoveSuffix,
        ChangeExtension, ChangeMP3Tag
    }

    public enum Replace_ActionTypes
    {
        AllOccurrences, FirstOccurrence, LastOccurrence
    }

    /// <summary>
    /// Offers the same three choices as Replace_ActionTypes, but as a separate type.
    /// </summary>
    public enum Remove_ActionTypes
    {
        AllOccurrences, FirstOccurrence, LastOccurrence
    }

    public enum ChangeCase_ActionTypes
    {
        ChangeAllUppercase, ChangeAllLowercase, ChangeFirstUppercase, ChangeFirstLowercase
    }

    public enum AddNumericalOrder_ActionTypes
    {
        ReplaceWhole, AddPrefix, AddSuffix
    }

    public enum ChangeMP3Tag_TitleActionTypes
    {
        NewTitle, FileName, ExistingTitleAddFileName,
        FileNameAddExistingTitle, NumericalOrder,
        AddNumericalOrderPrefix, AddNumericalOrderSuffix,
        NewTitleAddNumericalOrderPrefix, NewTitleAddNumericalOrderSuffix
    }
}
