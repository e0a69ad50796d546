/*
 * Keeps a project's settings (version, whether originals are modified, output folder, log flag and
 * log file) in memory and moves them to and from a settings table over a SQLite connection passed
 * in by the caller. Reading goes LoadSettings, which opens a reader kept in the dr field, then
 * ReadSettings for each row, then CloseReader or DisposeReader. Save loads the whole table into a
 * DataSet, then appends a row or edits the first one depending on NewRecord, and lets a data
 * adapter write the change back.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;

using BatchRenamePro;

namespace Persistence
{

	internal class ProjectSettings
	{
		private string f_sVersion;
		private bool f_bModifyOriginalFiles;
		private string f_sOutputFolder;
		private string f_sLogFile;
		private bool f_bCreateLog;
		/// <summary>
		/// Reader opened by LoadSettings and left open between calls so ReadSettings can advance
		/// it; it stays with this object until DisposeReader releases it.
		/// </summary>
		private SQLiteDataReader dr;

		/// <summary>
		/// Picks the Save path: true appends a new row, false overwrites the first row already in
		/// the table.
		/// </summary>
		public bool NewRecord
		{
			get; set;
		}
		public string Version
		{
			get
			{
				return f_sVersion;
			}
			set
			{
				f_sVersion = value;
			}
		}
		public bool ModifyOriginalFiles
		{
			get
			{
				return f_bModifyOriginalFiles;
			}
			set
			{
				f_bModifyOriginalFiles = value;
			}
		}
		public string OutputFolder
		{
			get
			{
				return f_sOutputFolder;
			}
			set
			{
				f_sOutputFolder = value;
			}
		}
		public bool CreateLog
		{
			get
			{
				return f_bCreateLog;
			}
			set
			{
				f_bCreateLog = value;
			}
		}
		public string LogFile
		{
			get
			{
				return f_sLogFile;
			}
			set
			{
				f_sLogFile = value;
			}
		}

		/// <summary>
		/// Setting dr to null makes a second call harmless and lets LoadSettings call it first
		/// without checking whether a reader was ever opened.
		/// </summary>
		public void DisposeReader()
		{
			if (dr != null)
			{
				dr.Dispose();
				dr = null;
			}
		}

		public void LoadSettings(SQLiteConnection connection)
		{
			String strQry = "SELECT * FROM " + ProjectSchema.tnSettings;

			using SQLiteCommand dcmd = new SQLiteCommand(connection);
			dcmd.CommandText = strQry;

			// Releases any reader from an earlier load before replacing it, so the old one is not
			// left open.
			DisposeReader();
			// The command is disposed when the method ends, but the reader is kept in dr for
			// ReadSettings; the caller closes it with CloseReader or DisposeReader.
			dr = dcmd.ExecuteReader();
		}

		/// <summary>
		/// Must follow LoadSettings, since dr is null before then. Returns false once no row is
		/// left; columns are found by name, so their order in the table does not matter.
		/// </summary>
		public bool ReadSettings()
		{
			int iOrd;
			if (dr.Read())
			{
				iOrd = dr.GetOrdinal(ProjectSchema.fnVersion);
				Version = dr.GetString(iOrd);

				iOrd = dr.GetOrdinal(ProjectSchema.fnModifyOriginalFiles);
				// Stored as an integer: only 1 gives true, so 0, 2 or -1 all read as false. Save
				// writes back 1 or 0.
				ModifyOriginalFiles = (dr.GetInt32(iOrd) == 1 ? true : false);

				iOrd = dr.GetOrdinal(ProjectSchema.fnOutputFolder);
				OutputFolder = dr.GetString(iOrd);

				iOrd = dr.GetOrdinal(ProjectSchema.fnCreateLog);
				CreateLog = (dr.GetInt32(iOrd) == 1 ? true : false);

				iOrd = dr.GetOrdinal(ProjectSchema.fnLogFile);
				LogFile = dr.GetString(iOrd);

				return true;
			}
			else
			{
				return false;
			}
		}

		public bool Save(SQLiteConnection con)
		{
			String strQry = "SELECT * FROM " + ProjectSchema.tnSettings;

			using SQLiteDataAdapter ad = new SQLiteDataAdapter(strQry, con);

			ad.InsertCommand = new SQLiteCommand("INSERT INTO " + ProjectSchema.tnSettings + " ("
				+ ProjectSchema.fnVersion + ","
				+ ProjectSchema.fnModifyOriginalFiles + ","
				+ ProjectSchema.fnOutputFolder + ","
				+ ProjectSchema.fnCreateLog + ","
				+ ProjectSchema.fnLogFile
				+ ") VALUES (@Version,@ModifyOriginalFiles,@OutputFolder,@CreateLog,@LogFile);", con);

			ad.InsertCommand.Parameters.Add("@Version", DbType.String, 8, ProjectSchema.fnVersion);
			ad.InsertCommand.Parameters.Add("@ModifyOriginalFiles", DbType.Int32, 4, ProjectSchema.fnModifyOriginalFiles);
			ad.InsertCommand.Parameters.Add("@OutputFolder", DbType.String, 255, ProjectSchema.fnOutputFolder);
			ad.InsertCommand.Parameters.Add("@CreateLog", DbType.Int32, 4, ProjectSchema.fnCreateLog);
			ad.InsertCommand.Parameters.Add("@LogFile", DbType.String, 255, ProjectSchema.fnLogFile);

			// The statement has no WHERE clause, so when the adapter runs it for a modified row,
			// every row in the table receives these values.
			ad.UpdateCommand = new SQLiteCommand("UPDATE " + ProjectSchema.tnSettings + " SET "
				+ ProjectSchema.fnVersion + "=@Version,"
				+ ProjectSchema.fnModifyOriginalFiles + "=@ModifyOriginalFiles,"
				+ ProjectSchema.fnOutputFolder + "=@OutputFolder,"
				+ ProjectSchema.fnCreateLog + "=@CreateLog,"
				+ ProjectSchema.fnLogFile + "=@LogFile"
				+ "", con);

			ad.UpdateCommand.Parameters.Add("@Version", DbType.String, 8, ProjectSchema.fnVersion);
			ad.UpdateCommand.Parameters.Add("@ModifyOriginalFiles", DbType.Int32, 4, ProjectSchema.fnModifyOriginalFiles);
			ad.UpdateCommand.Parameters.Add("@OutputFolder", DbType.String, 255, ProjectSchema.fnOutputFolder);
			ad.UpdateCommand.Parameters.Add("@CreateLog", DbType.Int32, 4, ProjectSchema.fnCreateLog);
			ad.UpdateCommand.Parameters.Add("@LogFile", DbType.String, 255, ProjectSchema.fnLogFile);

			DataSet ds = new DataSet(ProjectSchema.tnSettings);

			// Fill loads every row of the settings table, which is what lets the else branch below
			// take Rows[0] directly; on an empty table that index throws.
			ad.Fill(ds);

			DataTable tb = ds.Tables[0];

			DataRow row;

			if (NewRecord)
			{
				row = tb.NewRow();
				tb.Rows.Add(row);
			}
			else
			{
				row = tb.Rows[0];
			}

			row[ProjectSchema.fnVersion] = Version;
			row[ProjectSchema.fnModifyOriginalFiles] = (ModifyOriginalFiles == true ? 1 : 0);
			row[ProjectSchema.fnOutputFolder] = OutputFolder;
			row[ProjectSchema.fnCreateLog] = (CreateLog == true ? 1 : 0);
			row[ProjectSchema.fnLogFile] = LogFile;

			// The adapter sends an appended row through InsertCommand and an edited row through
			// UpdateCommand, binding each parameter to the column named as its source.
			ad.Update(ds);

			return true;
		}

		/// <summary>
		/// Closes without clearing dr, unlike DisposeReader; it needs dr to be set, so it can only
		/// follow LoadSettings.
		/// </summary>
		public void CloseReader()
		{
			if (!dr.IsClosed)
			{
				dr.Close();
			}
		}

	}

}
