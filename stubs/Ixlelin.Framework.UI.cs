// Stand-in for the Ixlelin framework's Ixlelin.Framework.UI namespace: the controls and the page, as plain HTML.
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using Dot.StreamObject;

namespace Ixlelin.Framework.UI
{
    public class AComponent
    {
        public string Name { get; set; }
        public string OnBlurEvents { get; set; }
        public int Length { get; set; }
        public int Height { get; set; }
        public int Decimal_Point { get; set; }
        public string STATUS_CODE { get; set; }
        public bool Compulsory { get; set; }
        public string Caption { get; set; }
        public int COLSPAN { get; set; }
        public int ROWSPAN { get; set; }
        public int Index { get; set; }
        public bool NEW_LINE { get; set; }
        public bool NEW_CELL { get; set; }
        public bool LINE_REVEAL { get; set; }
        public virtual string Text { get; set; }

        public AComponent() { Name = ""; STATUS_CODE = ""; Caption = ""; Text = ""; COLSPAN = 1; }

        internal virtual void Render(HtmlTextWriter w, bool editable)
        {
            w.Write("<input type=\"text\" name=\"{0}\" value=\"{1}\"{2}>", Html.Enc(Name), Html.Enc(Text), editable ? "" : " readonly");
        }
    }

    public class WebTextBox : AComponent
    {
        public WebBrowser Browser { get; set; }
        public string UGET_CODE { get; set; }
    }

    public class WebFloatBox : AComponent { }

    public class WebDateBox : AComponent
    {
        public string Title { get; set; }
    }

    public class WebMemoBox : AComponent
    {
        internal override void Render(HtmlTextWriter w, bool editable)
        {
            w.Write("<textarea name=\"{0}\"{2}>{1}</textarea>", Html.Enc(Name), Html.Enc(Text), editable ? "" : " readonly");
        }
    }

    public class WebCheckBox : AComponent
    {
        internal override void Render(HtmlTextWriter w, bool editable)
        {
            w.Write("<input type=\"checkbox\" name=\"{0}\" value=\"Y\"{1}{2}>", Html.Enc(Name), Text == "Y" ? " checked" : "", editable ? "" : " disabled");
        }
    }

    public class WebCaption : AComponent
    {
        internal override void Render(HtmlTextWriter w, bool editable)
        {
            w.Write("<span id=\"{0}\">{1}</span>", Html.Enc(Name), Html.Enc(Text));
        }
    }

    public class WebHideBox : AComponent { }

    // The picker popup of a code field: not modelled.
    public class WebBrowser
    {
        public string UGET_CODE { get; set; }
        public string Data_Viewer { get; set; }
        public string ACTIVE_FIELD { get; set; }
    }

    public class WebOption : AComponent
    {
        private readonly List<KeyValuePair<string, string>> _options = new List<KeyValuePair<string, string>>();

        public string VIEW_STATUS_CODE { get; set; }
        public string VIEW_STAGEU_CODE { get; set; }

        public void Add(string value, string caption) { _options.Add(new KeyValuePair<string, string>(value, caption)); }

        // The chosen value, else the first option.
        public override string Text
        {
            get { return base.Text != "" || _options.Count == 0 ? base.Text : _options[0].Key; }
            set { base.Text = value ?? ""; }
        }

        internal override void Render(HtmlTextWriter w, bool editable)
        {
            w.Write("<select name=\"{0}\">", Html.Enc(Name));
            foreach (var option in _options)
                w.Write("<option value=\"{0}\"{2}>{1}</option>", Html.Enc(option.Key), Html.Enc(option.Value), option.Key == Text ? " selected" : "");
            w.Write("</select>");
        }
    }

    // The quick find's text box.
    public class WebLookup : AComponent
    {
        public WebLookup() { Name = "Txt_Lookup"; STATUS_CODE = "VIEW"; }

