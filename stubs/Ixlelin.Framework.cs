// Stand-in for the Ixlelin framework's Ixlelin.Framework namespace: its services over the tables of db/framework.sql.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Web;
using Dot.StreamObject;
using Ixlelin.Framework.UI;

namespace Ixlelin.Framework
{
    public class VContexts
    {
        private readonly Dictionary<string, object> _values;

        internal VContexts(Dictionary<string, object> values)
        {
            _values = values ?? new Dictionary<string, object>();
        }

        internal static List<VContexts> Query(StreamContext trans, string sql, params object[] args)
        {
            return trans.Select(sql, args).Select(row => new VContexts(row)).ToList();
        }

        internal static VContexts First(StreamContext trans, string sql, params object[] args)
        {
            return Query(trans, sql, args).FirstOrDefault() ?? new VContexts(null);
        }

        public string getValue(string name)
        {
            object value;
            return _values.TryGetValue(name, out value) && value != DBNull.Value ? Convert.ToString(value, CultureInfo.InvariantCulture) : "";
        }

        public int getInteger(string name)
        {
            int value;
            return int.TryParse(getValue(name), out value) ? value : 0;
        }

        public bool getBoolean(string name) { return IsTrue(getValue(name)); }

        internal static bool IsTrue(string value)
        {
            return new[] { "Y", "YES", "TRUE", "1" }.Contains(value.ToUpperInvariant());
        }
    }

    public class XStatus
    {
        private readonly Dictionary<string, string> _values = new Dictionary<string, string>();

        public void OnInit(HttpContext objHttpContext)
        {
            var query = objHttpContext.Request.QueryString;
            foreach (string key in query.AllKeys.Where(k => k != null)) _values[key] = query[key];
        }

        public string this[string name]
        {
            get { string value; return _values.TryGetValue(name, out value) ? value : ""; }
            set { _values[name] = value ?? ""; }
        }
    }

    // The sign-in stand-in: a live block is signed on where ZZLIVE has its row.
    public class XLiveManagement
    {
        private static readonly XLiveManagement _instance = new XLiveManagement();

        public static XLiveManagement getInstance() { return _instance; }

        public string DbName { get; set; }

        public VContexts this[string liveBlock]
        {
            get { return VContexts.First(new StreamContext(DbName), "SELECT * FROM ZZLIVE WHERE LIVE_BLOCK = @p0", liveBlock); }
        }
    }

    public class ZZCaptions
    {
        private Dictionary<string, string> _captions = new Dictionary<string, string>();

        public string DbName { get; set; }

        public void LoadCaption()
        {
            _captions = VContexts.Query(new StreamContext(DbName), "SELECT * FROM ZZCAPTION")
                .ToDictionary(r => r.getValue("UID_CODE") + "|" + r.getValue("LABEL_ID"), r => r.getValue("CAPTION"));
        }

        public string Caption(string uid, string label)
        {
            string caption;
            return _captions.TryGetValue(uid + "|" + label, out caption) ? caption : label;
        }

        public string Caption(string label) { return Caption("", label); }
    }

    public class ZZSetting
    {
        public StreamContext Trans { get; set; }
        public string ZZLOGON_ID { get; set; }

        public bool getBoolean(string code, string defaultValue)
        {
            var row = VContexts.First(Trans, "SELECT SETTING_VALUE FROM ZZSETTING WHERE SETTING_CODE = @p0", code);
            string value = row.getValue("SETTING_VALUE");
            return VContexts.IsTrue(value == "" ? defaultValue : value);
        }
    }

    public class ZZDefault
    {
        private readonly XConvert _Convert = new XConvert();

        public string UID_CODE { get; set; }
        public string ZZLiveBlock { get; set; }
        public StreamContext Trans { get; set; }
        public string ZZLOGON_ID { get; set; }

        private string Value(string column)
        {
            return VContexts.First(Trans, "SELECT DEFAULT_VALUE FROM ZZDEFAULT WHERE UID_CODE = @p0 AND COLUMN_NAME = @p1", UID_CODE, column).getValue("DEFAULT_VALUE");
        }

        public string getDefault(string column, string current)
        {
            string value = Dot.StreamObject.Util.IsNullOrEmpty(current) ? Value(column) : "";
            return value == "" ? current : value;
        }

        public decimal getDefault(string column, decimal current)
        {
            string value = Dot.StreamObject.Util.IsNullOrEmpty(current) ? Value(column) : "";
            return value == "" ? current : _Convert.ToDecimal(value);
        }

