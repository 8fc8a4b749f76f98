<%@ Page Language="C#" Inherits="System.Web.Mvc.ViewPage" %>
<!DOCTYPE html>
<html>
<head><title>TPM</title></head>
<body>
  <h1>TPM</h1>
  <p><%: Html.ActionLink("Back to the workflows", "Choice", "Choice") %></p>
</body>
</html>
