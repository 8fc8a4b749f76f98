<%@ Page Language="C#" Inherits="System.Web.Mvc.ViewPage" %>
<!DOCTYPE html>
<html>
<head><title>Change Password</title></head>
<body>
  <h1>Change Password</h1>
  <p>Your password has been changed successfully.</p>
  <p><%: Html.ActionLink("Back to the workflows", "Choice", "Choice") %></p>
</body>
</html>
