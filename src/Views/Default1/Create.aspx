<%@ Page Language="C#" Inherits="System.Web.Mvc.ViewPage" %>
<!DOCTYPE html>
<html>
<head><title>Create</title></head>
<body>
  <h1>Create</h1>
  <% using (Html.BeginForm()) { %>
    <input type="submit" value="Create" />
  <% } %>
  <p><%: Html.ActionLink("Back to List", "Index") %></p>
</body>
</html>
