namespace PROJETO.DataProviders {
    using System;
    using System.Data;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.UI.HtmlControls;
    using System.Net.Mail;
    using System.Net.Sockets;
    using System.Net.Security;
    using System.IO;
    using System.Collections.Generic;
    using System.Security.Cryptography;
    using Newtonsoft.Json;
    using COMPONENTS.Data;
    using COMPONENTS.Util;
    
    
    /// <summary>
    /// This is the DataProvider class of PrvAnexarFechamento page 
    ///</summary>
    public class PrvAnexarFechamentoPageProvider : GeneralProvider {
        public bririvik_cafinpi_igrejaDataProvider AUX_igrejaProvider;
        
        public bririvik_AM_TB_MES_EXTENSODataProvider AUX_TB_MES_EXTENSOProvider;
        
        public bririvik_cafinpi_TB_MESES_FECHAMENTO_IGREJADataProvider AUX_TB_MESES_FECHAMENTO_IGREJA1Provider;
        
        public PrvAnexarFechamentoPageProvider(IGeneralDataProvider Provider) {
            MainProvider = Provider;
            // The page provider is attached to the data provider right after creation so it can
            // call back into this class.
            MainProvider.DataProvider = new bririvik_AM_TB_MESES_FECHAMENTO_IGREJADataProvider(MainProvider, MainProvider.TableName, MainProvider.DatabaseName, "PK_TB_MESES_FECHAMENTO_IGREJA", "PrvAnexarFechamento");
			MainProvider.DataProvider.PageProvider = this;
            this.AUX_igrejaProvider = new bririvik_cafinpi_igrejaDataProvider(MainProvider, "igreja", "bririvik_cafinpi", "", "AUX_igreja");
            this.AUX_TB_MES_EXTENSOProvider = new bririvik_AM_TB_MES_EXTENSODataProvider(MainProvider, "TB_MES_EXTENSO", "bririvik_AM", "PK_TB_MES_EXTENSO", "AUX_TB_MES_EXTENSO");
            this.AUX_TB_MESES_FECHAMENTO_IGREJA1Provider = new bririvik_cafinpi_TB_MESES_FECHAMENTO_IGREJADataProvider(MainProvider, "TB_MESES_FECHAMENTO_IGREJA", "bririvik_cafinpi", "PK_TB_MESES_FECHAMENTO_IGREJA", "AUX_TB_MESES_FECHAMENTO_IGREJA1");
        }

        public override GeneralDataProviderItem GetDataProviderItem(GeneralDataProvider Provider) {
            // The main provider is matched by reference; the auxiliary providers are matched by
            // the names given in the constructor, so those names must stay in step.
            if (Provider == MainProvider.DataProvider) {
                return new bririvik_AM_TB_MESES_FECHAMENTO_IGREJAItem(MainProvider.DatabaseName);
            }
            else if (Provider.Name == "AUX_igreja") {
                return new bririvik_cafinpi_igrejaItem("bririvik_cafinpi");
            }
            else if (Provider.Name == "AUX_TB_MES_EXTENSO") {
                return new bririvik_AM_TB_MES_EXTENSOItem("bririvik_AM");
            }
            else if (Provider.Name == "AUX_TB_MESES_FECHAMENTO_IGREJA1") {
                return new bririvik_cafinpi_TB_MESES_FECHAMENTO_IGREJAItem("bririvik_cafinpi");
            }
            else {
                return Provider.Item;
            }
        }

        public override string GetItemText(GeneralDataProvider Provider, GeneralDataProviderItem Item) {
            return "";
        }

        public override object GetItemValue(GeneralDataProvider Provider, GeneralDataProviderItem Item) {
            return null;
        }
        
        /// <summary>
        /// Fill Auxiliar tables and defines the link between tables
        ///</summary>
        public override void FillAuxiliarTables() {
            MainProvider.SetParametersValues(this.AUX_igrejaProvider);
            this.AUX_igrejaProvider.SelectItem(1, FormPositioningEnum.First, false);
            MainProvider.SetParametersValues(this.AUX_TB_MES_EXTENSOProvider);
            // This provider shares the main provider's Dao, unlike the other two auxiliary
            // providers.
            this.AUX_TB_MES_EXTENSOProvider.Dao = this.MainProvider.DataProvider.Dao;
            this.AUX_TB_MES_EXTENSOProvider.SelectItem(1, FormPositioningEnum.First, true);
            MainProvider.SetParametersValues(this.AUX_TB_MESES_FECHAMENTO_IGREJA1Provider);
            this.AUX_TB_MESES_FECHAMENTO_IGREJA1Provider.SelectItem(1, FormPositioningEnum.First, true);
		}
        
