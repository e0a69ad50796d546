/*
 * Maps a task stored as a row of tbTask_ChangeExtension, which swaps one extension for another, to
 * an object whose Category and Description attributes label its properties for display. Reading
 * takes two steps: LoadTask opens a reader for one TaskID, then each ReadNext copies the current
 * row into the properties. CloseReader or DisposeReader ends the read. Save loads the whole table
 * into a DataSet, adds or edits the row that NewRecord selects, and writes it back through an
 * adapter. Every command uses the shared LicenseState.SqliteConnection.
 */
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;
using BatchRename.Resources;
using Globals;
using QueryStrings;

namespace BatchRenameTasks
{
	internal class TaskRecord
	{
		/// <summary>
		/// Shared by LoadTask, ReadNext, CloseReader and DisposeReader; it stays null until
		/// LoadTask runs, so ReadNext or CloseReader called first throws NullReferenceException.
		/// </summary>
		private SQLiteDataReader reader;

		/// <summary>
		/// Save reads this to choose between inserting a new row and editing the existing row whose
		/// TaskID matches.
		/// </summary>
		public bool NewRecord { get; set; }

		public int TaskID { get; set; }

		[Category("Misc")]
		[Description("The task name, it can't be edited.")]
		public string TaskName { get; set; }

		public BatchRenamePro.TargetTypes TargetType { get; set; }

		/// <summary>
		/// Converts TargetType to and from localized UI text. The getter returns an empty string
		/// for an enum value it does not list, and the setter leaves TargetType unchanged for text
		/// matching none of the three strings. For example, assigning UiStrings.ResourceString04
		/// sets File.
		/// </summary>
		[Description("The target type to be affected by this task.")]
		[Category("Misc")]
		public string TargetTypeString
		{
			get
			{
				string text = "";
				switch (TargetType)
				{
				case BatchRenamePro.TargetTypes.FileAndFolder:
					text = UiStrings.ResourceString03;
					break;
				case BatchRenamePro.TargetTypes.File:
					text = UiStrings.ResourceString04;
					break;
				case BatchRenamePro.TargetTypes.Folder:
					text = UiStrings.ResourceString05;
					break;
				default:
					text = "";
					break;
				}
				return text;
			}
			set
			{
				if (value == UiStrings.ResourceString03)
				{
					TargetType = BatchRenamePro.TargetTypes.FileAndFolder;
				}
				if (value == UiStrings.ResourceString04)
				{
					TargetType = BatchRenamePro.TargetTypes.File;
				}
				if (value == UiStrings.ResourceString05)
				{
					TargetType = BatchRenamePro.TargetTypes.Folder;
				}
			}
		}

		[Category("Misc")]
		[Description("The extension to be changed.")]
		public string OldExtension { get; set; }

		[Description("The extension to replace the occurrence of Old Extension.")]
		[Category("Misc")]
		public string NewExtension { get; set; }

		[Description("The description of the task, which will be displayed in the task list.")]
		[Category("Misc")]
		public string Description { get; set; }

		public TaskRecord()
		{
		}

		/// <summary>
		/// Can be called more than once: after the first call the field is null and later calls do
		/// nothing.
		/// </summary>
		public void DisposeReader()
		{
			if (reader != null)
			{
				reader.Dispose();
				reader = null;
			}
		}

		public void LoadTask(int taskId)
		{
			// The id is passed as a parameter.
			string sql = "SELECT * FROM tbTask_ChangeExtension WHERE TaskID=@TaskID";
			using SQLiteCommand command = new SQLiteCommand(LicenseState.SqliteConnection);
			command.CommandText = sql;
			command.Parameters.AddWithValue("@TaskID", taskId);
			// Disposes any reader from an earlier load before the field is overwritten, so the old
			// one is not left open.
			DisposeReader();
			reader = command.ExecuteReader();
		}

		/// <summary>
		/// Deletes every row in the table, not just this task, and returns the number of rows
		/// removed.
		/// </summary>
		public int ExecuteStatement()
		{
			string sql = "DELETE FROM tbTask_ChangeExtension";
			using DbCommand command = new SQLiteCommand(LicenseState.SqliteConnection);
			command.CommandText = sql;
			return command.ExecuteNonQuery();
		}

		/// <summary>
		/// Returns the number of rows deleted, which is 0 when no task has this id.
		/// </summary>
		public int DeleteById(int taskId)
		{
			string sql = "DELETE FROM tbTask_ChangeExtension WHERE TaskID=@TaskID";
			using DbCommand command = new SQLiteCommand(LicenseState.SqliteConnection);
			command.CommandText = sql;
			((SQLiteCommand)command).Parameters.AddWithValue("@TaskID", taskId);
			return command.ExecuteNonQuery();
		}

