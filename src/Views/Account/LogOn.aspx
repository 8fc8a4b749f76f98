<%@ Page Language="C#" Inherits="System.Web.Mvc.ViewPage<TelerikMvcApplication1.Models.LogOnModel>" %>
<!DOCTYPE html>
<html>
<head><title>Log On</title></head>
<body>
  <h1>Log On</h1>
  <p>Please enter your user name and password.
     <%: Html.ActionLink("Register", "Register", new { returnUrl = Request.QueryString["ReturnUrl"] }) %> if you don't have an account.</p>
  <% using (Html.BeginForm()) { %>
    <%: Html.ValidationSummary(true, "Login was unsuccessful. Please correct the errors and try again.") %>
    <p><%: Html.LabelFor(m => m.UserName) %> <%: Html.TextBoxFor(m => m.UserName) %> <%: Html.ValidationMessageFor(m => m.UserName) %></p>
    <p><%: Html.LabelFor(m => m.Password) %> <%: Html.PasswordFor(m => m.Password) %> <%: Html.ValidationMessageFor(m => m.Password) %></p>
    <p><%: Html.CheckBoxFor(m => m.RememberMe) %> <%: Html.LabelFor(m => m.RememberMe) %></p>
    <input type="submit" value="Log On" />
  <% } %>
</body>
</html>