        /// <summary>
        /// Get the max process table from the Process and Entry procedures
        ///</summary>
        /// <returns>
        /// Return the max process table number, if 4, ex.: Process1, Process2, Process3, Process4
        ///</returns>
        public override int GetMaxProcessLanc() {
            return 4;
        }
        
        /// <summary>
        /// Get the current record Id
        ///</summary>
        public override void GetTableIdentity() {
            // The record is located by the composite key church code, reference month and
            // reference year, passed in that order.
            this.MainProvider.DataProvider.FindRecord("PK_TB_MESES_FECHAMENTO_IGREJA", false, this.MainProvider.DataProvider.Item["codigoIgreja"].GetFormattedValue(), this.MainProvider.DataProvider.Item["mesReferencia"].GetFormattedValue(), this.MainProvider.DataProvider.Item["anoReferencia"].GetFormattedValue());
        }
        
        /// <summary>
        /// Complete fields on table not informed on a form (insert command) or from sql_before_insert procedures
        /// </summary>
        /// <param name="FieldName">parameter to be save on a insert</param>
        /// <returns>
        /// Attribute value
        ///</returns>
        public override string CreateProcessBeforeInsert(string FieldName) {
		    /*UserCode-SQLBeforeInsert_Start*/
            if (FieldName == "dataEntregue") {
                // The delivery date is always set to the current date at insert time, whatever the
                // form holds.
                return this.MainProvider.DataProvider.Dao.ToSql(new DateField(this.MainProvider.DataProvider.SelectCommand.DateFormat, EnvironmentVariable.ActualDate).GetFormattedValue(this.MainProvider.DataProvider.SelectCommand.DateFormat), FieldType.Date);
            }
            else if (FieldName == "EntregueIgreja") {
                // The delivered flag is always stored as true on insert.
                return this.MainProvider.DataProvider.Dao.ToSql(new BooleanField(this.MainProvider.DataProvider.SelectCommand.BoolFormat, "1").GetFormattedValue(this.MainProvider.DataProvider.SelectCommand.BoolFormat), FieldType.Bool);
            }
            else if (FieldName == "anexoRelatorio") {
                // Only a path starting with "~/" is uploaded; any other value falls through to the
                // empty-string return, and the cast assumes the field value is a string.
                if (((string)(this.MainProvider.DataProvider.Item["anexoRelatorio"].GetValue())).StartsWith("~/")){
                    return this.MainProvider.DataProvider.Dao.ToSql(new TextField("", this.UploadAnexoRelatorio()).GetFormattedValue(""), FieldType.Char);
                }
            }
            else if (FieldName == "anexoOfx") {
                if (((string)(this.MainProvider.DataProvider.Item["anexoOfx"].GetValue())).StartsWith("~/")){
                    return this.MainProvider.DataProvider.Dao.ToSql(new TextField("", this.UploadAnexoOfx()).GetFormattedValue(""), FieldType.Char);
                }
            }
            else if (FieldName == "VALORARECEBER") {
                // The amount comes from the auxiliary TB_MESES_FECHAMENTO_IGREJA record selected
                // in FillAuxiliarTables, not from the form, so that selection must run before the
                // insert.
                return this.MainProvider.DataProvider.Dao.ToSql(new DecimalField("", Utility.FixValue<double>(AUX_TB_MESES_FECHAMENTO_IGREJA1Provider.Item["VALORARECEBER"].GetValue())).GetFormattedValue(""), FieldType.Decimal);
            }
            // An empty string is returned for every field not handled above and for attachments
            // whose value does not start with "~/".
            return "";
            /*UserCode-SQLBeforeInsert_End*/
        }
        
        /// <summary>
        /// Create all process from Process & Entries table
        /// </summary>
        /// <param name="Pos">Action of current operation 1=Insert 2=Update 3=Delete</param>
        public override void CreateProcess(int Pos) {
            this.CreateProcess("", true, Pos);
        }
        
