/*
 * Opens the current month by running two sub-processes inside one database transaction on the
 * "idpb_cafinpi" connection. The first sub-provider writes to TB_MESES_USADOS and the second to
 * TB_MES_REFERENCIA. Both get the same DAO dictionary, which is also placed in the session under
 * "AllDaos" while they run. After both finish, the transaction is committed. On any exception the
 * session entry is removed, the transaction is rolled back if it had begun, and the exception is
 * rethrown.
 */
using System;
using System.Collections.Generic;
using System.Web;
using COMPONENTS.Data;
using COMPONENTS.Util;

namespace PROJETO.DataProviders
{
	public class Processo_Abrir_Mes_VigenteProcessProvider : GeneralProvider
	{
		public TB_MESES_USADOSProcessProvider TB_MESES_USADOSPreDefProvider;
		public PrvCadastrarMesAtualProcessProvider PrvCadastrarMesAtualPreDefProvider;

		private COMPONENTS.Data.DataAccessObject _Daoidpb_cafinpi;

		public Processo_Abrir_Mes_VigenteProcessProvider(IGeneralDataProvider Provider)
		{
			MainProvider = Provider;
			TB_MESES_USADOSPreDefProvider = new TB_MESES_USADOSProcessProvider(MainProvider, "TB_MESES_USADOS", "idpb_cafinpi");
			PrvCadastrarMesAtualPreDefProvider = new PrvCadastrarMesAtualProcessProvider(MainProvider, "TB_MES_REFERENCIA", "idpb_cafinpi");
		}

		public override GeneralDataProviderItem GetDataProviderItem(GeneralDataProvider Provider)
		{
			return null;
		}

		public COMPONENTS.Data.DataAccessObject Daoidpb_cafinpi 
		{
			get 
			{
				// The DAO is created on first use and then reused; the setter can replace it.
				if (_Daoidpb_cafinpi == null) _Daoidpb_cafinpi = Utility.GetDAO("idpb_cafinpi");
				return _Daoidpb_cafinpi;
			}
			set 
			{
				_Daoidpb_cafinpi = value;
			}
		}

		public void ExecutePreDefinedProcess()  //*abrir mês
		{
			bool AtivouTransacao = false;
			try  // --> Em caso de erro a transacao sera cancelada
			{
				Dictionary<string, COMPONENTS.Data.DataAccessObject> AllDaos = new Dictionary<string, COMPONENTS.Data.DataAccessObject>();
				Daoidpb_cafinpi.OpenConnection();
				Daoidpb_cafinpi.BeginTrans();
				// This is set only after BeginTrans succeeds, so a failure while opening the
				// connection skips the rollback.
				AtivouTransacao = true;
				AllDaos.Add("idpb_cafinpi", Daoidpb_cafinpi);
				HttpContext.Current.Session["AllDaos"] = AllDaos;
				TB_MESES_USADOSPreDefProvider.ExecutePreDefinedProcess(null, AliasVariables, AllDaos);
				PrvCadastrarMesAtualPreDefProvider.ExecutePreDefinedProcess(null, AliasVariables, AllDaos);
				Daoidpb_cafinpi.CommitTrans();
				// The session entry is cleared after a commit and in the catch block after a
				// failure.
				HttpContext.Current.Session.Remove("AllDaos");
			}
				// <-- Finaliza transacao
			catch (Exception Ex)
			{
				HttpContext.Current.Session.Remove("AllDaos");
				if (AtivouTransacao)
				{
					Daoidpb_cafinpi.RollBack();
				}
				throw Ex;
			}
		}

		public override void FillAuxiliarTables()
		{
		}
	}
}
