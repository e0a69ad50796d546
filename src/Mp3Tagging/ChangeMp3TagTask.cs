/*
 * Holds the settings of one MP3 tag editing task as plain mutable properties. Each tag field
 * (title, artist, album, year, genre, comments, album artist) is paired with a boolean that
 * switches it on. Three string properties translate between a typed value (an enum or a genre
 * index) and localized display text from UiStrings, so an editor can show and set them as text
 * while the typed value is what gets stored. The Category and Description attributes on some
 * members are metadata read by System.ComponentModel-aware editors such as PropertyGrid. No
 * validation or cross-field checks happen here.
 */
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Versioning;
using System.Windows.Forms;
using BatchRename.Resources;

namespace Mp3Tagging
{
	internal class ChangeMp3TagTask
	{
		private int taskId;

		private string taskName;

		/// <summary>
		/// Single backing store for the target kind; TargetTypeString reads and writes this same
		/// value through display labels.
		/// </summary>
		private BatchRenamePro.TargetTypes targetType;

		private bool titleEnabled;

		/// <summary>
		/// Stored as an enum; TitleActionTypeString is only a text view over this field.
		/// </summary>
		private BatchRenamePro.ChangeMP3Tag_TitleActionTypes titleActionType;

		private string title;

		private string titleNumericalOrderPattern;

		private int titleNumericalOrderFromNumber;

		private int titleNumericalOrderWildcardLength;

		private bool artistEnabled;

		private string artist;

		private bool albumEnabled;

		private string album;

		private bool yearEnabled;

		private int year;

		private bool genreEnabled;

		/// <summary>
		/// Index into UiStrings.StringList; GenreString treats 0 to 79 as a named genre, and its
		/// setter stores 255 when no name matches.
		/// </summary>
		private int genre;

		private bool commentsEnabled;

		private string comments;

		private bool albumArtistEnabled;

		private string albumArtist;

		private string description;

		public int TaskID
		{
			get
			{
				return this.taskId;
			}
			set
			{
				this.taskId = value;
			}
		}

		[Category("Misc")]
		[Description("The task name, it can't be edited.")]
		public string TaskName
		{
			get
			{
				return this.taskName;
			}
			set
			{
				this.taskName = value;
			}
		}

		public BatchRenamePro.TargetTypes TargetType
		{
			get
			{
				return this.targetType;
			}
			set
			{
				this.targetType = value;
			}
		}

		[Description("The target type to be affected by this task."), Category("Misc")]
		public string TargetTypeString
		{
			get
			{
				// Any enum value outside the three handled cases yields an empty string rather
				// than an exception.
				string result = "";
				switch (this.TargetType)
				{
				case BatchRenamePro.TargetTypes.FileAndFolder:
					result = UiStrings.ResourceString03;
					break;
				case BatchRenamePro.TargetTypes.File:
					result = UiStrings.ResourceString04;
					break;
				case BatchRenamePro.TargetTypes.Folder:
					result = UiStrings.ResourceString05;
					break;
				default:
					result = "";
					break;
				}
				return result;
			}
			set
			{
				// The checks are independent ifs, not else-ifs: text matching no label leaves
				// TargetType unchanged, and if two labels were equal the later match would win.
				if (value == UiStrings.ResourceString03)
				{
					this.TargetType = BatchRenamePro.TargetTypes.FileAndFolder;
				}
				if (value == UiStrings.ResourceString04)
				{
					this.TargetType = BatchRenamePro.TargetTypes.File;
				}
				if (value == UiStrings.ResourceString05)
				{
					this.TargetType = BatchRenamePro.TargetTypes.Folder;
				}
			}
		}

		public bool TitleEnabled
		{
			get
			{
				return this.titleEnabled;
			}
			set
			{
				this.titleEnabled = value;
			}
		}

		public BatchRenamePro.ChangeMP3Tag_TitleActionTypes TitleActionType
		{
			get
			{
				return this.titleActionType;
			}
			set
			{
				this.titleActionType = value;
			}
		}

