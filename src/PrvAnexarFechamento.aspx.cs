/*
 * Form page for one closing row. It reads the row's key from the posted form or the query string
 * and lets the page provider load the related tables. On Save, it stores any uploaded files and
 * inserts the row.
 */
using System;
using System.Collections.Specialized;
using System.IO;
using System.Web;
using System.Web.UI;
using COMPONENTS.Data;
using PROJETO.DataProviders;

namespace PROJETO
{
	public class PrvAnexarFechamento : Page, IGeneralDataProvider
	{
		public GeneralDataProvider DataProvider { get; set; }
		public string TableName { get { return "TB_MESES_FECHAMENTO_IGREJA"; } }
		public string DatabaseName { get { return "bririvik_AM"; } }
		protected PrvAnexarFechamentoPageProvider PageProvider;
		protected bool Saved;

		protected void Page_Load(object sender, EventArgs e)
		{
			PageProvider = new PrvAnexarFechamentoPageProvider(this);
			NameValueCollection Values = Request.HttpMethod == "POST" ? Request.Form : Request.QueryString;
			// Bad key text does not throw here; the error is kept in Item.Errors.
			foreach (string FieldName in DataProvider.Item.Key) DataProvider.Item.SetValue(FieldName, Values[FieldName]);
			PageProvider.FillAuxiliarTables();
			if (Values["Save"] == null) return;
			SaveFile("anexoRelatorio");
			SaveFile("anexoOfx");
			Saved = DataProvider.InsertItem();
		}

		private void SaveFile(string FieldName)
		{
			HttpPostedFile File = Request.Files[FieldName];
			// With no file, the field keeps its earlier value, which is empty by default.
			if (File == null || File.ContentLength == 0) return;
			// A fresh GUID keeps uploads from colliding; only the original extension is kept.
			string FileName = "~/App_Data/" + Guid.NewGuid() + Path.GetExtension(File.FileName);
			Directory.CreateDirectory(Server.MapPath("~/App_Data"));
			File.SaveAs(Server.MapPath(FileName));
			DataProvider.Item.SetValue(FieldName, FileName);
		}

		public void SetParametersValues(GeneralDataProvider Provider)
		{
			foreach (string FieldName in DataProvider.Item.Key)
				if (Provider.Item.Fields.ContainsKey(FieldName)) Provider.SelectCommand.Parameters[FieldName] = DataProvider.Item[FieldName].GetValue();
		}

		protected string Show(GeneralDataProvider Provider, string FieldName)
		{
			return HttpUtility.HtmlEncode(Provider.Item[FieldName].GetFormattedValue());
		}
	}
}