		/// <summary>
		/// Moves the reader forward and copies columns, located by property name, into the
		/// properties. At the end of the results it returns false and leaves the properties as they
		/// were.
		/// </summary>
		public bool ReadNext()
		{
			int ordinal = 0;
			if (reader.Read())
			{
				ordinal = reader.GetOrdinal(nameof(TaskID));
				TaskID = reader.GetInt32(ordinal);
				ordinal = reader.GetOrdinal(nameof(TaskName));
				TaskName = reader.GetString(ordinal);
				ordinal = reader.GetOrdinal(nameof(TargetType));
				// The stored integer is cast without a range check; a value outside the enum makes
				// TargetTypeString return an empty string.
				TargetType = (BatchRenamePro.TargetTypes)reader.GetInt32(ordinal);
				ordinal = reader.GetOrdinal(nameof(OldExtension));
				OldExtension = reader.GetString(ordinal);
				ordinal = reader.GetOrdinal(nameof(NewExtension));
				NewExtension = reader.GetString(ordinal);
				ordinal = reader.GetOrdinal(nameof(Description));
				Description = reader.GetString(ordinal);
				return true;
			}
			return false;
		}

		public bool Save()
		{
			// Fetching the whole table gives the adapter its schema and puts the row to be edited
			// into the DataTable.
			string selectSql = "SELECT * FROM tbTask_ChangeExtension";
			using SQLiteDataAdapter adapter = new SQLiteDataAdapter(selectSql, LicenseState.SqliteConnection);

			adapter.InsertCommand = new SQLiteCommand("INSERT INTO tbTask_ChangeExtension (TaskID, TaskName, TargetType, OldExtension, NewExtension, Description) VALUES (@TaskID, @TaskName, @TargetType, @OldExtension, @NewExtension, @Description)", LicenseState.SqliteConnection);
			// The source column ties each parameter to the DataRow column of the same name, and
			// Update takes its values from there.
			adapter.InsertCommand.Parameters.Add("@TaskID", DbType.Int32, 4, nameof(TaskID));
			adapter.InsertCommand.Parameters.Add("@TaskName", DbType.String, 255, nameof(TaskName));
			adapter.InsertCommand.Parameters.Add("@TargetType", DbType.Int32, 4, nameof(TargetType));
			adapter.InsertCommand.Parameters.Add("@OldExtension", DbType.String, 64, nameof(OldExtension));
			adapter.InsertCommand.Parameters.Add("@NewExtension", DbType.String, 64, nameof(NewExtension));
			adapter.InsertCommand.Parameters.Add("@Description", DbType.String, 255, nameof(Description));

			adapter.UpdateCommand = new SQLiteCommand("UPDATE tbTask_ChangeExtension SET TaskName=@TaskName, TargetType=@TargetType, OldExtension=@OldExtension, NewExtension=@NewExtension, Description=@Description WHERE TaskID=@TaskID", LicenseState.SqliteConnection);
			adapter.UpdateCommand.Parameters.Add("@TaskID", DbType.Int32, 4, nameof(TaskID));
			adapter.UpdateCommand.Parameters.Add("@TaskName", DbType.String, 255, nameof(TaskName));
			adapter.UpdateCommand.Parameters.Add("@TargetType", DbType.Int32, 4, nameof(TargetType));
			adapter.UpdateCommand.Parameters.Add("@OldExtension", DbType.String, 64, nameof(OldExtension));
			adapter.UpdateCommand.Parameters.Add("@NewExtension", DbType.String, 64, nameof(NewExtension));
			adapter.UpdateCommand.Parameters.Add("@Description", DbType.String, 255, nameof(Description));

			DataSet dataSet = new DataSet(StringTable.GetString(12464));
			adapter.Fill(dataSet);
			DataTable table = dataSet.Tables[0];
			DataRow row;
			if (NewRecord)
			{
				// Adding a new row marks it Added, so Update runs InsertCommand; an edited
				// existing row becomes Modified and runs UpdateCommand.
				row = table.NewRow();
				table.Rows.Add(row);
			}
			else
			{
				// Edits the row with this TaskID; none there throws here.
				row = table.Select(nameof(TaskID) + "=" + TaskID)[0];
			}
			row[nameof(TaskID)] = TaskID;
			row[nameof(TaskName)] = TaskName;
			// The enum is stored as its integer, which matches how ReadNext reads it back.
			row[nameof(TargetType)] = (int)TargetType;
			row[nameof(OldExtension)] = OldExtension;
			row[nameof(NewExtension)] = NewExtension;
			row[nameof(Description)] = Description;
			adapter.Update(dataSet);
			// Always returns true; a database failure shows up as an exception from Update
			// instead.
			return true;
		}

		/// <summary>
		/// Unlike DisposeReader, this leaves the field set, so the closed reader is still
		/// referenced afterwards.
		/// </summary>
		public void CloseReader()
		{
			if (!reader.IsClosed)
			{
				reader.Close();
			}
		}
	}
}
