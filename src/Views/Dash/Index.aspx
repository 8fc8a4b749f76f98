<%@ Page Language="C#" Inherits="System.Web.Mvc.ViewPage" %>
<%@ Import Namespace="TelerikMvcApplication1.Models" %>
<!DOCTYPE html>
<html>
<head><title>Dashboard</title></head>
<body>
  <h1>Dashboard</h1>
  <p><%: Html.ActionLink("Create", "Create") %></p>
  <table border="1">
    <tr><th>Reference</th><th>Title</th><th>Severity</th><th>Status</th><th>Type</th><th>Signalisation type</th><th>In charge</th>
        <th>Request date</th><th>Processing date</th><th>Delivery date</th><th>Closing date</th><th></th></tr>
    <% foreach (Movement m in (IEnumerable<Movement>)ViewData["Movements"]) { %>
    <tr style="background-color: <%: m.COLOR %>">
      <td><%: m.REFERENCE %></td><td><%: m.TITLE %></td><td><%: m.SEVERITY_CODE %></td><td><%: m.STATUS_CODE %></td>
      <td><%: m.TYPE_CODE %></td><td><%: m.TYPE_CODE_SIG %></td><td><%: m.IN_CHARGE %></td>
      <td><%: String.Format("{0:d}", m.REQUEST_DATE) %></td><td><%: String.Format("{0:d}", m.PROCESSING_DATE) %></td>
      <td><%: String.Format("{0:d}", m.DELIVERY_DATE) %></td><td><%: String.Format("{0:d}", m.CLOSING_DATE) %></td>
      <td><a href="<%: Url.Action("Edit") %>?id=<%: Url.Encode(m.REFERENCE) %>">Edit</a>
        <% using (Html.BeginForm("Delete", "Dash")) { %><input type="hidden" name="id" value="<%: m.REFERENCE %>" /><input type="submit" value="Delete" /><% } %></td>
    </tr>
    <% } %>
  </table>
</body>
</html>
