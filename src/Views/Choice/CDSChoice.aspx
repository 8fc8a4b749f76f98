<%@ Page Language="C#" Inherits="System.Web.Mvc.ViewPage" %>
<%
    // The options of a list of ViewData (Id, Name pairs): each option's value is its label, as the
    // movements give their coded fields by label.
    Func<string, string, string> Options = (list, selected) =>
    {
        System.Text.StringBuilder html = new System.Text.StringBuilder("<option value=\"\"></option>");
        foreach (object item in (System.Collections.IEnumerable)ViewData[list])
        {
            string name = (string)item.GetType().GetProperty("Name").GetValue(item, null);
            html.AppendFormat("<option{0}>{1}</option>", name == selected ? " selected=\"selected\"" : "", Html.Encode(name));
        }
        return html.ToString();
    };
%>
<!DOCTYPE html>
<html>
<head><title>Movements</title></head>
<body>
  <h1>Movements</h1>
  <p><%: Html.ActionLink("Dashboard", "Index", "Dash") %> | <%: Html.ActionLink("Import", "Import", "Import") %> | <%: Html.ActionLink("Log off", "LogOff", "Account") %></p>

  <form method="get" action="<%: Url.Action("CDSChoice") %>">
    Reference starts with <input name="startsWith" value="<%: ViewData["startsWith"] %>" />
    Reference contains <input name="refe" value="<%: ViewData["refe"] %>" />
    Type <select name="typ"><%= Options("types", (string)ViewData["typ"]) %></select>
    Status <select name="stat"><%= Options("status", (string)ViewData["stat"]) %></select>
    Severity <select name="sev"><%= Options("severities", (string)ViewData["sev"]) %></select>
    <input type="submit" value="Filter" />
  </form>

  <table border="1" id="movements">
    <thead><tr><th>Reference</th><th>Title</th><th>Severity</th><th>Status</th><th>Type</th><th>Signalisation type</th>
      <th>In charge</th><th>Request date</th><th>Processing date</th><th>Delivery date</th><th>Closing date</th><th></th></tr></thead>
    <tbody></tbody>
  </table>

  <h2>Movement</h2>
  <form id="movement">
    Reference <input name="REFERENCE" /> Title <input name="TITLE" /> In charge <input name="IN_CHARGE" /><br />
    Severity <select name="SEVERITY_CODE"><%= Options("severities", null) %></select>
    Status <select name="STATUS_CODE"><%= Options("status", null) %></select>
    Type <select name="TYPE_CODE"><%= Options("types", null) %></select>
    Signalisation type <select name="TYPE_CODE_SIG"><%= Options("typeSIG", null) %></select><br />
    Request date <input name="REQUEST_DATE" /> Processing date <input name="PROCESSING_DATE" />
    Delivery date <input name="DELIVERY_DATE" /> Closing date <input name="CLOSING_DATE" /> (yyyy-mm-dd)<br />
    <input type="button" value="Add" onclick="post('Insert', this.form, showMovements)" />
    <input type="button" value="Save" onclick="post('Save?id=' + encodeURIComponent(this.form.REFERENCE.value), this.form, showMovements)" />
  </form>

  <h2>Comments of <span id="movementID"></span></h2>
  <table border="1" id="comments">
    <thead><tr><th>Date</th><th>Comment</th><th></th></tr></thead>
    <tbody></tbody>
  </table>
  <form id="comment">
    Date <input name="DATE" /> Comment <textarea name="COMMENT"></textarea>
    <input type="button" value="Add" onclick="addComment(this.form)" />
    <input type="button" value="Save" onclick="post('SaveComment/' + commentID, this.form, reloadComments)" />
  </form>
  <p id="errors" style="color: red"></p>

  <script type="text/javascript">
    var root = '<%: Url.Content("~/Choice/") %>';
    var filter = { startsWith: '<%: ViewData["startsWith"] %>', refe: '<%: ViewData["refe"] %>', typ: '<%: ViewData["typ"] %>',
                   stat: '<%: ViewData["stat"] %>', sev: '<%: ViewData["sev"] %>' };
    var movementID, commentID;

    function request(method, action, body, done) {
      var xhr = new XMLHttpRequest();
      xhr.open(method, root + action);
      xhr.setRequestHeader('X-Requested-With', 'XMLHttpRequest');
      xhr.setRequestHeader('Content-Type', 'application/x-www-form-urlencoded');
      xhr.onload = function () {
        var answer = JSON.parse(xhr.responseText);
        document.getElementById('errors').textContent = answer.errors ? answer.errors.join(' ') : '';
        if (!answer.errors) done(answer.data || answer);
      };
      xhr.send(body);
    }
    function post(action, form, done) {
      var fields = [];
      for (var i = 0; i < form.elements.length; i++)
        if (form.elements[i].name) fields.push(form.elements[i].name + '=' + encodeURIComponent(form.elements[i].value));
      request('POST', action, fields.join('&'), done);
    }
    function date(value) {
      return value ? new Date(parseInt(value.substr(6))).toISOString().substr(0, 10) : '';
    }
    function cell(row, text) {
      row.insertCell(-1).textContent = text == null ? '' : text;
    }
    function button(row, text, onclick) {
      var b = document.createElement('input');
      b.type = 'button'; b.value = text; b.onclick = onclick;
      row.cells[row.cells.length - 1].appendChild(b);
    }
    function fill(form, item) {
      for (var name in item)
        if (form[name]) form[name].value = /^\/Date/.test(item[name]) ? date(item[name]) : (item[name] == null ? '' : item[name]);
    }
    function shown(m) {
      return m.REFERENCE.indexOf(filter.startsWith) == 0 && m.REFERENCE.indexOf(filter.refe) >= 0
        && (!filter.typ || m.TYPE_CODE == filter.typ) && (!filter.stat || m.STATUS_CODE == filter.stat) && (!filter.sev || m.SEVERITY_CODE == filter.sev);
    }
    function showMovements(data) {
      var body = document.getElementById('movements').tBodies[0];
      body.innerHTML = '';
      data.filter(shown).forEach(function (m) {
        var row = body.insertRow(-1);
        [m.REFERENCE, m.TITLE, m.SEVERITY_CODE, m.STATUS_CODE, m.TYPE_CODE, m.TYPE_CODE_SIG, m.IN_CHARGE,
         date(m.REQUEST_DATE), date(m.PROCESSING_DATE), date(m.DELIVERY_DATE), date(m.CLOSING_DATE), ''].forEach(function (t) { cell(row, t); });
        button(row, 'Edit', function () { fill(document.getElementById('movement'), m); });
        button(row, 'Delete', function () { request('POST', 'Delete?id=' + encodeURIComponent(m.REFERENCE), '', showMovements); });
        button(row, 'Comments', function () { loadComments(m.REFERENCE); });
      });
    }
    function loadComments(id) {
      document.getElementById('movementID').textContent = movementID = id;
      request('GET', '_SelectionComments?movementID=' + encodeURIComponent(id), null, showComments);
    }
    function reloadComments() {
      loadComments(movementID);
    }
    // InsertComment takes the movement's id that the _SelectionComments just before it keeps.
    function addComment(form) {
      request('GET', '_SelectionComments?movementID=' + encodeURIComponent(movementID), null, function () { post('InsertComment', form, reloadComments); });
    }
    function showComments(data) {
      var body = document.getElementById('comments').tBodies[0];
      body.innerHTML = '';
      data.forEach(function (c) {
        var row = body.insertRow(-1);
        cell(row, date(c.DATE)); cell(row, c.COMMENT); cell(row, '');
        button(row, 'Edit', function () { commentID = c.ID_COMMENT; fill(document.getElementById('comment'), c); });
        button(row, 'Delete', function () { request('POST', 'DeleteComment/' + c.ID_COMMENT, '', reloadComments); });
      });
    }
    request('POST', '_SelectionMovements', '', showMovements);
  </script>
</body>
</html>
