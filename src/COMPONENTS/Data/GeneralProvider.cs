/*
 * Declares the contract a page implements, and the page-provider base class whose virtual hooks
 * the data layer calls. The defaults supply no item and no extra SQL before insert, and validation
 * always passes, so a page provider overrides the hooks it needs.
 */
using System.Collections.Generic;

namespace COMPONENTS.Data
{
	public interface IGeneralDataProvider
	{
		GeneralDataProvider DataProvider { get; set; }
		string TableName { get; }
		string DatabaseName { get; }
		void SetParametersValues(GeneralDataProvider Provider);
	}

	/// <summary>
	/// Used by DataAccessObject.ToSql: Bool and Decimal get unquoted literals, and the other types
	/// get quoted text.
	/// </summary>
	public enum FieldType { Char, Date, Bool, Decimal }

	public enum FormPositioningEnum { First }

	public enum EntryCommand { Insert, Update, Delete }

	public class Process
	{
	}

	public class Entry
	{
		public List<object> EntryItems = new List<object>();
	}

	public static class DataProcessEntry
	{
		public static void ExecuteProcess(List<Process> Processes, DataAccessObject Dao)
		{
		}
	}

	public class GeneralProvider
	{
		public IGeneralDataProvider MainProvider;
		public Dictionary<string, object> AliasVariables = new Dictionary<string, object>();
		public Dictionary<string, Process> Process, ReverseProcess;
		public Dictionary<string, Entry> Entries;

		public virtual GeneralDataProviderItem GetDataProviderItem(GeneralDataProvider Provider)
		{
			// With this default, GeneralDataProvider.Item stays null, so a page provider must
			// override it before any fields are used.
			return null;
		}

		public virtual string GetItemText(GeneralDataProvider Provider, GeneralDataProviderItem Item)
		{
			return "";
		}

		public virtual object GetItemValue(GeneralDataProvider Provider, GeneralDataProviderItem Item)
		{
			return null;
		}

		public virtual void FillAuxiliarTables()
		{
		}

		public virtual int GetMaxProcessLanc()
		{
			return 0;
		}

		public virtual void GetTableIdentity()
		{
		}

		public virtual string CreateProcessBeforeInsert(string FieldName)
		{
			// An empty result tells InsertItem to bind the field's value as a parameter.
			return "";
		}

		public virtual void CreateProcess(int Pos)
		{
		}

		public virtual void CreateReverseProcess(int Pos, string SituationProcess)
		{
		}

		public virtual void CreateEntries(EntryCommand EntryCommand)
		{
		}

		public virtual void CreateEntriesItems(Entry Entry, int vgNparc)
		{
		}

		public virtual bool Validate(GeneralDataProviderItem ProviderItem)
		{
			return true;
		}
	}
}