        public string UGET_CODE { get; set; }
        public StreamContext Trans { get; set; }
        public string DbName { get; set; }
        public WebOption XWebOption { get; set; }
    }

    public class XForm
    {
        internal readonly List<AComponent> Objects = new List<AComponent>();
        internal readonly List<AComponent> AuthObjects = new List<AComponent>();

        public string UID_CODE { get; set; }
        public string DbName { get; set; }

        public void AddObject(AComponent component) { Objects.Add(component); }
        public void AuthObject(WebCaption caption) { AuthObjects.Add(caption); }
        public void AddXDepend(List<string> depends) { }
    }

    // Named values the page keeps between requests, as hidden fields.
    public class WebPanels
    {
        internal const string Prefix = "ZZPanel:";
        internal readonly Dictionary<string, string> Values = new Dictionary<string, string>();
        private readonly Dictionary<string, VContexts> _contexts = new Dictionary<string, VContexts>();

        public string this[string uid, string key]
        {
            get { string value; return Values.TryGetValue(uid + ":" + key, out value) ? value : ""; }
            set { Values[uid + ":" + key] = value ?? ""; }
        }

        public void setValue(string uid, string key, VContexts value) { _contexts[uid + ":" + key] = value; }

        public VContexts getVContexts(string uid, string key)
        {
            VContexts value;
            return _contexts.TryGetValue(uid + ":" + key, out value) ? value : new VContexts(null);
        }
    }

    public class WebBTNS : List<string> { }

    // The data browser: the rows of its stored query, each with its PK_DATA.
    public class WebCellsPanel
    {
        private readonly List<string[]> _where = new List<string[]>();
        private string _liveBlock = "";

        public WebCellsPanel() { VIEW_STATUS = new VContexts(null); }

        public string ZZMUKI_EDITION { get; set; }
        public string Name { get; set; }
        public string UID_CODE { get; set; }
        public string USQL_CODE { get; set; }
        public string STATUS_CODE { get; set; }
        public bool IsRender { get; set; }
        public string DbName { get; set; }
        public int PageSize { get; set; }
        public bool WxfLook_Up { get; set; }
        public StreamContext Trans { get; set; }
        public string VIEW_STATUS_CODE { get; set; }
        public string VIEW_STAGEU_CODE { get; set; }
        public string ZZEventArgs { get; set; }
        public string Pointer_Value { get; set; }
        public VContexts VIEW_STATUS { get; set; }
        internal Wxf Rows { get; private set; }

        public void OnInit(HttpContext objHttpContext) { _liveBlock = objHttpContext.Request["ZZLiveBlock"] ?? ""; }

        public void AddXWhereClause(string kind, string fields, string value) { _where.Add(new[] { kind, fields, value }); }

        public void Process()
        {
            string logonId = XLiveManagement.getInstance()[_liveBlock].getValue("LOGON_ID");
            if (!IsRender || !new ZZDocsPermission { Trans = Trans }.AccessRight(UID_CODE, logonId, "ACCESS")) return;
            var statement = new ZZSQLStatement { Trans = Trans, UID_CODE = UID_CODE, ZZLiveBlock = _liveBlock, Restrict = PageSize };
            statement.Process(USQL_CODE);
            foreach (var where in _where) statement.oZZQLite.AddXWhereClause(where[0], where[1], where[2]);
            statement.oZZQLite.Make();
            var rows = new QueryRows(Trans) { CommandText = statement.oZZQLite.SQLStatement };
            rows.Open();
            var column = new ZZCOLUMN { Trans = Trans };
            Rows = new Wxf();
            Rows.XDeclareStart();
            statement.oZZQLite.AttributeMappings.ForEach(Rows.XDeclare);
            Rows.XDeclareFinal();
            for (; !rows.EOF; rows.MoveNext())
            {
                Rows.AddNew();
                var keys = new List<string>();
                for (int i = 0; i < statement.oZZQLite.AttributeMappings.Count; i++)
                {
                    var field = statement.oZZQLite.AttributeMappings[i];
                    Rows[field.Name] = rows[i];
                    column.getDefault(field.TableName, field.ColumnName);
                    if (column.PK_COLUMN_BIT) keys.Add(Util.ZZGeneral.Base64Encoder(field.ColumnName + "=" + rows[i]));
                }
                Rows.PK_DATA = string.Join("|", keys);
                Rows.Update();
            }
            rows.Close();
        }
    }

