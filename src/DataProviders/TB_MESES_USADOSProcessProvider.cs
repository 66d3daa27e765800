/*
 * Records the current month and year as used by inserting one row into the configured table. The
 * insert goes through the DAO the caller supplies under DatabaseName, so it runs inside whatever
 * transaction that DAO holds. If that name is missing from AllDaos, the call throws.
 */
using System.Collections.Generic;
using COMPONENTS.Data;
using COMPONENTS.Util;

namespace PROJETO.DataProviders
{
	public class TB_MESES_USADOSProcessProvider
	{
		public string TableName, DatabaseName;

		public TB_MESES_USADOSProcessProvider(IGeneralDataProvider Provider, string TableName, string DatabaseName)
		{
			this.TableName = TableName;
			this.DatabaseName = DatabaseName;
		}

		public void ExecutePreDefinedProcess(GeneralDataProviderItem Item, Dictionary<string, object> AliasVariables, Dictionary<string, DataAccessObject> AllDaos)
		{
			var Parameters = new Dictionary<string, object> { { "mesReferencia", EnvironmentVariable.ActualDate.Month }, { "anoReferencia", EnvironmentVariable.ActualDate.Year } };
			AllDaos[DatabaseName].ExecuteNonQuery("INSERT INTO " + TableName + " (mesReferencia, anoReferencia) VALUES (@mesReferencia, @anoReferencia)", Parameters);
		}
	}

	/// <summary>
	/// Behaves the same as its base class under another name.
	/// </summary>
	public class PrvCadastrarMesAtualProcessProvider : TB_MESES_USADOSProcessProvider
	{
		public PrvCadastrarMesAtualProcessProvider(IGeneralDataProvider Provider, string TableName, string DatabaseName) : base(Provider, TableName, DatabaseName)
		{
		}
	}
}
