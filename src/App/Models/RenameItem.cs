/*
 * Holds one file or folder queued for renaming, with its paths, new name and destination, plus
 * status and result enums that the read-only string properties turn into localized text for
 * display. The selection flag is kept in a private field reached only through IsSelected and
 * SetSelected, so it is not a bindable property like the others.
 */
namespace App.Models
{
    internal class RenameItem
    {
        private bool selected;

        public int ItemID { get; set; }
        public BatchRenamePro.ItemTypes ItemType { get; set; }
        public string ItemTypeString
        {
            // Only File gives the first string; any other ItemType, folder or not, gives the
            // second.
            get { return (ItemType == BatchRenamePro.ItemTypes.File) ? BatchRename.Resources.UiStrings.ResourceString04 : BatchRename.Resources.UiStrings.ResourceString05; }
        }

        public string ItemName { get; set; }
        public string ItemDirectory { get; set; }
        public string ItemPath { get; set; }
        public string ItemNewName { get; set; }
        public string ItemDestinationDirectory { get; set; }

        public bool IsSelected()
        {
            return selected;
        }

        public void SetSelected(bool value)
        {
            selected = value;
        }

        public BatchRenamePro.ItemStatus Status { get; set; }
        public string StatusString
        {
            // Each known status maps to one resource string; a value matched by none of these
            // checks yields an empty string.
            get
            {
                string getStatusText = "";
                if (Status == BatchRenamePro.ItemStatus.None) getStatusText = BatchRename.Resources.UiStrings.ResourceString19;
                if (Status == BatchRenamePro.ItemStatus.Ready) getStatusText = BatchRename.Resources.UiStrings.ResourceString20;
                if (Status == BatchRenamePro.ItemStatus.Skip) getStatusText = BatchRename.Resources.UiStrings.ResourceString21;
                if (Status == BatchRenamePro.ItemStatus.Readonly) getStatusText = BatchRename.Resources.UiStrings.ResourceString22;
                if (Status == BatchRenamePro.ItemStatus.InvalidName) getStatusText = BatchRename.Resources.UiStrings.ResourceString23;
                if (Status == BatchRenamePro.ItemStatus.NameExist) getStatusText = BatchRename.Resources.UiStrings.ResourceString24;
                if (Status == BatchRenamePro.ItemStatus.FileNotExist) getStatusText = BatchRename.Resources.UiStrings.ResourceString25;
                if (Status == BatchRenamePro.ItemStatus.FolderNotExist) getStatusText = BatchRename.Resources.UiStrings.ResourceString26;
                return getStatusText;
            }
        }

        public BatchRenamePro.ItemResult Result { get; set; }
        public string ResultString
        {
            // Maps the four results to resource strings the same way; any other value yields an
            // empty string.
            get
            {
                string execResult = "";
                if (Result == BatchRenamePro.ItemResult.None) execResult = BatchRename.Resources.UiStrings.ResourceString27;
                if (Result == BatchRenamePro.ItemResult.Success) execResult = BatchRename.Resources.UiStrings.ResourceString28;
                if (Result == BatchRenamePro.ItemResult.Failed) execResult = BatchRename.Resources.UiStrings.ResourceString29;
                if (Result == BatchRenamePro.ItemResult.Skip) execResult = BatchRename.Resources.UiStrings.ResourceString30;
                return execResult;
            }
        }

        public string Comments { get; set; }
        public bool Delete { get; set; }
    }
}
