// Plays the Ixlelin framework page's part: serves UID02203A on http://127.0.0.1:8080/ and no more.
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Web;
using Ixlelin.UserPanel;

public static class Host
{
    /// <summary>
    /// Serves requests one at a time, forever: each one is turned into a System.Web HttpContext and
    /// handed to the page handler, and what the handler writes becomes the response body.
    /// </summary>
    public static void Main()
    {
        var listener = new HttpListener();
        listener.Prefixes.Add("http://127.0.0.1:8080/");
        listener.Start();
        Console.WriteLine("UID02203A: open http://127.0.0.1:8080/UID02203A?ZZLiveBlock=DEMO");
        while (true)
        {
            HttpListenerContext http = listener.GetContext();
            string query = http.Request.Url.Query.TrimStart('?');
            using (var reader = new StreamReader(http.Request.InputStream, Encoding.UTF8))
            {
                string body = reader.ReadToEnd();
                // Posted form fields are merged into the query string so the handler reads both
                // alike, e.g. query "ZZLiveBlock=DEMO" with body "A=1" gives
                // "ZZLiveBlock=DEMO&A=1".
                if (body != "") query = query == "" ? body : query + "&" + body;
            }
            var writer = new StringWriter();
            var ctx = new HttpContext(new HttpRequest("", http.Request.Url.GetLeftPart(UriPartial.Path), query), new HttpResponse(writer));
            // Set before the handler runs, so code that reads HttpContext.Current sees this
            // request.
            HttpContext.Current = ctx;
            string text;
            // If the handler throws, the response gets status 500 and the exception message
            // replaces the page.
            try { new UID02203AUI().ProcessRequest(ctx); text = writer.ToString(); }
            catch (Exception ex) { http.Response.StatusCode = 500; text = ex.Message; }
            byte[] page = Encoding.UTF8.GetBytes(text);
            http.Response.ContentType = "text/html; charset=utf-8";
            http.Response.OutputStream.Write(page, 0, page.Length);
            http.Response.Close();
        }
    }
}