		public string TitleActionTypeString
		{
			get
			{
				string result = "";
				// Seven action types map to ResourceString31 through ResourceString37; any other
				// value returns "".
				switch (this.TitleActionType)
				{
				case BatchRenamePro.ChangeMP3Tag_TitleActionTypes.NewTitle:
					result = UiStrings.ResourceString31;
					break;
				case BatchRenamePro.ChangeMP3Tag_TitleActionTypes.FileName:
					result = UiStrings.ResourceString32;
					break;
				case BatchRenamePro.ChangeMP3Tag_TitleActionTypes.ExistingTitleAddFileName:
					result = UiStrings.ResourceString33;
					break;
				case BatchRenamePro.ChangeMP3Tag_TitleActionTypes.FileNameAddExistingTitle:
					result = UiStrings.ResourceString34;
					break;
				case BatchRenamePro.ChangeMP3Tag_TitleActionTypes.NumericalOrder:
					result = UiStrings.ResourceString35;
					break;
				case BatchRenamePro.ChangeMP3Tag_TitleActionTypes.AddNumericalOrderPrefix:
					result = UiStrings.ResourceString36;
					break;
				case BatchRenamePro.ChangeMP3Tag_TitleActionTypes.AddNumericalOrderSuffix:
					result = UiStrings.ResourceString37;
					break;
				default:
					result = "";
					break;
				}
				return result;
			}
			set
			{
				// As with TargetTypeString, unmatched text keeps the current action type, and
				// string equality here is ordinal and case-sensitive, so a label differing only in
				// case is ignored.
				if (value == UiStrings.ResourceString31)
				{
					this.TitleActionType = BatchRenamePro.ChangeMP3Tag_TitleActionTypes.NewTitle;
				}
				if (value == UiStrings.ResourceString32)
				{
					this.TitleActionType = BatchRenamePro.ChangeMP3Tag_TitleActionTypes.FileName;
				}
				if (value == UiStrings.ResourceString33)
				{
					this.TitleActionType = BatchRenamePro.ChangeMP3Tag_TitleActionTypes.ExistingTitleAddFileName;
				}
				if (value == UiStrings.ResourceString34)
				{
					this.TitleActionType = BatchRenamePro.ChangeMP3Tag_TitleActionTypes.FileNameAddExistingTitle;
				}
				if (value == UiStrings.ResourceString35)
				{
					this.TitleActionType = BatchRenamePro.ChangeMP3Tag_TitleActionTypes.NumericalOrder;
				}
				if (value == UiStrings.ResourceString36)
				{
					this.TitleActionType = BatchRenamePro.ChangeMP3Tag_TitleActionTypes.AddNumericalOrderPrefix;
				}
				if (value == UiStrings.ResourceString37)
				{
					this.TitleActionType = BatchRenamePro.ChangeMP3Tag_TitleActionTypes.AddNumericalOrderSuffix;
				}
			}
		}

		public string Title
		{
			get
			{
				return this.title;
			}
			set
			{
				this.title = value;
			}
		}

		public string TitleNumericalOrderPattern
		{
			get
			{
				return this.titleNumericalOrderPattern;
			}
			set
			{
				this.titleNumericalOrderPattern = value;
			}
		}

		public int TitleNumericalOrderFromNumber
		{
			get
			{
				return this.titleNumericalOrderFromNumber;
			}
			set
			{
				this.titleNumericalOrderFromNumber = value;
			}
		}

		public int TitleNumericalOrderWildcardLength
		{
			get
			{
				return this.titleNumericalOrderWildcardLength;
			}
			set
			{
				this.titleNumericalOrderWildcardLength = value;
			}
		}

		public bool ArtistEnabled
		{
			get
			{
				return this.artistEnabled;
			}
			set
			{
				this.artistEnabled = value;
			}
		}

		public string Artist
		{
			get
			{
				return this.artist;
			}
			set
			{
				this.artist = value;
			}
		}

		public bool AlbumEnabled
		{
			get
			{
				return this.albumEnabled;
			}
			set
			{
				this.albumEnabled = value;
			}
		}

		public string Album
		{
			get
			{
				return this.album;
			}
			set
			{
				this.album = value;
			}
		}

		public bool YearEnabled
		{
			get
			{
				return this.yearEnabled;
			}
			set
			{
				this.yearEnabled = value;
			}
		}

		public int Year
		{
			get
			{
				return this.year;
			}
			set
			{
				this.year = value;
			}
		}

		public bool GenreEnabled
		{
			get
			{
				return this.genreEnabled;
			}
			set
			{
				this.genreEnabled = value;
			}
		}

		public int Genre
		{
			get
			{
				return this.genre;
			}
			set
			{
				this.genre = value;
			}
		}

		public string GenreString
		{
			get
			{
				string result;
				// The range check keeps the index within 0 to 79, so the 255 "not found" marker or
				// a negative number returns "" instead of indexing StringList. For example, Genre
				// 12 returns StringList[12], while Genre 255 returns "".
				if (this.Genre >= 0 && this.Genre < 80)
				{
					result = UiStrings.StringList[this.Genre];
				}
				else
				{
					result = "";
				}
				return result;
			}
			set
			{
				// Unlike the other string setters, an unmatched name overwrites the current genre
				// with 255 instead of leaving it as it was.
				int genre = 255;
				// Linear search over the first 80 entries; the first equal entry wins, so a name
				// listed twice resolves to its lower index. A null value throws
				// NullReferenceException when value.ToString() is called.
				for (int i = 0; i < 80; i++)
				{
					if (UiStrings.StringList[i].ToString() == value.ToString())
					{
						genre = i;
						break;
					}
				}
				this.Genre = genre;
			}
		}

		public bool CommentsEnabled
		{
			get
			{
				return this.commentsEnabled;
			}
			set
			{
				this.commentsEnabled = value;
			}
		}

		public string Comments
		{
			get
			{
				return this.comments;
			}
			set
			{
				this.comments = value;
			}
		}

		public bool AlbumArtistEnabled
		{
			get
			{
				return this.albumArtistEnabled;
			}
			set
			{
				this.albumArtistEnabled = value;
			}
		}

		public string AlbumArtist
		{
			get
			{
				return this.albumArtist;
			}
			set
			{
				this.albumArtist = value;
			}
		}

		[Category("Misc")]
		[Description("The description of the task, which will be displayed in the task list.")]
		public string Description
		{
			get
			{
				return this.description;
			}
			set
			{
				this.description = value;
			}
		}
	}
}
