/*
 * Describes the row shapes of four tables. Each table has a data provider class that adds nothing
 * to GeneralDataProvider, and an item class that lists its fields. Fields flagged true form the
 * key, in declaration order, and FindRecord values and the page's key parameters follow that
 * order.
 */
using COMPONENTS.Data;

namespace PROJETO.DataProviders
{
	public class bririvik_AM_TB_MESES_FECHAMENTO_IGREJADataProvider : GeneralDataProvider
	{
		public bririvik_AM_TB_MESES_FECHAMENTO_IGREJADataProvider(IGeneralDataProvider Provider, string TableName, string DatabaseName, string IndexName, string Name) : base(Provider, TableName, DatabaseName, IndexName, Name)
		{
		}
	}

	public class bririvik_AM_TB_MESES_FECHAMENTO_IGREJAItem : GeneralDataProviderItem
	{
		public bririvik_AM_TB_MESES_FECHAMENTO_IGREJAItem(string DatabaseName)
		{
			// The key order is codigoIgreja, mesReferencia, anoReferencia, so FindRecord values
			// must come in that order.
			Add(new DecimalField("codigoIgreja", 0), true);
			Add(new DecimalField("mesReferencia", 0), true);
			Add(new DecimalField("anoReferencia", 0), true);
			// Starts at DateTime.MinValue until it is loaded or set.
			Add(new DateField("dataEntregue", System.DateTime.MinValue), false);
			// BooleanField parses the text "False", so the field starts as false.
			Add(new BooleanField("EntregueIgreja", "False"), false);
			// These text fields start empty; SaveFile in PrvAnexarFechamento sets them to a stored
			// file's path.
			Add(new TextField("anexoRelatorio", ""), false);
			Add(new TextField("anexoOfx", ""), false);
			Add(new DecimalField("VALORARECEBER", 0), false);
		}
	}

	public class bririvik_cafinpi_igrejaDataProvider : GeneralDataProvider
	{
		public bririvik_cafinpi_igrejaDataProvider(IGeneralDataProvider Provider, string TableName, string DatabaseName, string IndexName, string Name) : base(Provider, TableName, DatabaseName, IndexName, Name)
		{
		}
	}

	public class bririvik_cafinpi_igrejaItem : GeneralDataProviderItem
	{
		public bririvik_cafinpi_igrejaItem(string DatabaseName)
		{
			// The only field this item shares with the closing item's key is codigoIgreja, so
			// SetParametersValues filters this table by that one field.
			Add(new DecimalField("codigoIgreja", 0), true);
			Add(new TextField("nomeIgreja", ""), false);
		}
	}

	public class bririvik_AM_TB_MES_EXTENSODataProvider : GeneralDataProvider
	{
		public bririvik_AM_TB_MES_EXTENSODataProvider(IGeneralDataProvider Provider, string TableName, string DatabaseName, string IndexName, string Name) : base(Provider, TableName, DatabaseName, IndexName, Name)
		{
		}
	}

	public class bririvik_AM_TB_MES_EXTENSOItem : GeneralDataProviderItem
	{
		public bririvik_AM_TB_MES_EXTENSOItem(string DatabaseName)
		{
			// Keyed by month number alone, so the page's mesReferencia selects one row.
			Add(new DecimalField("mesReferencia", 0), true);
			Add(new TextField("mesExtenso", ""), false);
		}
	}

	public class bririvik_cafinpi_TB_MESES_FECHAMENTO_IGREJADataProvider : GeneralDataProvider
	{
		public bririvik_cafinpi_TB_MESES_FECHAMENTO_IGREJADataProvider(IGeneralDataProvider Provider, string TableName, string DatabaseName, string IndexName, string Name) : base(Provider, TableName, DatabaseName, IndexName, Name)
		{
		}
	}

	public class bririvik_cafinpi_TB_MESES_FECHAMENTO_IGREJAItem : GeneralDataProviderItem
	{
		public bririvik_cafinpi_TB_MESES_FECHAMENTO_IGREJAItem(string DatabaseName)
		{
			Add(new DecimalField("codigoIgreja", 0), true);
			Add(new DecimalField("mesReferencia", 0), true);
			Add(new DecimalField("anoReferencia", 0), true);
			Add(new DecimalField("VALORARECEBER", 0), false);
		}
	}
}