        public DateTime getDefault(string column, DateTime current)
        {
            string value = Dot.StreamObject.Util.IsNullOrEmpty(current) ? Value(column) : "";
            return value == "" ? current : _Convert.ToDateTime(value);
        }
    }

    public class ZZDocsPermission
    {
        public string ZZLiveBlock { get; set; }
        public StreamContext Trans { get; set; }

        public bool AccessRight(string uid, string logonId, string right)
        {
            return VContexts.Query(Trans, "SELECT 1 FROM ZZDOCSRIGHT WHERE UID_CODE = @p0 AND LOGON_ID = @p1 AND RIGHT_CODE = @p2", uid, logonId, right).Count > 0;
        }
    }

    public class ZZDataPermission
    {
        public string ZZLiveBlock { get; set; }
        public StreamContext Trans { get; set; }
        public string TABLE_NAME { get; set; }
        public string ZZLOGON_ID { get; set; }
        public VContexts ACCESS_AUTH { get; private set; }

        public void DataAccessRight()
        {
            ACCESS_AUTH = VContexts.First(Trans, "SELECT * FROM ZZUSER WHERE LOGON_ID = @p0", ZZLOGON_ID);
        }

        // Row-level security is not modelled: the conditions add nothing.
        public void AccessCondition(Condition condition) { }
        public void UpdateCondition(Condition condition) { }
        public void DeleteCondition(Condition condition) { }
    }

    public class XConvert
    {
        public string ZZLiveBlock { get; set; }
        public StreamContext Trans { get; set; }

        public string ToString(object value)
        {
            if (value == null || (value is DateTime && (DateTime)value == DateTime.MinValue)) return "";
            if (value is DateTime) return ((DateTime)value).ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
            return Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        public decimal ToDecimal(string value)
        {
            return string.IsNullOrEmpty(value) ? 0 : decimal.Parse(value, NumberStyles.Number, CultureInfo.InvariantCulture);
        }

        public DateTime ToDateTime(string value)
        {
            return string.IsNullOrEmpty(value) ? DateTime.MinValue : DateTime.Parse(value, CultureInfo.InvariantCulture);
        }

        public string ToDateTimeString(DateTime value)
        {
            return value == DateTime.MinValue ? "" : value.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
        }
    }

    // The document number: the order type and the next number of (company, order type), counted in the caller's transaction.
    public class ZZHDKeyLib
    {
        public StreamContext Trans { get; set; }
        public string COMP_CODE { get; set; }
        public string ODTP_CODE { get; set; }
        public string ODTP_CLASS_CODE { get; set; }
        public string ORD_NO { get; private set; }

        public void Process()
        {
            Trans.Execute("INSERT OR IGNORE INTO ZZHDKEY (COMP_CODE, ODTP_CODE, LAST_NO) VALUES (@p0, @p1, 0)", COMP_CODE, ODTP_CODE);
            Trans.Execute("UPDATE ZZHDKEY SET LAST_NO = LAST_NO + 1 WHERE COMP_CODE = @p0 AND ODTP_CODE = @p1", COMP_CODE, ODTP_CODE);
            int number = VContexts.First(Trans, "SELECT LAST_NO FROM ZZHDKEY WHERE COMP_CODE = @p0 AND ODTP_CODE = @p1", COMP_CODE, ODTP_CODE).getInteger("LAST_NO");
            ORD_NO = ODTP_CODE + number.ToString("000000");
        }
    }

    public class ZZStatusCheck
    {
        public StreamContext Trans { get; set; }
        public string Caption { get; private set; }

        public bool Validate(string check, string status, string activity)
        {
            bool allowed = VContexts.Query(Trans, "SELECT 1 FROM ZZSTATUS WHERE CHECK_CODE = @p0 AND STATUS_CODE = @p1 AND ATVT_CODE = @p2", check, status, activity).Count > 0;
            Caption = allowed ? "" : activity + " is not allowed in status " + status;
            return allowed;
        }
    }

    public class ZZSQLStatement
    {
        public StreamContext Trans { get; set; }
        public string UID_CODE { get; set; }
        public string ZZLiveBlock { get; set; }
        public int Restrict { get; set; }
        public ZZQLite oZZQLite { get; private set; }

        public void Process(string code)
        {
            var query = VContexts.First(Trans, "SELECT * FROM ZZUSQL WHERE USQL_CODE = @p0", code);
            oZZQLite = new ZZQLite(query.getValue("COLUMNS"), query.getValue("FROM_PART"), Restrict);
        }
    }

