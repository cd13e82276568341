/*
 * These tests cover changing data through the screen: New and Save with defaults and numbering,
 * field validation, failed writes, Edit, Delete, the status rule for closed vouchers, guest rights
 * and a user-defined event. Each test drives the page with Page.Click and then checks the database
 * directly with Page.Sql. This shows both what the form keeps and what was actually written, or
 * left unwritten.
 */
using Xunit;

public class UpkeepTests
{
    /// <summary>
    /// These are name/value pairs spread into Click's params. They fill VIV_NO, VIV_DATE, REC_DATE
    /// and DUE_DATE, the fields whose absence gives DataMiss below, and choose vendor V002.
    /// </summary>
    private static readonly string[] NewVoucher =
    {
        "Txt_APRHDTM_VEN_CODE", "V002", "Txt_APRHDTM_VIV_NO", "INV-9", "Txt_APRHDTM_VIV_DATE", "2026-12-01",
        "Txt_APRHDTM_REC_DATE", "2026-12-02", "Txt_APRHDTM_DUE_DATE", "2027-01-01",
    };

    [Fact]
    public void NewOpensAnEmptyFormFromTheDefaults()
    {
        // New fills the company, currency, rate and terms from defaults. The vendor name shown is
        // that of V001's vendor, Shanghai Steel Co.
        string html = Page.Click(Page.Open("ZZLiveBlock=DEMO"), "New");
        Assert.Equal("ADDNEW", Page.Field(html, "ZZVIEW_STATUS_CODE"));
        Assert.Equal("", Page.Field(html, "Txt_APRHDTM_AP_NO"));
        Assert.Equal("C01", Page.Field(html, "Txt_APRHDTM_COMP_CODE"));
        Assert.Equal("USD", Page.Field(html, "Txt_APRHDTM_CCY_CODE"));
        Assert.Equal("7.1234", Page.Field(html, "Txt_APRHDTM_XCHG_RATE"));
        Assert.Equal("Shanghai Steel Co.", Page.Field(html, "Txt_VARIABLE_VEN_NAME01"));
        Assert.Equal("NET30", Page.Field(html, "Txt_APRHDTM_PAY_CODE"));
    }

    [Fact]
    public void SavingANewVoucherNumbersItAndStoresItAsDraft()
    {
        // Three vouchers are seeded, so the first saved one is numbered APV000004. Saving stores
        // it as Draft and returns the form to VIEW.
        string html = Page.Click(Page.Click(Page.Open("ZZLiveBlock=DEMO"), "New"), "Save", NewVoucher);
        Assert.Equal("APV000004", Page.Field(html, "Txt_APRHDTM_AP_NO"));
        Assert.Equal("VIEW", Page.Field(html, "ZZVIEW_STATUS_CODE"));
        Assert.Equal("Draft", Page.Field(html, "Txt_APRHDTM_ODTP_STATUS"));
        Assert.Equal("Ningbo Parts Ltd.", Page.Field(html, "Txt_VARIABLE_VEN_NAME01"));
        // The concatenated row is matched only if ZADD_DATE was set, so a missing timestamp makes
        // Sql return "".
        Assert.Equal("ADMIN|HQ|FIN|90|2027-01-01", Page.Sql("SELECT ZADD_USER || '|' || ZSECURITY_CODE1 || '|' || ZSECURITY_CODE2 || '|' || ZSECURITY_RIGHT || '|' || DUE_DATE FROM APRHDTM WHERE AP_NO = 'APV000004' AND ZADD_DATE IS NOT NULL"));
        // The second save takes APV000005, which shows that the counter advances once per saved
        // voucher.
        Assert.Equal("APV000005", Page.Field(Page.Click(Page.Click(html, "New"), "Save", NewVoucher), "Txt_APRHDTM_AP_NO"));
    }

    [Fact]
    public void ASaveThatFailsKeepsTheInputInItsEditStatusAndWritesNothing()
    {
        string html = Page.Click(Page.Click(Page.Open("ZZLiveBlock=DEMO"), "New"), "Save");
        foreach (string field in new[] { "VIV_NO", "VIV_DATE", "REC_DATE", "DUE_DATE" }) Assert.Contains(field + ": DataMiss", html);
        Assert.Equal("ADDNEW", Page.Field(html, "ZZVIEW_STATUS_CODE"));
        // Each unknown code gets its own DataNotFd message naming the value. The form stays in
        // ADDNEW with the typed input kept.
        html = Page.Click(html, "Save", "Txt_APRHDTM_VIV_NO", "INV-9", "Txt_APRHDTM_VIV_DATE", "2026-12-01", "Txt_APRHDTM_REC_DATE", "2026-12-02",
            "Txt_APRHDTM_DUE_DATE", "2027-01-01", "Txt_APRHDTM_COMP_CODE", "C99", "Txt_APRHDTM_ODTP_CODE", "XX", "Txt_APRHDTM_CCY_CODE", "EUR",
            "Txt_APRHDTM_VEN_CODE", "V999", "Txt_APRHDTM_PAY_CODE", "COD");
        foreach (string field in new[] { "COMP_CODE: DataNotFd C99", "ODTP_CODE: DataNotFd XX", "CCY_CODE: DataNotFd EUR", "VEN_CODE: DataNotFd V999", "PAY_CODE: DataNotFd COD" })
            Assert.Contains(field, html);
        Assert.Equal("ADDNEW", Page.Field(html, "ZZVIEW_STATUS_CODE"));
        Assert.Equal("INV-9", Page.Field(html, "Txt_APRHDTM_VIV_NO"));
        // ZZHDKEY has one row here. "3|3" means no voucher was stored and no number was used by
        // the failed saves.
        Assert.Equal("3|3", Page.Sql("SELECT (SELECT COUNT(*) FROM APRHDTM) || '|' || LAST_NO FROM ZZHDKEY"));
        // The trigger makes every insert into APRHDTM fail with that message.
        Page.Sql("CREATE TRIGGER Refuse BEFORE INSERT ON APRHDTM BEGIN SELECT RAISE(ABORT, 'disk is full'); END");
        html = Page.Click(Page.Click(html, "New"), "Save", NewVoucher);
        Assert.Contains("UID02203A: SystemError", html);
        Assert.Contains("disk is full", html);
        // The counter is still 3 after the insert failed, so the number increment was undone
        // together with the failed write.
        Assert.Equal("3|3", Page.Sql("SELECT (SELECT COUNT(*) FROM APRHDTM) || '|' || LAST_NO FROM ZZHDKEY"));
    }

