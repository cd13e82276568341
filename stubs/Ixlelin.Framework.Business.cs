// Stand-in for the Ixlelin framework's Ixlelin.Framework.Business namespace.
using System.Collections.Specialized;
using System.Web;
using System.Web.UI;
using Dot.StreamObject;

namespace Ixlelin.Framework.Business
{
    public class XEventArgs
    {
        private NameValueCollection _Data = new NameValueCollection();

        public string UDEF_CODE { get; set; }
        public string Events { get; set; }
        public string STATUS_CODE { get; set; }
        public string Sender { get; set; }
        public int Top { get; set; }
        public NameValueCollection Data { get { return _Data; } }
    }

    public class BLogic
    {
        public StreamContext Trans { get; set; }
        public string ZZLiveBlock { get; set; }
        public string ZZLOGON_ID { get; set; }
    }

    public class BaseAction : IHttpHandler
    {
        public StreamContext Trans { get; set; }
        public string DbName { get; set; }
        public string ZZEventArgs { get; set; }
        public string ZZVIEW_STATUS_CODE { get; set; }

        public virtual void OnInit(HttpContext objHttpContext) { }
        public virtual void Render(HtmlTextWriter objTextWriter) { }
        public virtual void OnRetrieve(string cDefined_Code) { }
        public virtual void OnDefault() { }
        public virtual void OnAddNew() { }
        public virtual void OnUpdate() { }
        public virtual void OnDelete() { }
        public virtual void OnUserDef(string cAction_Code, string cDefined_Code) { }

        // Dispatches the request's event (ZZEventArgs) to its handler.
        public virtual void Process()
        {
            string args = ZZEventArgs ?? "";
            switch (args)
            {
                case "DEFAULT": OnDefault(); break;
                case "ADDNEW": OnAddNew(); break;
                case "UPDATE": OnUpdate(); break;
                case "DELETE": OnDelete(); break;
                case "": case "FIRST": case "LAST": case "NEXT": case "PREV": case "CANCEL":
                case "LOOKUP": case "PICKUP": case "ACTIVETAB":
                    OnRetrieve(args); break;
                default:
                    int at = args.IndexOf(':');
                    OnUserDef(at < 0 ? args : args.Substring(0, at), at < 0 ? "" : args.Substring(at + 1));
                    break;
            }
        }

        public bool IsReusable { get { return false; } }

        public void ProcessRequest(HttpContext context)
        {
            OnInit(context);
            Process();
            var writer = new HtmlTextWriter(context.Response.Output);
            Render(writer);
            writer.Flush();
        }
    }
}
