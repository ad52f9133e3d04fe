using System;
using System.Data;
using System.Data.Common;
using Mono.Data.Sqlite;

namespace TaltaDex
{
	/// <summary>
	/// One SQLite database file (Mono.Data.Sqlite). A single connection, opened when first needed and used under a lock,
	/// so the UI thread and worker threads can share the manager.
	/// </summary>
	public class SKDBManagerBase : SKDBManagerInterface
	{
		readonly SqliteConnection conn;

		public SKDBManagerBase(String dbFilePath, Boolean readOnly)
		{
			conn = new SqliteConnection("Data Source=" + dbFilePath + (readOnly ? ";Read Only=True" : ""));
		}

		public DbConnection getSysConn()
		{
			lock (conn)
			{
				if (conn.State != ConnectionState.Open)
					conn.Open();
				return conn;
			}
		}

		public int executeUpdate(String sql_str)
		{
			lock (conn)
				using (DbCommand cmd = command(sql_str, null))
					return cmd.ExecuteNonQuery();
		}

		public void executeQuery(String sql_str, Action<DbDataReader> DelegateAction)
		{
			executeQuery(sql_str, DelegateAction, null);
		}

		// As executeQuery, with the ? placeholders of sql_str bound to args in order.
		public void executeQuery(String sql_str, Action<DbDataReader> DelegateAction, params object[] args)
		{
			lock (conn)
				using (DbCommand cmd = command(sql_str, args))
				using (DbDataReader rs = cmd.ExecuteReader())
					DelegateAction(rs);
		}

		public void close()
		{
			lock (conn)
				conn.Close();
		}

		DbCommand command(String sql, object[] args)
		{
			DbCommand cmd = getSysConn().CreateCommand();
			cmd.CommandText = sql;
			foreach (object a in args ?? new object[0])
			{
				DbParameter p = cmd.CreateParameter();
				p.Value = a;
				cmd.Parameters.Add(p);
			}
			return cmd;
		}
	}
}
