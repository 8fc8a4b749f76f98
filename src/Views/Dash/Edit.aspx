<%@ Page Language="C#" Inherits="System.Web.Mvc.ViewPage<TelerikMvcApplication1.Models.MOVEMENT>" %>
<!DOCTYPE html>
<html>
<head><title>Edit <%: Model.REFERENCE %></title></head>
<body>
  <h1>Edit <%: Model.REFERENCE %></h1>
  <% using (Html.BeginForm()) { %>
    <%: Html.ValidationSummary() %>
    <%: Html.Hidden("REFERENCE", Model.REFERENCE) %>
    <%: Html.Hidden("STATUS_CODE", Model.STATUS_CODE) %>
    <p>Title <%: Html.TextBox("TITLE", Model.TITLE) %></p>
    <p>Severity <%: Html.DropDownList("SEVERITY_CODE", (IEnumerable<SelectListItem>)ViewData["severities"]) %></p>
    <p>Type <%: Html.DropDownList("TYPE_CODE", (IEnumerable<SelectListItem>)ViewData["types"]) %></p>
    <p>Signalisation type <%: Html.DropDownList("TYPE_CODE_SIG", (IEnumerable<SelectListItem>)ViewData["typeSIG"]) %></p>
    <p>In charge <%: Html.TextBox("IN_CHARGE", Model.IN_CHARGE) %></p>
    <p>Request date <%: Html.TextBox("REQUEST_DATE", String.Format("{0:yyyy-MM-dd}", Model.REQUEST_DATE)) %></p>
    <p>Processing date <%: Html.TextBox("PROCESSING_DATE", String.Format("{0:yyyy-MM-dd}", Model.PROCESSING_DATE)) %></p>
    <p>Delivery date <%: Html.TextBox("DELIVERY_DATE", String.Format("{0:yyyy-MM-dd}", Model.DELIVERY_DATE)) %></p>
    <p>Closing date <%: Html.TextBox("CLOSING_DATE", String.Format("{0:yyyy-MM-dd}", Model.CLOSING_DATE)) %></p>
    <input type="submit" value="Save" />
  <% } %>
  <p><%: Html.ActionLink("Back to the dashboard", "Index") %></p>
</body>
</html>