        /// <summary>
        /// Create Single Process from Process & Entries table
        /// </summary>
        /// <param name="ProcessName">The name of the process in the Process table (ex: AD continously)</param>
        public void ExecuteSingleProcess(string ProcessName) {
            CreateProcess(ProcessName, false);
            // The process is executed only when at least one process was collected.
            List<Process> LProcess = new List <Process>(Process.Values);
            if (LProcess.Count > 0)
            	DataProcessEntry.ExecuteProcess(LProcess, this.MainProvider.DataProvider.Dao);
        }
        /// <summary>
        /// Create all process from Process & Entries table
        /// </summary>
        /// <param name="ProcessName">The name of the process in the Process table (ex: AD continously). When not informed is processed 'ALL' process</param>
        /// <param name="AllProcess">Execute all process from process table with same Name={ProcessName}</param>
        public void CreateProcess(string ProcessName, bool AllProcess) {
            CreateProcess(ProcessName, AllProcess, -1);
        }
        
        /// <summary>
        /// Create all process from Process & Entries table
        /// </summary>
        /// <param name="ProcessName">The name of the process in the Process table (ex: AD continously). When not informed is processed 'ALL' process</param>
        /// <param name="AllProcess">Execute all process from process table with same Name={ProcessName}</param>
        public void CreateProcess(string ProcessName, bool AllProcess, int Pos) {
            // Each call starts from a new, empty process dictionary, so ExecuteSingleProcess finds
            // no processes unless this method adds them.
            Process = new Dictionary<string, Process>();
        }
        
        /// <summary>
        /// Create all reverse process from ReverseProcess, Process and Entries table
        /// </summary>
        /// <param name="Pos">Action of current operation 1=Insert 2=Update 3=Delete</param>
        /// <param name="SituationProcess">Situation of the Process process => E=Entry O=Old P=Process</param>
        public override void CreateReverseProcess(int Pos, string SituationProcess) {
            // The reverse process dictionary is replaced on every call, discarding earlier
            // contents.
            ReverseProcess = new Dictionary<string, Process>();
        }
        
        public override void CreateEntries(EntryCommand EntryCommand) {
            // Entries are rebuilt from empty each time, whatever the command.
            Entries = new Dictionary<string, Entry>();
            if ((EntryCommand == EntryCommand.Insert) || (EntryCommand == EntryCommand.Update)) {
            }
            else if (EntryCommand == EntryCommand.Delete) {
            }
        }
 
        public override void CreateEntriesItems(Entry Entry, int vgNparc) {
            Entry.EntryItems.Clear();
        }
        
        /// <summary>
        /// An item is valid only when it has no errors recorded.
        /// </summary>
        public override bool Validate(GeneralDataProviderItem ProviderItem) {
            return (ProviderItem.Errors.Count == 0);
        }
        private String UploadAnexoRelatorio() {
            String fileName = this.MainProvider.DataProvider.Item["anexoRelatorio"].GetFormattedValue();
            // The stored name is year, month and a fixed suffix plus the original extension, e.g.
            // anoReferencia 2024, mesReferencia 3 and "rel.pdf" give "20243Financeiro.pdf" if the
            // month is not zero-padded, kept in the church's own folder. A later upload by the same
            // church for the same month and suffix yields the same name.
            String newFileName = this.MainProvider.DataProvider.Item["anoReferencia"].GetFormattedValue() + this.MainProvider.DataProvider.Item["mesReferencia"].GetFormattedValue() + "Financeiro" +  new FileInfo(System.Web.HttpContext.Current.Server.MapPath(fileName)).Extension;
            return S3Helper.UploadFile("anexoRelatorio36461", fileName, newFileName, "financeiro/" + this.MainProvider.DataProvider.Item["codigoIgreja"].GetFormattedValue());
        }

        private String UploadAnexoOfx() {
            String fileName = this.MainProvider.DataProvider.Item["anexoOfx"].GetFormattedValue();
            // Built like the report name but with the "Contabil" suffix, so the two attachments of
            // one month get distinct names even when their extensions match.
            String newFileName = this.MainProvider.DataProvider.Item["anoReferencia"].GetFormattedValue() + this.MainProvider.DataProvider.Item["mesReferencia"].GetFormattedValue() + "Contabil" +  new FileInfo(System.Web.HttpContext.Current.Server.MapPath(fileName)).Extension;
            return S3Helper.UploadFile("anexoOfx36461", fileName, newFileName, "financeiro/" + this.MainProvider.DataProvider.Item["codigoIgreja"].GetFormattedValue());
        }
    }
}
