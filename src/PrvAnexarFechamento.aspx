<%@ Page Language="C#" Inherits="PROJETO.PrvAnexarFechamento" %>
<html>
<body>
	<form method="post" enctype="multipart/form-data">
		<p>Igreja <input name="codigoIgreja" value="<%= Show(DataProvider, "codigoIgreja") %>"> <%= Show(PageProvider.AUX_igrejaProvider, "nomeIgreja") %></p>
		<p>Mês <input name="mesReferencia" value="<%= Show(DataProvider, "mesReferencia") %>"> <%= Show(PageProvider.AUX_TB_MES_EXTENSOProvider, "mesExtenso") %></p>
		<p>Ano <input name="anoReferencia" value="<%= Show(DataProvider, "anoReferencia") %>"></p>
		<p>Valor a receber: <%= Show(PageProvider.AUX_TB_MESES_FECHAMENTO_IGREJA1Provider, "VALORARECEBER") %></p>
		<p>Relatório <input type="file" name="anexoRelatorio"> OFX <input type="file" name="anexoOfx"></p>
		<input type="submit" name="Save" value="Salvar">
	</form>
	<% if (Saved) { %>
	<p>Entregue em <%= Show(DataProvider, "dataEntregue") %>: EntregueIgreja <%= Show(DataProvider, "EntregueIgreja") %>, anexoRelatorio <%= Show(DataProvider, "anexoRelatorio") %>, anexoOfx <%= Show(DataProvider, "anexoOfx") %>, VALORARECEBER <%= Show(DataProvider, "VALORARECEBER") %></p>
	<% } %>
	<p><%= HttpUtility.HtmlEncode(string.Join(" ", DataProvider.Item.Errors)) %></p>
</body>
</html>
