/*
 * Wraps one MySQL connection and an optional transaction. Callers open the connection, may start a
 * transaction, and run commands through ExecuteReader. They then commit or roll back, and both of
 * those end the transaction and close the connection.
 */
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using MySqlConnector;

namespace COMPONENTS.Data
{
	public class DataAccessObject
	{
		private MySqlConnection Connection;
		private MySqlTransaction Transaction;

		public DataAccessObject(string ConnectionString)
		{
			Connection = new MySqlConnection(ConnectionString);
		}

		public void OpenConnection()
		{
			if (Connection.State != ConnectionState.Open) Connection.Open();
		}

		/// <summary>
		/// The connection must already be open, so call OpenConnection first; later commands on
		/// this object join this transaction.
		/// </summary>
		public void BeginTrans()
		{
			Transaction = Connection.BeginTransaction();
		}

		public void CommitTrans()
		{
			Transaction.Commit();
			Transaction = null;
			Connection.Close();
		}

		public void RollBack()
		{
			Transaction.Rollback();
			Transaction = null;
			Connection.Close();
		}

		public MySqlDataReader ExecuteReader(string Sql, Dictionary<string, object> Parameters)
		{
			OpenConnection();
			MySqlCommand Command = new MySqlCommand(Sql, Connection, Transaction);
			foreach (KeyValuePair<string, object> Parameter in Parameters) Command.Parameters.AddWithValue("@" + Parameter.Key, Parameter.Value);
			// Outside a transaction, disposing the reader closes the connection; inside one, the
			// connection stays open so later commands keep using the transaction.
			return Command.ExecuteReader(Transaction == null ? CommandBehavior.CloseConnection : CommandBehavior.Default);
		}

		public void ExecuteNonQuery(string Sql, Dictionary<string, object> Parameters)
		{
			ExecuteReader(Sql, Parameters).Dispose();
		}

		public string ToSql(string Value, FieldType Type)
		{
			if (Type == FieldType.Bool) return bool.Parse(Value) ? "1" : "0";
			// Decimal text is reformatted invariantly, so "150.50" becomes "150.5"; any other type
			// is quoted after escaping.
			if (Type == FieldType.Decimal) return double.Parse(Value, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);
			return "'" + MySqlHelper.EscapeString(Value) + "'";
		}
	}
}
