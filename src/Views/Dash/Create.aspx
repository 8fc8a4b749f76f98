<%@ Page Language="C#" Inherits="System.Web.Mvc.ViewPage" %>
<!DOCTYPE html>
<html>
<head><title>Create</title></head>
<body>
  <h1>Create</h1>
  <% using (Html.BeginForm()) { %>
    <p>Reference <%: Html.TextBox("REFERENCE") %></p>
    <p>Title <%: Html.TextBox("TITLE") %></p>
    <input type="submit" value="Create" />
  <% } %>
  <p><%: Html.ActionLink("Back to the dashboard", "Index") %></p>
</body>
</html>