    public class Window
    {
        private static readonly string[][] Buttons =
        {
            new[] { "FIRST", "First", "FIRST", "VIEW" }, new[] { "PREV", "Previous", "PREV", "VIEW" }, new[] { "NEXT", "Next", "NEXT", "VIEW" },
            new[] { "LAST", "Last", "LAST", "VIEW" }, new[] { "EDIT", "Edit", "", "UPDATE" }, new[] { "SAVE", "Save", null, "VIEW" },
            new[] { "DELETE", "Delete", "DELETE", "VIEW" }, new[] { "CANCEL", "Cancel", "CANCEL", "VIEW" }, new[] { "REFRESH", "Refresh", "ACTIVETAB", "VIEW" },
        };

        private WebPanels _panels = new WebPanels();
        private WebLookup _lookup;
        private XForm _form = new XForm();
        private WebCellsPanel _browser;
        private WebBTNS _toolbar = new WebBTNS();
        private string _url;

        public StreamContext Trans { get; set; }
        public string ZZLiveBlock { get; set; }
        public string LOGON_LANG { get; set; }
        public string DbName { get; set; }
        public string VIEW_STATUS_CODE { get; set; }
        public string VIEW_STAGEU_CODE { get; set; }
        public XStatus WindowsStatus { get; set; }
        public string UID_CODE { get; set; }
        public string Template { get; set; }
        public List<LogisticException> Exceptions { get; set; }

        public void AddPanels(WebPanels panels) { _panels = panels; }
        public void AddLookUp(WebLookup lookup) { _lookup = lookup; }
        public void AddWebForm(XForm form) { _form = form; }
        public void AddWxfPanel(WebCellsPanel browser) { _browser = browser; }
        public void AddToolBar(WebBTNS toolbar) { _toolbar = toolbar; }

        // Each control takes its Text from the request where the request carries its Name.
        public void OnInit(HttpContext objHttpContext)
        {
            var controls = new List<AComponent>(_form.Objects);
            if (_lookup != null) controls.AddRange(new AComponent[] { _lookup, _lookup.XWebOption });
            foreach (var control in controls.Where(c => c != null && c.Name != ""))
            {
                string value = objHttpContext.Request[control.Name];
                if (value != null) control.Text = value;
            }
        }

