using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Web;
using Ixlelin.UserPanel;
using Mono.Data.Sqlite;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Drives UID02203A as the page does: a request through UID02203AUI.ProcessRequest, the form's fields posted back.
public static class Page
{
    /// <summary>
    /// Every test uses this one file, which is why parallel test runs are turned off for the
    /// assembly.
    /// </summary>
    public static string Db { get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ixlelin.db"); } }

    // A fresh database from the scripts, then the screen opened with this query.
    public static string Open(string query)
    {
        // With the file gone, the next request builds a fresh database from the scripts.
        File.Delete(Db);
        return Request(query);
    }

    public static string Request(string query)
    {
        var writer = new StringWriter();
        // HttpContext.Current is set before ProcessRequest so the screen can reach this request
        // through it.
        var ctx = new HttpContext(new HttpRequest("", "http://127.0.0.1:8080/UID02203A", query), new HttpResponse(writer));
        HttpContext.Current = ctx;
        new UID02203AUI().ProcessRequest(ctx);
        return writer.ToString();
    }

    // Presses the button (or follows the link) with that caption, posting the form with the given fields changed.
    public static string Click(string html, string caption, params string[] fields)
    {
        // The caption goes into the pattern unescaped, so captions must not contain regex
        // metacharacters.
        var link = Regex.Match(html, "<a href=\"([^\"]*)\">" + caption + "</a>");
        // A link is followed on its own, without posting the form.
        if (link.Success) return Request(Query(link.Groups[1].Value));
        var button = Regex.Match(html, "<button type=\"submit\" formaction=\"([^\"]*)\">" + caption + "</button>");
        Assert.True(button.Success, caption + " is not there to press");
        var form = Fields(html);
        // Fields come in name/value pairs. An odd count throws on the missing value.
        for (int i = 0; i < fields.Length; i += 2) form[fields[i]] = fields[i + 1];
        // Every field found on the page is posted, and the pairs given override their values.
        return Request(Query(button.Groups[1].Value) + "&" + string.Join("&", form.Select(f => f.Key + "=" + HttpUtility.UrlEncode(f.Value))));
    }

    private static string Query(string url)
    {
        // Keeps what follows the first '?'. A URL without '?' throws.
        return HttpUtility.HtmlDecode(url).Split(new[] { '?' }, 2)[1];
    }

    private static Dictionary<string, string> Fields(string html)
    {
        var form = new Dictionary<string, string>();
        // '.' does not match newlines, so a select is only read when its markup up to the selected
        // option sits on one line.
        foreach (Match m in Regex.Matches(html, "<input type=\"(?:text|hidden)\" name=\"([^\"]*)\" value=\"([^\"]*)\"|<textarea name=\"([^\"]*)\"[^>]*>([^<]*)<|<select name=\"([^\"]*)\">.*?<option value=\"([^\"]*)\" selected>"))
        {
            // Groups 1/2, 3/4 or 5/6 hold name and value, depending on which alternative matched.
            int at = m.Groups[1].Success ? 1 : m.Groups[3].Success ? 3 : 5;
            // A name that appears again overwrites the earlier value.
            form[HttpUtility.HtmlDecode(m.Groups[at].Value)] = HttpUtility.HtmlDecode(m.Groups[at + 1].Value);
        }
        return form;
    }

    // The value a field shows ("" where the page has no such field).
    public static string Field(string html, string name)
    {
        return Fields(html).TryGetValue(name, out string value) ? value : "";
    }

    // The first column of each row of the data browser, joined by commas.
    public static string Browser(string html)
    {
        return string.Join(",", Regex.Matches(html, ">Pick</button> </td><td>([^<]*)</td>").Cast<Match>().Select(m => m.Groups[1].Value));
    }

    // Runs a statement on the database; gives the first value it returns, "" for none.
    public static string Sql(string sql)
    {
        using (var connection = new SqliteConnection("Data Source=" + Db))
        {
            connection.Open();
            // ExecuteScalar gives null when there is no row, and Convert.ToString turns that into
            // "".
            return Convert.ToString(new SqliteCommand(sql, connection).ExecuteScalar());
        }
    }
}
