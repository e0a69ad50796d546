/*
 * Holds one rename entry, an item's type with its old and new path under a record number inside
 * one execution, and reads, writes and deletes such entries in a match table over the connection
 * held by Globals.LicenseState. Reading goes LoadByExecution, which keeps an open reader in dr,
 * then GetNextRecord until it returns false, then CloseReader or DisposeReader. Save loads the
 * whole table into a DataSet, appends a row or finds the one keyed by RecordID and ExecutionID,
 * and writes it back through a data adapter. The two delete methods run their statements directly.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;

using BatchRenamePro;

namespace Records
{

	internal class RenameRecord
	{
		/// <summary>
		/// Chooses the Save path: true inserts, false updates the row whose RecordID and
		/// ExecutionID both match.
		/// </summary>
		private bool f_bNewRecord;
		private int f_iExecutionID;
		private int f_iRecordID;
		private BatchRenamePro.ItemTypes f_eItemType;
		private string f_sOldPath;
		private string f_sNewPath;
		private SQLiteDataReader dr;

		public bool NewRecord
		{
			get
			{
				return f_bNewRecord;
			}
			set
			{
				f_bNewRecord = value;
			}
		}
		public int ExecutionID
		{
			get
			{
				return f_iExecutionID;
			}
			set
			{
				f_iExecutionID = value;
			}
		}
		public int RecordID
		{
			get
			{
				return f_iRecordID;
			}
			set
			{
				f_iRecordID = value;
			}
		}
		public BatchRenamePro.ItemTypes ItemType
		{
			get
			{
				return f_eItemType;
			}
			set
			{
				f_eItemType = value;
			}
		}
		/// <summary>
		/// Any value other than ItemTypes.File yields Folder, including a number outside the enum
		/// read back by GetNextRecord.
		/// </summary>
		public string ItemTypeString
		{
			get
			{
				if (ItemType == BatchRenamePro.ItemTypes.File)
					return "File";
				else
					return "Folder";
			}
		}
		public string OldPath
		{
			get
			{
				return f_sOldPath;
			}
			set
			{
				f_sOldPath = value;
			}
		}
		public string NewPath
		{
			get
			{
				return f_sNewPath;
			}
			set
			{
				f_sNewPath = value;
			}
		}

		/// <summary>
		/// Nulling dr makes repeated calls harmless, which LoadByExecution relies on when it clears
		/// the previous reader.
		/// </summary>
		public void DisposeReader()
		{
			if (dr != null)
			{
				dr.Dispose();
				dr = null;
			}
		}

		public void LoadByExecution(int iExecID)
		{
			// The id is an int, so its text is digits only; for 7 the filter compares the
			// execution column with 7, and rows come back in ascending RecordID order, which is
			// the order GetNextRecord hands them out.
			String strQry = "SELECT * FROM " + ProjectSchema.tnMatch
							+ " WHERE " + ProjectSchema.fnExecutionID + "=" + iExecID.ToString()
							+ " ORDER BY " + ProjectSchema.fnRecordID;

			using SQLiteCommand dcmd = new SQLiteCommand(Globals.LicenseState.SqliteConnection);
			dcmd.CommandText = strQry;

			DisposeReader();
			dr = dcmd.ExecuteReader();
		}

		/// <summary>
		/// Returns the number of rows removed, so 0 means the execution had no entries.
		/// </summary>
		public int DeleteByExecution(int iID)
		{
			String strQry;

			strQry = "DELETE FROM " + ProjectSchema.tnMatch + " WHERE " + ProjectSchema.fnExecutionID + "=" + iID.ToString();

			using DbCommand dcmd = new SQLiteCommand(Globals.LicenseState.SqliteConnection);
			dcmd.CommandText = strQry;
			return dcmd.ExecuteNonQuery();
		}

		/// <summary>
		/// Empties the whole table across every execution and returns how many rows went.
		/// </summary>
		public int DeleteAll()
		{
			String strQry;

			strQry = "DELETE FROM " + ProjectSchema.tnMatch;

			using DbCommand dcmd = new SQLiteCommand(Globals.LicenseState.SqliteConnection);
			dcmd.CommandText = strQry;
			return dcmd.ExecuteNonQuery();
		}

		/// <summary>
		/// Must follow LoadByExecution, since dr is null before it. Each call copies the next row
		/// into the properties and returns false when the rows run out.
		/// </summary>
		public bool GetNextRecord()
		{
			int iOrd;
			if (dr.Read())
			{
				iOrd = dr.GetOrdinal(ProjectSchema.fnRecordID);
				RecordID = dr.GetInt32(iOrd);

				iOrd = dr.GetOrdinal(ProjectSchema.fnExecutionID);
				ExecutionID = dr.GetInt32(iOrd);

				iOrd = dr.GetOrdinal(ProjectSchema.fnItemType);
				// The cast does no range check, so a stored value not in ItemTypes is kept as is.
				ItemType = (BatchRenamePro.ItemTypes)dr.GetInt32(iOrd);

				iOrd = dr.GetOrdinal(ProjectSchema.fnOldPath);
				OldPath = dr.GetString(iOrd);

				iOrd = dr.GetOrdinal(ProjectSchema.fnNewPath);
				NewPath = dr.GetString(iOrd);

				return true;
			}
			else
			{
				return false;
			}
		}

		public bool Save()
		{
			String strQry = "SELECT * FROM " + ProjectSchema.tnMatch;

			using SQLiteDataAdapter ad = new SQLiteDataAdapter(strQry, Globals.LicenseState.SqliteConnection);

			// RecordID is inserted from the property rather than generated here, so the caller
			// assigns it; the update below finds rows by RecordID together with ExecutionID.
			ad.InsertCommand = new SQLiteCommand("INSERT INTO " + ProjectSchema.tnMatch + " ("
				+ ProjectSchema.fnRecordID + ","
				+ ProjectSchema.fnExecutionID + ","
				+ ProjectSchema.fnItemType + ","
				+ ProjectSchema.fnOldPath + ","
				+ ProjectSchema.fnNewPath
				+ ") VALUES (@RecordID,@ExecutionID,@ItemType,@OldPath,@NewPath);", Globals.LicenseState.SqliteConnection);

			ad.InsertCommand.Parameters.Add("@RecordID", DbType.Int32, 4, ProjectSchema.fnRecordID);
			ad.InsertCommand.Parameters.Add("@ExecutionID", DbType.Int32, 4, ProjectSchema.fnExecutionID);
			ad.InsertCommand.Parameters.Add("@ItemType", DbType.Int32, 4, ProjectSchema.fnItemType);
			ad.InsertCommand.Parameters.Add("@OldPath", DbType.String, 255, ProjectSchema.fnOldPath);
			ad.InsertCommand.Parameters.Add("@NewPath", DbType.String, 255, ProjectSchema.fnNewPath);

			ad.UpdateCommand = new SQLiteCommand("UPDATE " + ProjectSchema.tnMatch + " SET "
				+ ProjectSchema.fnItemType + "=@ItemType,"
				+ ProjectSchema.fnOldPath + "=@OldPath,"
				+ ProjectSchema.fnNewPath + "=@NewPath WHERE "
				+ ProjectSchema.fnRecordID + "=@RecordID AND "
				+ ProjectSchema.fnExecutionID + "=@ExecutionID;", Globals.LicenseState.SqliteConnection);

			ad.UpdateCommand.Parameters.Add("@RecordID", DbType.Int32, 4, ProjectSchema.fnRecordID);
			ad.UpdateCommand.Parameters.Add("@ExecutionID", DbType.Int32, 4, ProjectSchema.fnExecutionID);
			ad.UpdateCommand.Parameters.Add("@ItemType", DbType.Int32, 4, ProjectSchema.fnItemType);
			ad.UpdateCommand.Parameters.Add("@OldPath", DbType.String, 255, ProjectSchema.fnOldPath);
			ad.UpdateCommand.Parameters.Add("@NewPath", DbType.String, 255, ProjectSchema.fnNewPath);

			DataSet ds = new DataSet(ProjectSchema.tnMatch);

			// Fill pulls every row of the table, across all executions, so the Select below can
			// search it in memory.
			ad.Fill(ds);

			DataTable tb = ds.Tables[0];

			DataRow row;

			// With NewRecord false and no row matching the pair, indexing the empty Select result
			// throws before anything is written.
			if (NewRecord)
			{
				row = tb.NewRow();
				tb.Rows.Add(row);
			}
			else
			{
				// With NewRecord false this takes the row matching RecordID in this run.
				row = tb.Select(ProjectSchema.fnRecordID + "=" + RecordID + " AND " + ProjectSchema.fnExecutionID + "=" + ExecutionID)[0];
			}

			row[ProjectSchema.fnRecordID] = RecordID;
			row[ProjectSchema.fnExecutionID] = ExecutionID;
			// The enum goes into the row as is; the adapter's @ItemType parameter is typed Int32
			// for the database.
			row[ProjectSchema.fnItemType] = ItemType;
			row[ProjectSchema.fnOldPath] = OldPath;
			row[ProjectSchema.fnNewPath] = NewPath;

			// Only the added or changed row is sent, through InsertCommand or UpdateCommand
			// according to its row state.
			ad.Update(ds);

			return true;
		}

		/// <summary>
		/// Closes but keeps dr, unlike DisposeReader; calling it before LoadByExecution fails on
		/// the null field.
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
