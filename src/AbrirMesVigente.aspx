<%@ Page Language="C#" Inherits="PROJETO.AbrirMesVigente" %>
<html>
<body>
	<form method="post">
		<input type="submit" name="Abrir" value="Abrir mês vigente">
	</form>
	<p><%= HttpUtility.HtmlEncode(Message) %></p>
</body>
</html>
