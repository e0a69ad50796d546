/*
 * Holds one entry to be renamed: its ID, item type, current name, directory and path, new name,
 * destination directory, a checked flag, size and two dates. Each value sits in a plain field with
 * no validation, so ItemPath is not built from ItemDirectory and ItemName, and whoever sets them
 * must keep them consistent. The two string properties are recomputed on every read from ItemType
 * and QueryStrings.StringTable.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace BatchRename.Items
{
    /// <summary>
    /// Item to rename
    /// </summary>
    class RenameItem // Has ItemID, ItemType, ItemName, ItemDirectory, ItemPath, ItemNewName, ItemDestinationDirectory, FileSize, DateModified, DateCreated
    {
        private int itemId;
        public int ItemID
        {
            get { return itemId; }
            set { itemId = value; }
        }


        private BatchRenamePro.ItemTypes itemType;
        public BatchRenamePro.ItemTypes ItemType
        {
            get { return itemType; }
            set { itemType = value; }
        }


        /// <summary>
        /// File maps to table entry 1942 and every other ItemTypes value falls through to 1954.
        /// These are the same entries that UiStrings.ResourceString04 and ResourceString05 load.
        /// </summary>
        public string ItemTypeString
        {
            get
            {
                if (ItemType == BatchRenamePro.ItemTypes.File)
                {
                    return QueryStrings.StringTable.GetString(1942);
                }
                else
                {
                    return QueryStrings.StringTable.GetString(1954);
                }
            }
        }


        private string itemName;
        public string ItemName
        {
            get { return itemName; }
            set { itemName = value; }
        }


        private string itemDirectory;
        public string ItemDirectory
        {
            get { return itemDirectory; }
            set { itemDirectory = value; }
        }


        private string itemPath;
        public string ItemPath
        {
            get { return itemPath; }
            set { itemPath = value; }
        }


        private string itemNewName;
        public string ItemNewName
        {
            get { return itemNewName; }
            set { itemNewName = value; }
        }


        private string itemDestinationDirectory;
        public string ItemDestinationDirectory
        {
            get { return itemDestinationDirectory; }
            set { itemDestinationDirectory = value; }
        }


        /// <summary>
        /// Exposed through a method pair rather than a property, and false until SetChecked is
        /// called.
        /// </summary>
        private Boolean isChecked;
        public Boolean IsChecked()
        {
            return isChecked;
        }

        public void SetChecked(Boolean value)
        {
            isChecked = value;
        }


        /// <summary>
        /// Defaults to 0 and is shown only through FileSizeString when ItemType is File.
        /// </summary>
        private Int64 fileSize;
        public Int64 FileSize
        {
            get { return fileSize; }
            set { fileSize = value; }
        }


        /// <summary>
        /// Gives an empty string for any item that is not File. For a File it formats FileSize with
        /// a format string fetched from the table on each read, so that one table entry controls
        /// how every size displays.
        /// </summary>
        public string FileSizeString
        {
            get
            {
                string FileSizeString = "";

                if (ItemType == BatchRenamePro.ItemTypes.File)
                {
                    FileSizeString = FileSize.ToString(QueryStrings.StringTable.GetString(9674));
                }

                // Return
                return FileSizeString;
            }
        }


        /// <summary>
        /// Both dates default to DateTime.MinValue until assigned, and nothing checks their order.
        /// </summary>
        private System.DateTime dateModified;
        public System.DateTime DateModified
        {
            get { return dateModified; }
            set { dateModified = value; }
        }


        private System.DateTime dateCreated;
        public System.DateTime DateCreated
        {
            get { return dateCreated; }
            set { dateCreated = value; }
        }
    } // class RenameItem
} // namespace