    public class ZZQLite
    {
        private readonly string _from;
        private readonly int _restrict;
        private readonly List<string> _where = new List<string>();

        internal ZZQLite(string columns, string from, int restrict)
        {
            _from = from;
            _restrict = restrict;
            AttributeMappings = columns.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries).Select(c => new AttributeMapping
            {
                TableName = c.Split('.')[0], ColumnName = c.Split('.').Last(), Name = c.Split('.').Last()
            }).ToList();
        }

        public List<AttributeMapping> AttributeMappings { get; private set; }
        public string SQLStatement { get; private set; }

        public void AddXWhereClause(string kind, string fields, string value)
        {
            if (string.IsNullOrEmpty(fields) || string.IsNullOrEmpty(value)) return;
            string like = " LIKE '%" + value.Replace("'", "''") + "%'";
            var names = (kind == "ZZLOOKUP_ANY_COLUMN" ? fields.Split(';') : new[] { fields }).Where(Dot.StreamObject.Util.IsPlainName).ToList();
            if (names.Count > 0) _where.Add("(" + string.Join(" OR ", names.Select(f => f + like)) + ")");
        }

        public void Make()
        {
            SQLStatement = "SELECT " + string.Join(", ", AttributeMappings.Select(m => m.TableName + "." + m.ColumnName)) + " FROM " + _from
                + (_where.Count > 0 ? " WHERE " + string.Join(" AND ", _where) : "")
                + (_restrict > 0 ? " LIMIT " + _restrict : "");
        }
    }

    public class ZZCOLUMN
    {
        public StreamContext Trans { get; set; }
        public bool PK_COLUMN_BIT { get; private set; }

        public void getDefault(string table, string column)
        {
            PK_COLUMN_BIT = Dot.StreamObject.Util.IsPlainName(table) && Trans.Keys(table).Contains(column, StringComparer.OrdinalIgnoreCase);
        }
    }

    public class ZZCDF
    {
        public string UID_CODE { get; set; }
        public StreamContext Trans { get; set; }
        public List<VContexts> ZZCDFS { get; private set; }

        public void Process()
        {
            ZZCDFS = VContexts.Query(Trans, "SELECT * FROM ZZCDF WHERE UID_CODE = @p0 ORDER BY ORDINAL", UID_CODE);
        }
    }

    // Not modelled: screen options.
    public class XOption
    {
        public string UID_CODE { get; set; }
        public StreamContext Trans { get; set; }
    }

    // Not modelled: the client-side refresh rules; Depends stays empty.
    public class XDepend
    {
        public string UID_CODE { get; set; }
        public StreamContext Trans { get; set; }
        public List<string> Depends { get; private set; }

        public void Process() { Depends = new List<string>(); }
    }

    // Not modelled: the function and print buttons; BTNS stays null.
    public class ZZBTNS
    {
        public string BTNS_CODE { get; set; }
        public string UID_CODE { get; set; }
        public string BTN_CLASS_CODE { get; set; }
        public string VIEW_STAGEU_CODE { get; set; }
        public StreamContext Trans { get; set; }
        public string DATA_STATUS_CODE { get; set; }
        public WebBTNS BTNS { get; private set; }

        public void Process() { }
    }

    // The panel values that the page posted back (hidden fields named ZZPanel:uid:key).
    public class dbTab
    {
        public string UID_CODE { get; set; }
        public StreamContext Trans { get; set; }
        public WebPanels Panels { get; private set; }

        public void Create()
        {
            Panels = new WebPanels();
            var query = HttpContext.Current.Request.QueryString;
            foreach (string name in query.AllKeys.Where(k => k != null && k.StartsWith(WebPanels.Prefix)))
            {
                string[] part = name.Split(new[] { ':' }, 3);
                if (part.Length == 3) Panels[part[1], part[2]] = query[name];
            }
        }
    }

    public class dbToolbar
    {
        public string BTNS_CODE { get; set; }
        public string UID_CODE { get; set; }
        public StreamContext Trans { get; set; }
        public string DATA_STATUS_CODE { get; set; }
        public WebBTNS XWebBTNS { get; private set; }

        public void Process()
        {
            XWebBTNS = new WebBTNS();
            if (BTNS_CODE.Split(';').Contains("BASIC"))
                XWebBTNS.AddRange(new[] { "FIRST", "PREV", "NEXT", "LAST", "NEW", "EDIT", "SAVE", "DELETE", "CANCEL", "REFRESH" });
        }
    }
}