        public void Render(HtmlTextWriter w)
        {
            string status = string.IsNullOrEmpty(VIEW_STATUS_CODE) ? "VIEW" : VIEW_STATUS_CODE;
            _url = UID_CODE + "?ZZLiveBlock=" + HttpUtility.UrlEncode(ZZLiveBlock);
            w.Write("<!DOCTYPE html><html><head><meta charset=\"utf-8\"><title>{0}</title></head><body>", Html.Enc(UID_CODE));
            w.Write("<form method=\"post\" action=\"{0}\">", Html.Enc(_url));
            Hidden(w, "ZZVIEW_STATUS_CODE", VIEW_STATUS_CODE);
            Hidden(w, "ZZVIEW_STAGEU_CODE", VIEW_STAGEU_CODE);
            Hidden(w, "LOGON_LANG", LOGON_LANG);
            Hidden(w, "IsPostBack", "1");
            foreach (var panel in _panels.Values) Hidden(w, WebPanels.Prefix + panel.Key, panel.Value);

            w.Write("<p>");
            foreach (var code in _toolbar)
            {
                if (code == "NEW") w.Write("<a href=\"{0}\">New</a> ", Html.Enc(_url + "&ZZEventArgs=DEFAULT&ZZEventStatus=ADDNEW"));
                var button = Buttons.FirstOrDefault(b => b[0] == code);
                if (button != null) Button(w, button[1], "&ZZEventArgs=" + (button[2] ?? status) + "&ZZEventStatus=" + button[3], code != "SAVE" || status == "ADDNEW" || status == "UPDATE");
            }
            w.Write("</p><p>");
            if (_lookup != null)
            {
                Table(w, new AComponent[] { _lookup.XWebOption, _lookup }, "VIEW", false);
                Button(w, "Find", "&ZZEventArgs=LOOKUP&ZZEventStatus=VIEW", true);
            }
            w.Write("</p>");

            if (Exceptions != null && Exceptions.Count > 0)
            {
                w.Write("<ul>");
                foreach (var e in Exceptions) w.Write("<li>{0}: {1} {2}</li>", Html.Enc(e.Name), Html.Enc(e.Logistic), Html.Enc(e.Refx));
                w.Write("</ul>");
            }

            Table(w, _form.Objects.OrderBy(o => o.Index), status, true);
            Table(w, _form.AuthObjects, status, true);

            if (_browser != null && _browser.Rows != null)
            {
                var columns = _browser.Rows.Columns.Cast<DataColumn>().Where(c => c.ColumnName != "PK_DATA").ToList();
                w.Write("<table><tr><th></th>");
                foreach (var c in columns) w.Write("<th>{0}</th>", Html.Enc(c.ColumnName));
                w.Write("</tr>");
                foreach (DataRow row in _browser.Rows.Rows)
                {
                    w.Write("<tr><td>");
                    Button(w, "Pick", "&ZZEventArgs=PICKUP&ZZEventStatus=VIEW&ZZEventOpts=" + HttpUtility.UrlEncode((string)row["PK_DATA"]), true);
                    w.Write("</td>");
                    foreach (var c in columns) w.Write("<td>{0}</td>", Html.Enc(Convert.ToString(row[c])));
                    w.Write("</tr>");
                }
                w.Write("</table>");
            }
            w.Write("</form></body></html>");
        }

        private static void Hidden(HtmlTextWriter w, string name, string value)
        {
            w.Write("<input type=\"hidden\" name=\"{0}\" value=\"{1}\">", Html.Enc(name), Html.Enc(value));
        }

        // Event parameters go in the button's formaction, never in hidden fields.
        private void Button(HtmlTextWriter w, string caption, string query, bool enabled)
        {
            w.Write("<button type=\"submit\" formaction=\"{0}\"{2}>{1}</button> ", Html.Enc(_url + query), caption, enabled ? "" : " disabled");
        }

        // Controls in order, a new row at NEW_LINE: editable where the status is in their STATUS_CODE list, hidden for HIDDEN.
        private static void Table(HtmlTextWriter w, IEnumerable<AComponent> controls, string status, bool rows)
        {
            foreach (var c in controls.Where(c => c.STATUS_CODE == "HIDDEN")) Hidden(w, c.Name, c.Text);
            w.Write(rows ? "<table><tr>" : "");
            bool first = true;
            foreach (var c in controls.Where(c => c.STATUS_CODE != "HIDDEN"))
            {
                if (rows && c.NEW_LINE && !first) w.Write("</tr><tr>");
                first = false;
                w.Write(rows ? "<td>{0}</td><td colspan=\"{1}\">" : "{0} ", Html.Enc(c.Caption), c.COLSPAN);
                c.Render(w, (c.STATUS_CODE ?? "").Split(',').Contains(status));
                w.Write(rows ? "</td>" : " ");
            }
            w.Write(rows ? "</tr></table>" : "");
        }
    }

    internal static class Html
    {
        internal static string Enc(string text) { return HttpUtility.HtmlEncode(text ?? ""); }
    }
}
