<%@ Page Language="C#" Inherits="System.Web.Mvc.ViewPage" %>
<!DOCTYPE html>
<html>
<head><title>Import</title></head>
<body>
  <h1>Import</h1>
  <p>A workbook whose name holds "Installation" fills the installations from its sheet "Batch 4 - Installation";
     one whose name holds "SIG" fills the signalisations from its sheets AR and TO, with their comments.</p>
  <% using (Html.BeginForm("Upload", "Import", FormMethod.Post, new { enctype = "multipart/form-data" })) { %>
    <input type="file" name="attachments" />
    <input type="submit" value="Upload" />
  <% } %>
  <p><%: Html.ActionLink("Reset: delete all the movements", "Reset") %></p>
  <p><%: Html.ActionLink("Movements", "CDSChoice", "Choice") %></p>
</body>
</html>
