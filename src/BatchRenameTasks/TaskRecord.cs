using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;
using BatchRename.Resources;
using Globals;
using QueryStrings;

namespace BatchRenameTasks
{
	/// <summary>
	/// One rename task row; holds an open reader between LoadTask and CloseReader/DisposeReader, so
	/// one instance reads one result set at a time.
	/// </summary>
	internal class TaskRecord
	{
		private SQLiteDataReader reader;

		public bool NewRecord { get; set; }

		public int TaskID { get; set; }

		[Category("Misc")]
		[Description("The task name, it can't be edited.")]
		public string TaskName { get; set; }

		public BatchRenamePro.TargetTypes TargetType { get; set; }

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
				// Values outside the three known kinds show as empty text.
				default:
					text = "";
					break;
				}
				return text;
			}
			// Text that matches none of the three display strings leaves TargetType unchanged
			// rather than failing, so a property editor can pass any string.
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
		/// Safe to call repeatedly; clearing the field lets LoadTask open a new reader afterwards.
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
			// The id is appended as an integer, so only digits enter the statement text.
			string sql = StringTable.oe99zcqiRZ(11248) + taskId.ToString();
			SQLiteCommand command = new SQLiteCommand(LicenseState.SqliteConnection);
			command.CommandText = sql;
			reader = command.ExecuteReader();
		}

		public int ExecuteStatement()
		{
			string sql = StringTable.oe99zcqiRZ(11352);
			DbCommand command = new SQLiteCommand(LicenseState.SqliteConnection);
			command.CommandText = sql;
			return command.ExecuteNonQuery();
		}

		public int DeleteById(int taskId)
		{
			string sql = StringTable.oe99zcqiRZ(11424) + taskId.ToString();
			DbCommand command = new SQLiteCommand(LicenseState.SqliteConnection);
			command.CommandText = sql;
			return command.ExecuteNonQuery();
		}

		public bool ReadNext()
		{
			int ordinal = 0;
			// Returns false once rows run out; the properties then keep the last row's values.
			// LoadTask must have run first, or reader is null.
			if (reader.Read())
			{
				ordinal = reader.GetOrdinal(StringTable.oe99zcqiRZ(2894));
				TaskID = reader.GetInt32(ordinal);
				ordinal = reader.GetOrdinal(StringTable.oe99zcqiRZ(2910));
				TaskName = reader.GetString(ordinal);
				ordinal = reader.GetOrdinal(StringTable.oe99zcqiRZ(2930));
				// The stored integer is cast straight to the enum, so numbers outside the defined
				// kinds pass through unchecked.
				TargetType = (BatchRenamePro.TargetTypes)reader.GetInt32(ordinal);
				ordinal = reader.GetOrdinal(StringTable.oe99zcqiRZ(11524));
				OldExtension = reader.GetString(ordinal);
				ordinal = reader.GetOrdinal(StringTable.oe99zcqiRZ(11552));
				NewExtension = reader.GetString(ordinal);
				ordinal = reader.GetOrdinal(StringTable.oe99zcqiRZ(3052));
				// GetString throws on a database null, so every text column must hold a value.
				Description = reader.GetString(ordinal);
				return true;
			}
			return false;
		}

		public bool Save()
		{
			string selectSql = StringTable.oe99zcqiRZ(11580);
			SQLiteDataAdapter adapter = new SQLiteDataAdapter(new SQLiteCommand(LicenseState.SqliteConnection) { CommandText = selectSql });

			adapter.InsertCommand = new SQLiteCommand(StringTable.oe99zcqiRZ(11656), LicenseState.SqliteConnection);
			adapter.InsertCommand.Parameters.Add(StringTable.oe99zcqiRZ(3636), DbType.Int32, 4, StringTable.oe99zcqiRZ(2894));
			adapter.InsertCommand.Parameters.Add(StringTable.oe99zcqiRZ(3654), DbType.String, 255, StringTable.oe99zcqiRZ(2910));
			adapter.InsertCommand.Parameters.Add(StringTable.oe99zcqiRZ(3676), DbType.Int32, 4, StringTable.oe99zcqiRZ(2930));
			adapter.InsertCommand.Parameters.Add(StringTable.oe99zcqiRZ(12042), DbType.String, 64, StringTable.oe99zcqiRZ(11524));
			adapter.InsertCommand.Parameters.Add(StringTable.oe99zcqiRZ(12072), DbType.String, 64, StringTable.oe99zcqiRZ(11552));
			adapter.InsertCommand.Parameters.Add(StringTable.oe99zcqiRZ(3808), DbType.String, 255, StringTable.oe99zcqiRZ(3052));

			adapter.UpdateCommand = new SQLiteCommand(StringTable.oe99zcqiRZ(12102), LicenseState.SqliteConnection);
			adapter.UpdateCommand.Parameters.Add(StringTable.oe99zcqiRZ(3636), DbType.Int32, 4, StringTable.oe99zcqiRZ(2894));
			adapter.UpdateCommand.Parameters.Add(StringTable.oe99zcqiRZ(3654), DbType.String, 255, StringTable.oe99zcqiRZ(2910));
			adapter.UpdateCommand.Parameters.Add(StringTable.oe99zcqiRZ(3676), DbType.Int32, 4, StringTable.oe99zcqiRZ(2930));
			adapter.UpdateCommand.Parameters.Add(StringTable.oe99zcqiRZ(12042), DbType.String, 64, StringTable.oe99zcqiRZ(11524));
			adapter.UpdateCommand.Parameters.Add(StringTable.oe99zcqiRZ(12072), DbType.String, 64, StringTable.oe99zcqiRZ(11552));
			adapter.UpdateCommand.Parameters.Add(StringTable.oe99zcqiRZ(3808), DbType.String, 255, StringTable.oe99zcqiRZ(3052));

			DataSet dataSet = new DataSet(StringTable.oe99zcqiRZ(12464));
			adapter.Fill(dataSet);
			DataTable table = dataSet.Tables[0];
			DataRow row;
			// NewRecord picks insert or update: an added row makes the adapter run InsertCommand,
			// a changed existing row makes it run UpdateCommand.
			if (NewRecord)
			{
				row = table.NewRow();
				table.Rows.Add(row);
			}
			else
			{
				// Edits the first row the select returned, so an existing record is only updated
				// correctly when that query yields the row for this task first; an empty result
				// throws here.
				row = table.Rows[0];
			}
			row[StringTable.oe99zcqiRZ(2894)] = TaskID;
			row[StringTable.oe99zcqiRZ(2910)] = TaskName;
			row[StringTable.oe99zcqiRZ(2930)] = (int)TargetType;
			row[StringTable.oe99zcqiRZ(11524)] = OldExtension;
			row[StringTable.oe99zcqiRZ(11552)] = NewExtension;
			row[StringTable.oe99zcqiRZ(3052)] = Description;
			// Nothing is written until Update runs; Save returns true whenever no exception is
			// thrown.
			adapter.Update(dataSet);
			return true;
		}

		public void CloseReader()
		{
			// Throws if no reader was loaded or DisposeReader already cleared it.
			if (!reader.IsClosed)
			{
				reader.Close();
			}
		}
	}
}
