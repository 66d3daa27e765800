/*
 * End-to-end tests that drive the running site over HTTP and check the results directly in the
 * database and in attachment storage. Helpers seed rows, build multipart posts and run single SQL
 * statements. Each closing test uses its own church code, so tests do not share rows.
 */
using System;
using System.Net.Http;
using System.Text;
using COMPONENTS.Data;
using MySqlConnector;
using Xunit;

namespace Tests
{
	public class JobTests
	{
		const string Site = "http://127.0.0.1:8080/";
		const string ConnectionString = "Server=127.0.0.1;User=site;Password=site;CharSet=utf8mb4";
		static readonly HttpClient Http = new HttpClient();
		static readonly DateTime Today = DateTime.Today;

		static object Sql(string Command)
		{
			using (var Connection = new MySqlConnection(ConnectionString))
			{
				Connection.Open();
				// Opens a new connection on each call and returns the first column of the first
				// row, or null when there is none.
				return new MySqlCommand(Command, Connection).ExecuteScalar();
			}
		}

		static string Post(string Page, MultipartFormDataContent Form)
		{
			return Http.PostAsync(Site + Page, Form).Result.Content.ReadAsStringAsync().Result;
		}

		static MultipartFormDataContent Closing(string Church, string Month, string Report, string Ofx)
		{
			// The year is fixed at 2024 to match the rows that Church seeds; the Save field makes
			// the page perform the insert.
			var Form = new MultipartFormDataContent { { new StringContent(Church), "codigoIgreja" }, { new StringContent(Month), "mesReferencia" }, { new StringContent("2024"), "anoReferencia" }, { new StringContent("Salvar"), "Save" } };
			// A null argument leaves the part out, as if no file were chosen.
			if (Report != null) Form.Add(new StringContent(Report), "anexoRelatorio", "relatorio.pdf");
			if (Ofx != null) Form.Add(new StringContent(Ofx), "anexoOfx", "extrato.ofx");
			return Form;
		}

		static void Church(int Code, string Name, int Month, string Amount)
		{
			// REPLACE makes reseeding repeatable, and the delete clears any earlier closing so
			// each run starts without one.
			Sql($"REPLACE INTO bririvik_cafinpi.igreja VALUES ({Code}, '{Name}'); REPLACE INTO bririvik_cafinpi.TB_MESES_FECHAMENTO_IGREJA VALUES ({Code}, {Month}, 2024, {Amount}); DELETE FROM bririvik_AM.TB_MESES_FECHAMENTO_IGREJA WHERE codigoIgreja = {Code}");
		}

		[Fact]
		public void ToSqlTextWithQuoteComesBackFromMariaDb()
		{
			// Covers a single quote, a backslash and double quotes, each of which must survive
			// escaping unchanged.
			string Text = "D'Ávila \\ \"x\"";
			Assert.Equal(Text, Sql("SELECT " + new DataAccessObject(ConnectionString).ToSql(Text, FieldType.Char)));
		}

		[Fact]
		public void FormShowsChurchMonthAndAmount()
		{
			Church(901, "Igreja Teste Norte", 5, "321.75");
			string Page = Http.GetStringAsync(Site + "PrvAnexarFechamento.aspx?codigoIgreja=901&mesReferencia=5&anoReferencia=2024").Result;
			Assert.Contains("Igreja Teste Norte", Page);
			// Month 5 must appear as its name, not as its number.
			Assert.Contains("Maio", Page);
			Assert.Contains("321.75", Page);
		}

		[Fact]
		public void SaveWritesClosingAndUploadsBothFiles()
		{
			Church(902, "Igreja Teste Sul", 3, "150.50");
			string Report = Guid.NewGuid().ToString(), Ofx = Guid.NewGuid().ToString();
			Post("PrvAnexarFechamento.aspx", Closing("902", "3", Report, Ofx));
			// Expects today's date, a true flag, the seeded amount, and attachment keys built from
			// the church, year and month.
			Assert.Equal($"{Today:yyyy-MM-dd} 1 150.50 financeiro/902/20243Financeiro.pdf financeiro/902/20243Contabil.ofx", Sql("SELECT CONCAT_WS(' ', dataEntregue, EntregueIgreja, VALORARECEBER, anexoRelatorio, anexoOfx) FROM bririvik_AM.TB_MESES_FECHAMENTO_IGREJA WHERE codigoIgreja = 902 AND mesReferencia = 3 AND anoReferencia = 2024"));
			Assert.Equal(Report, Http.GetStringAsync("http://127.0.0.1:4568/anexos/financeiro/902/20243Financeiro.pdf").Result);
			Assert.Equal(Ofx, Http.GetStringAsync("http://127.0.0.1:4568/anexos/financeiro/902/20243Contabil.ofx").Result);
		}

		[Fact]
		public void SaveRejectsEmptyMonthAndStoresMissingFilesEmpty()
		{
			Church(903, "Igreja Teste Leste", 7, "10");
			// An empty month is rejected, the field is named in the response, and no row is
			// written.
			Assert.Contains("mesReferencia", Post("PrvAnexarFechamento.aspx", Closing("903", "", "x", null)));
			Assert.Equal(0L, Sql("SELECT COUNT(*) FROM bririvik_AM.TB_MESES_FECHAMENTO_IGREJA WHERE codigoIgreja = 903"));
			Post("PrvAnexarFechamento.aspx", Closing("903", "7", null, null));
			// Both attachments are stored empty, so the result starts with two spaces before the
			// amount.
			Assert.Equal("  10.00", Sql("SELECT CONCAT(anexoRelatorio, ' ', anexoOfx, ' ', VALORARECEBER) FROM bririvik_AM.TB_MESES_FECHAMENTO_IGREJA WHERE codigoIgreja = 903"));
		}

		static string PressOpenMonth()
		{
			return Post("AbrirMesVigente.aspx", new MultipartFormDataContent { { new StringContent("Abrir"), "Abrir" } });
		}

		/// <summary>
		/// Built once from Today, so the month and year match what the page takes from the current
		/// date.
		/// </summary>
		static readonly string CurrentMonth = $" WHERE mesReferencia = {Today.Month} AND anoReferencia = {Today.Year}";

		static long CurrentMonthIn(string Table)
		{
			return (long)Sql("SELECT COUNT(*) FROM idpb_cafinpi." + Table + CurrentMonth);
		}

		[Fact]
		public void OpenMonthWritesUsedAndReferenceMonth()
		{
			Sql("DELETE FROM idpb_cafinpi.TB_MESES_USADOS" + CurrentMonth + "; DELETE FROM idpb_cafinpi.TB_MES_REFERENCIA" + CurrentMonth);
			PressOpenMonth();
			Assert.Equal(1L, CurrentMonthIn("TB_MESES_USADOS"));
			Assert.Equal(1L, CurrentMonthIn("TB_MES_REFERENCIA"));
		}

		[Fact]
		public void OpenMonthRollsBackWhenReferenceMonthExists()
		{
			Sql("DELETE FROM idpb_cafinpi.TB_MESES_USADOS" + CurrentMonth + $"; REPLACE INTO idpb_cafinpi.TB_MES_REFERENCIA VALUES ({Today.Month}, {Today.Year})");
			// The reference row already exists, so opening fails. The used-month row must be
			// undone too, leaving a count of 0.
			Assert.Contains("Duplicate entry", PressOpenMonth());
			Assert.Equal(0L, CurrentMonthIn("TB_MESES_USADOS"));
		}
	}
}
