/*
 * Opens the current month when the page receives a posted "Abrir" field. It runs the open-month
 * process with the page itself as provider, then shows either a confirmation or the exception's
 * message.
 */
using System;
using System.Web.UI;
using COMPONENTS.Data;
using PROJETO.DataProviders;

namespace PROJETO
{
	public class AbrirMesVigente : Page, IGeneralDataProvider
	{
		public GeneralDataProvider DataProvider { get; set; }
		public string TableName { get { return "TB_MES_REFERENCIA"; } }
		public string DatabaseName { get { return "idpb_cafinpi"; } }
		protected string Message = "";

		protected void Page_Load(object sender, EventArgs e)
		{
			// Plain GETs, and posts without "Abrir", just render the page.
			if (Request.Form["Abrir"] == null) return;
			try
			{
				new Processo_Abrir_Mes_VigenteProcessProvider(this).ExecutePreDefinedProcess();
				Message = "Mês aberto.";
			}
			catch (Exception Ex)
			{
				Message = Ex.Message;
			}
		}

		public void SetParametersValues(GeneralDataProvider Provider)
		{
		}
	}
}
