<%@ Page Language="C#" Inherits="System.Web.Mvc.ViewPage" %>
<!DOCTYPE html>
<html>
<head><title>Workflows</title></head>
<body>
  <h1>Choose a workflow</h1>
  <ul>
    <li><%: Html.ActionLink("Movements (CDS)", "CDSChoice", "Choice") %></li>
    <li><%: Html.ActionLink("TPM", "TPMChoice", "Choice") %></li>
    <li><%: Html.ActionLink("Dashboard", "Index", "Dash") %></li>
    <li><%: Html.ActionLink("Import", "Import", "Import") %></li>
  </ul>
</body>
</html>
