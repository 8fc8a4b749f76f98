<%@ Page Language="C#" Inherits="System.Web.Mvc.ViewPage<TelerikMvcApplication1.Models.RegisterModel>" %>
<!DOCTYPE html>
<html>
<head><title>Register</title></head>
<body>
  <h1>Create a New Account</h1>
  <p>Passwords are required to be a minimum of <%: ViewData["PasswordLength"] %> characters in length.</p>
  <% using (Html.BeginForm()) { %>
    <%: Html.ValidationSummary(true, "Account creation was unsuccessful. Please correct the errors and try again.") %>
    <p><%: Html.LabelFor(m => m.UserName) %> <%: Html.TextBoxFor(m => m.UserName) %> <%: Html.ValidationMessageFor(m => m.UserName) %></p>
    <p><%: Html.LabelFor(m => m.Email) %> <%: Html.TextBoxFor(m => m.Email) %> <%: Html.ValidationMessageFor(m => m.Email) %></p>
    <p><%: Html.LabelFor(m => m.Password) %> <%: Html.PasswordFor(m => m.Password) %> <%: Html.ValidationMessageFor(m => m.Password) %></p>
    <p><%: Html.LabelFor(m => m.ConfirmPassword) %> <%: Html.PasswordFor(m => m.ConfirmPassword) %> <%: Html.ValidationMessageFor(m => m.ConfirmPassword) %></p>
    <input type="submit" value="Register" />
  <% } %>
</body>
</html>
