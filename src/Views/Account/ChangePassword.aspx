<%@ Page Language="C#" Inherits="System.Web.Mvc.ViewPage<TelerikMvcApplication1.Models.ChangePasswordModel>" %>
<!DOCTYPE html>
<html>
<head><title>Change Password</title></head>
<body>
  <h1>Change Password</h1>
  <p>New passwords are required to be a minimum of <%: ViewData["PasswordLength"] %> characters in length.</p>
  <% using (Html.BeginForm()) { %>
    <%: Html.ValidationSummary(true, "Password change was unsuccessful. Please correct the errors and try again.") %>
    <p><%: Html.LabelFor(m => m.OldPassword) %> <%: Html.PasswordFor(m => m.OldPassword) %> <%: Html.ValidationMessageFor(m => m.OldPassword) %></p>
    <p><%: Html.LabelFor(m => m.NewPassword) %> <%: Html.PasswordFor(m => m.NewPassword) %> <%: Html.ValidationMessageFor(m => m.NewPassword) %></p>
    <p><%: Html.LabelFor(m => m.ConfirmPassword) %> <%: Html.PasswordFor(m => m.ConfirmPassword) %> <%: Html.ValidationMessageFor(m => m.ConfirmPassword) %></p>
    <input type="submit" value="Change Password" />
  <% } %>
</body>
</html>
