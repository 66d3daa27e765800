/*
 * Loads and inserts single rows of one table. The item holding the row's fields is built lazily by
 * the page provider, and the DAO lazily from configuration. Load fills the item from a
 * parameterized SELECT, and InsertItem writes it back, letting the page provider validate it and
 * substitute SQL per field.
 */
using System.Collections.Generic;
using System.Linq;
using COMPONENTS.Util;

namespace COMPONENTS.Data
{
	public class SelectCommand
	{
		public string DateFormat = "yyyy-MM-dd";
		public string BoolFormat = "";
		/// <summary>
		/// Named values that become equality filters in Load; the names are column names without
		/// the "@".
		/// </summary>
		public Dictionary<string, object> Parameters = new Dictionary<string, object>();
	}

	public class GeneralDataProvider
	{
		public IGeneralDataProvider MainProvider;
		public string TableName, DatabaseName, Name;
		public GeneralProvider PageProvider;
		public SelectCommand SelectCommand = new SelectCommand();
		private GeneralDataProviderItem _Item;
		private DataAccessObject _Dao;

		public GeneralDataProvider(IGeneralDataProvider Provider, string TableName, string DatabaseName, string IndexName, string Name)
		{
			MainProvider = Provider;
			this.TableName = TableName;
			this.DatabaseName = DatabaseName;
			this.Name = Name;
		}

		public GeneralDataProviderItem Item
		{
			get
			{
				if (_Item == null) _Item = (PageProvider ?? MainProvider.DataProvider.PageProvider).GetDataProviderItem(this);
				return _Item;
			}
		}

		public DataAccessObject Dao
		{
			get
			{
				if (_Dao == null) _Dao = Utility.GetDAO(DatabaseName);
				return _Dao;
			}
			set
			{
				_Dao = value;
			}
		}

		public void SelectItem(int Position, FormPositioningEnum Positioning, bool Refresh)
		{
			// Position is one-based: position 1 becomes LIMIT 0, 1, the first matching row.
			Load(SelectCommand.Parameters, Position - 1);
		}

		public void FindRecord(string IndexName, bool Refresh, params string[] Values)
		{
			var Parameters = new Dictionary<string, object>();
			// Values match key fields by position, so they must follow Item.Key's order; more
			// values than key fields throws.
			for (int Index = 0; Index < Values.Length; Index++) Parameters[Item.Key[Index]] = Values[Index];
			Load(Parameters, 0);
		}

		private void Load(Dictionary<string, object> Parameters, int Offset)
		{
			// Each parameter adds one filter, so {codigoIgreja, mesReferencia} gives " AND
			// codigoIgreja = @codigoIgreja AND mesReferencia = @mesReferencia". With no
			// parameters, every row matches.
			string Where = string.Concat(Parameters.Keys.Select(FieldName => " AND " + FieldName + " = @" + FieldName));
			using (var Reader = Dao.ExecuteReader("SELECT * FROM " + TableName + " WHERE 1 = 1" + Where + " LIMIT " + Offset + ", 1", Parameters))
			{
				// When no row matches, the item keeps its previous values; DBNull becomes null.
				if (Reader.Read())
					foreach (string FieldName in Item.Fields.Keys)
						Item[FieldName].Value = Reader[FieldName] is System.DBNull ? null : Reader[FieldName];
			}
		}

		public bool InsertItem()
		{
			if (!PageProvider.Validate(Item)) return false;
			var Values = new List<string>();
			var Parameters = new Dictionary<string, object>();
			foreach (string FieldName in Item.Fields.Keys)
			{
				string Sql = PageProvider.CreateProcessBeforeInsert(FieldName);
				// An empty string means there is no SQL expression for this field, so its value is
				// bound as a parameter; otherwise the expression goes into VALUES as it is.
				if (Sql == "")
				{
					Sql = "@" + FieldName;
					Parameters[FieldName] = Item[FieldName].Value;
				}
				Values.Add(Sql);
			}
			Dao.ExecuteNonQuery("INSERT INTO " + TableName + " (" + string.Join(", ", Item.Fields.Keys) + ") VALUES (" + string.Join(", ", Values) + ")", Parameters);
			PageProvider.GetTableIdentity();
			return true;
		}
	}
}
