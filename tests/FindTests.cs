/*
 * These tests cover the ways of reaching a voucher other than the toolbar: quick find over any
 * column or over one chosen column, picking a browser row, and refresh. They also call Search
 * directly on UID02203AM. The page tests work on HTML through Page. The Search test opens its own
 * StreamContext on the database that Page.Open rebuilt, and it builds each logic object with the
 * Logic helper.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using Dot.StreamObject;
using Ixlelin.Framework.Business;
using Ixlelin.Framework.Util;
using Ixlelin.UserPanel;
using Xunit;

public class FindTests
{
    [Fact]
    public void QuickFindLooksInAnyColumnShowsTheFirstMatchAndFiltersTheBrowser()
    {
        string html = Page.Open("ZZLiveBlock=DEMO");
        Assert.DoesNotContain("<select", html);
        // The extra arguments to Click are name/value pairs that overwrite posted fields. "parts"
        // finds only APV000002, the voucher whose vendor is Ningbo Parts Ltd., so the browser
        // lists just that one.
        html = Page.Click(html, "Find", "Txt_Lookup", "parts");
        Assert.Equal("APV000002", Page.Field(html, "Txt_APRHDTM_AP_NO"));
        Assert.Equal("APV000002", Page.Browser(html));
        // V001 is the vendor of APV000001 and APV000003. The form shows the first match and the
        // browser keeps both.
        html = Page.Click(html, "Find", "Txt_Lookup", "V001");
        Assert.Equal("APV000001", Page.Field(html, "Txt_APRHDTM_AP_NO"));
        Assert.Equal("APV000001,APV000003", Page.Browser(html));
        // After Next shows APV000002, a search that matches nothing leaves that voucher on screen
        // but empties the browser.
        html = Page.Click(Page.Click(html, "Next"), "Find", "Txt_Lookup", "no such text");
        Assert.Equal("APV000002", Page.Field(html, "Txt_APRHDTM_AP_NO"));
        Assert.Equal("", Page.Browser(html));
    }

    [Fact]
    public void WithAnyColumnOffTheChosenColumnIsSearched()
    {
        Page.Open("ZZLiveBlock=DEMO");
        // The setting is inserted after Open, since Open deletes the database. Request is then
        // used instead of Open so that the row survives.
        Page.Sql("INSERT INTO ZZSETTING VALUES ('ZZLOOKUP_ANY_COLUMN', 'NO')");
        string html = Page.Request("ZZLiveBlock=DEMO");
        Assert.Contains("<option value=\"APRHDTM.VEN_CODE\">Vendor</option>", html);
        Assert.DoesNotContain("ZZLOOKUP_ANY_COLUMN", html);
        // Without a chosen column, the search for V002 matches nothing. APV000001 stays shown and
        // the browser is empty.
        html = Page.Click(html, "Find", "Txt_Lookup", "V002");
        Assert.Equal("APV000001", Page.Field(html, "Txt_APRHDTM_AP_NO"));
        Assert.Equal("", Page.Browser(html));
        html = Page.Click(html, "Find", "Txt_Lookup", "V002", "Txt_Quick_Field", "APRHDTM.VEN_CODE");
        Assert.Equal("APV000002", Page.Field(html, "Txt_APRHDTM_AP_NO"));
        Assert.Equal("APV000002", Page.Browser(html));
    }

    [Fact]
    public void PickShowsTheVoucherOfThatRow()
    {
        string html = Page.Open("ZZLiveBlock=DEMO");
        Assert.Contains("ZZEventOpts=" + Convert.ToBase64String(Encoding.UTF8.GetBytes("AP_NO=APV000003")), html);
        // The Base64 text is escaped before going into the query string, because a '+' in it would
        // otherwise be read back as a space.
        html = Page.Request("ZZLiveBlock=DEMO&ZZEventArgs=PICKUP&ZZEventStatus=VIEW&IsPostBack=1&ZZEventOpts="
            + Uri.EscapeDataString(Convert.ToBase64String(Encoding.UTF8.GetBytes("AP_NO=APV000003"))));
        Assert.Equal("APV000003", Page.Field(html, "Txt_APRHDTM_AP_NO"));
        Assert.Equal("Closed", Page.Field(html, "Txt_APRHDTM_ODTP_STATUS"));
    }

    [Fact]
    public void RefreshBringsBackTheLookupAndTheShownVoucherFromThePanels()
    {
        string html = Page.Click(Page.Open("ZZLiveBlock=DEMO"), "Find", "Txt_Lookup", "parts");
        // The posted lookup and AP_NO text boxes are blanked here. The restored values must
        // therefore come from the panel hidden fields that Click also posts.
        html = Page.Click(html, "Refresh", "Txt_Lookup", "", "Txt_APRHDTM_AP_NO", "");
        Assert.Equal("APV000002", Page.Field(html, "Txt_APRHDTM_AP_NO"));
        Assert.Equal("parts", Page.Field(html, "Txt_Lookup"));
        Assert.Equal("APV000002", Page.Browser(html));
    }

    [Fact]
    public void SearchGivesTheMatchingRowsOfTheQueryWithTheirKeysToThoseWithAccess()
    {
        Page.Open("ZZLiveBlock=DEMO");
        // The recursive query yields i = 10 to 20, which adds 11 vouchers, APV000010 to APV000020,
        // to the three seeded ones.
        Page.Sql("WITH RECURSIVE n(i) AS (SELECT 10 UNION ALL SELECT i + 1 FROM n WHERE i < 20) INSERT INTO APRHDTM (AP_NO) SELECT 'APV0000' || i FROM n");
        // This StreamContext is shared by every Logic object below and is closed in the finally
        // block, so the database is released even when an assertion fails.
        var trans = new StreamContext(ZZGeneral.DbName());
        trans.Writeable = true;
        try
        {
            var args = new XEventArgs { Top = 5 };
            // T and V keys with the same number pair a column with the value it must hold. V001
            // alone matches APV000001 and APV000003, but APV000003 is Closed, so adding Draft
            // leaves one row.
            args.Data["T1"] = "APRHDTM.VEN_CODE";
            args.Data["V1"] = "V001";
            args.Data["T2"] = "APRHDTM.ODTP_STATUS";
            args.Data["V2"] = "Draft";
            DataTable wxf = Logic(trans, "ADMIN").Search(args, new UID02203AE()).Wxf;
            Assert.Equal(new[] { "AP_NO", "COMP_CODE", "ODTP_STATUS", "VEN_CODE", "VEN_NAME01", "VIV_NO", "DUE_DATE", "PK_DATA" },
                wxf.Columns.Cast<DataColumn>().Select(c => c.ColumnName));
            Assert.Equal(1, wxf.Rows.Count);
            Assert.Equal("Shanghai Steel Co.", wxf.Rows[0]["VEN_NAME01"]);
            // PK_DATA holds the row key in the same Base64 "AP_NO=value" form that the page's
            // ZZEventOpts uses for Pick.
            Assert.Equal(ZZGeneral.Base64Encoder("AP_NO=APV000001"), wxf.Rows[0]["PK_DATA"]);
            Assert.Equal(6, Logic(trans, "ADMIN").Search(new XEventArgs { Top = 5 }, new UID02203AE()).Wxf.Rows.Count);
            // 14 rows are the 3 seeded vouchers plus the 11 inserted, all within a Top of 20.
            Assert.Equal(14, Logic(trans, "ADMIN").Search(new XEventArgs { Top = 20 }, new UID02203AE()).Wxf.Rows.Count);
            // A block without access gets its refusal back as a single entry in Exceptions instead
            // of an exception being thrown.
            UID02203AE denied = Logic(trans, "NOBODY").Search(args, new UID02203AE());
            Assert.Equal("NotAccessRight", denied.Exceptions.Single().Logistic);
        }
        finally
        {
            trans.Close();
        }
    }

    /// <summary>
    /// Each call builds a new UID02203AM on the given transaction, under block DEMO, and calls
    /// Initialize before returning it. Every Search here therefore runs on an initialized object.
    /// </summary>
    private static UID02203AM Logic(StreamContext trans, string logonId)
    {
        var logic = new UID02203AM { Trans = trans, ZZLiveBlock = "DEMO", ZZLOGON_ID = logonId };
        logic.Initialize();
        return logic;
    }
}