    [Fact]
    public void EditAndSaveStoresTheChangeWithWhoAndWhen()
    {
        string html = Page.Click(Page.Open("ZZLiveBlock=DEMO"), "Edit");
        Assert.Equal("UPDATE", Page.Field(html, "ZZVIEW_STATUS_CODE"));
        html = Page.Click(html, "Save", "Txt_APRHDTM_AP_ODTP_RMKS", "Checked with the vendor");
        Assert.Equal("VIEW", Page.Field(html, "ZZVIEW_STATUS_CODE"));
        Assert.Equal("Checked with the vendor", Page.Field(html, "Txt_APRHDTM_AP_ODTP_RMKS"));
        // The row must carry ZCHG_DATE and ZCHG_USER ADMIN, showing who changed it and that a
        // change time was stored.
        Assert.Equal("Checked with the vendor|ADMIN", Page.Sql("SELECT AP_ODTP_RMKS || '|' || ZCHG_USER FROM APRHDTM WHERE AP_NO = 'APV000001' AND ZCHG_DATE IS NOT NULL"));
    }

    [Fact]
    public void DeleteRemovesTheVoucherAndItsLinesThenShowsTheNext()
    {
        string html = Page.Click(Page.Open("ZZLiveBlock=DEMO"), "Delete");
        Assert.Equal("APV000002", Page.Field(html, "Txt_APRHDTM_AP_NO"));
        // The sum is 0 only if both the header and its lines in APRDTLM are gone.
        Assert.Equal("0", Page.Sql("SELECT (SELECT COUNT(*) FROM APRHDTM WHERE AP_NO = 'APV000001') + (SELECT COUNT(*) FROM APRDTLM WHERE AP_NO = 'APV000001')"));
    }

    [Fact]
    public void AClosedVoucherCanBeNeitherChangedNorDeleted()
    {
        // Last shows APV000003, the voucher in status Closed.
        string html = Page.Click(Page.Click(Page.Open("ZZLiveBlock=DEMO"), "Last"), "Edit");
        html = Page.Click(html, "Save", "Txt_APRHDTM_AP_ODTP_RMKS", "Reopened");
        Assert.Contains("ODTP_STATUS: UPDATE is not allowed in status Closed", html);
        Assert.Equal("UPDATE", Page.Field(html, "ZZVIEW_STATUS_CODE"));
        Assert.Equal("Reopened", Page.Field(html, "Txt_APRHDTM_AP_ODTP_RMKS"));
        // Cancel leaves edit mode, and Last brings APV000003 back in view so that Delete can be
        // tried on it.
        html = Page.Click(Page.Click(html, "Cancel"), "Last");
        Assert.Contains("ODTP_STATUS: DELETE is not allowed in status Closed", Page.Click(html, "Delete"));
        // The remark and the single detail line of APV000003 are unchanged after both refusals.
        Assert.Equal("Closed last month|1", Page.Sql("SELECT AP_ODTP_RMKS || '|' || (SELECT COUNT(*) FROM APRDTLM WHERE AP_NO = 'APV000003') FROM APRHDTM WHERE AP_NO = 'APV000003'"));
    }

    [Fact]
    public void AGuestMayNeitherAddNorChangeNorDelete()
    {
        // All three actions start from the same opened page, so each one is tried on APV000001.
        string html = Page.Open("ZZLiveBlock=GUEST");
        Assert.Contains("NotAddnewRight", Page.Click(Page.Click(html, "New"), "Save", NewVoucher));
        Assert.Contains("NotUpdateRight", Page.Click(Page.Click(html, "Edit"), "Save", "Txt_APRHDTM_AP_ODTP_RMKS", "Changed"));
        Assert.Contains("NotDeleteRight", Page.Click(html, "Delete"));
        // Nothing was written: three vouchers, counter 3, and APV000001's remark unchanged.
        Assert.Equal("3|3|Steel plates", Page.Sql("SELECT (SELECT COUNT(*) FROM APRHDTM) || '|' || LAST_NO || '|' || (SELECT AP_ODTP_RMKS FROM APRHDTM WHERE AP_NO = 'APV000001') FROM ZZHDKEY"));
    }

    [Fact]
    public void AUserDefinedEventReachesUserDefineAndShowsTheVoucherAgain()
    {
        Page.Open("ZZLiveBlock=DEMO");
        // The request is built by hand to send the event APPROVE:ALL while the posted view status
        // is UPDATE. The page comes back in VIEW showing APV000002.
        string html = Page.Request("ZZLiveBlock=DEMO&ZZEventArgs=APPROVE:ALL&ZZEventStatus=VIEW&IsPostBack=1&ZZVIEW_STATUS_CODE=UPDATE&Txt_APRHDTM_AP_NO=APV000002");
        Assert.Equal("VIEW", Page.Field(html, "ZZVIEW_STATUS_CODE"));
        Assert.Equal("APV000002", Page.Field(html, "Txt_APRHDTM_AP_NO"));
        Assert.DoesNotContain("<li>", html);
    }
}
