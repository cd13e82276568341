/*
 * These tests open the voucher screen through Page with a given ZZLiveBlock and read the resulting
 * HTML back with Page.Field and Page.Browser. Every test starts with Page.Open, which deletes the
 * database file before its request, so no test depends on rows left by another. Navigation tests
 * chain Page.Click calls. Each click posts the form fields of the previous page, so every step
 * continues from the voucher the last page showed.
 */
using System.Text.RegularExpressions;
using Xunit;

public class BrowseTests
{
    [Fact]
    public void OpenShowsTheFirstVoucherWithItsVendorRateAndTotals()
    {
        string html = Page.Open("ZZLiveBlock=DEMO");
        Assert.Equal("APV000001", Page.Field(html, "Txt_APRHDTM_AP_NO"));
        Assert.Equal("Shanghai Steel Co.", Page.Field(html, "Txt_VARIABLE_VEN_NAME01"));
        Assert.Equal("7.1234", Page.Field(html, "Txt_APRHDTM_XCHG_RATE"));
        Assert.Equal("1500", Page.Field(html, "Txt_VARIABLE_AP_DR_AMT"));
        Assert.Equal("1300.5", Page.Field(html, "Txt_VARIABLE_AP_CR_AMT"));
        // The three amounts fit together: 1500 − 1300.5 = 199.5, the debit total less the credit
        // total asserted just above.
        Assert.Equal("199.5", Page.Field(html, "Txt_VARIABLE_DIFF_DET_AMT"));
        Assert.Contains("<td>Voucher No.</td>", html);
        Assert.Contains("<td>Bank Reference</td>", html);
        Assert.Contains(">Next</button>", html);
        Assert.Contains("name=\"Txt_Lookup\"", html);
        Assert.Contains("<span id=\"Txt_APRHDTM_UZADD_USER\">ADMIN</span>", html);
        // Browser rows are counted by their Pick buttons, and the demo data holds three vouchers,
        // APV000001 to APV000003.
        Assert.Equal(3, Regex.Matches(html, ">Pick</button>").Count);
    }

    [Fact]
    public void ALinkOpensThatVoucher()
    {
        string html = Page.Open("ZZLiveBlock=DEMO&lnk_APRHDTM_AP_NO=APV000002");
        Assert.Equal("APV000002", Page.Field(html, "Txt_APRHDTM_AP_NO"));
        Assert.Equal("Ningbo Parts Ltd.", Page.Field(html, "Txt_VARIABLE_VEN_NAME01"));
    }

    [Fact]
    public void TheToolbarMovesThroughTheVouchersInOrderAndStopsAtEitherEnd()
    {
        string html = Page.Open("ZZLiveBlock=DEMO");
        html = Page.Click(html, "Next");
        Assert.Equal("APV000002", Page.Field(html, "Txt_APRHDTM_AP_NO"));
        // The first Next reaches APV000003 and the second tries to go past it. The page then
        // reports DataEOF for AP_NO but still shows APV000003.
        html = Page.Click(Page.Click(html, "Next"), "Next");
        Assert.Contains("AP_NO: DataEOF", html);
        Assert.Equal("APV000003", Page.Field(html, "Txt_APRHDTM_AP_NO"));
        html = Page.Click(html, "Previous");
        Assert.Equal("APV000002", Page.Field(html, "Txt_APRHDTM_AP_NO"));
        // At the first voucher, Previous has nowhere to go. The page gives DataBOF and stays on
        // APV000001.
        html = Page.Click(Page.Click(html, "First"), "Previous");
        Assert.Contains("AP_NO: DataBOF", html);
        Assert.Equal("APV000001", Page.Field(html, "Txt_APRHDTM_AP_NO"));
        html = Page.Click(html, "Last");
        Assert.Equal("APV000003", Page.Field(html, "Txt_APRHDTM_AP_NO"));
        html = Page.Click(html, "Cancel");
        Assert.Equal("APV000001", Page.Field(html, "Txt_APRHDTM_AP_NO"));
    }

    [Fact]
    public void OrderByAscOffReversesTheOrderAndAnEmptyTableIsBlank()
    {
        string html = Page.Open("ZZLiveBlock=DEMO");
        // The setting is written after Open, because Open deletes the database file and would wipe
        // a row inserted earlier. The following Click then reads it.
        Page.Sql("INSERT INTO ZZSETTING VALUES ('ZZOrderByAsc', 'NO')");
        html = Page.Click(html, "First");
        Assert.Equal("APV000003", Page.Field(html, "Txt_APRHDTM_AP_NO"));
        html = Page.Click(html, "Next");
        Assert.Equal("APV000002", Page.Field(html, "Txt_APRHDTM_AP_NO"));
        // With every voucher deleted, any move finds no row, so Last reports DataBlank.
        Page.Sql("DELETE FROM APRHDTM");
        Assert.Contains("AP_NO: DataBlank", Page.Click(html, "Last"));
    }

    [Fact]
    public void ABlockThatIsNotSignedOnSeesNotAccessRightAndNoVoucher()
    {
        // NOBODY is not signed on. The page shows the error, no voucher and no browser rows, since
        // no Pick button is found.
        string html = Page.Open("ZZLiveBlock=NOBODY");
        Assert.Contains("UID02203A: NotAccessRight", html);
        Assert.Equal("", Page.Field(html, "Txt_APRHDTM_AP_NO"));
        Assert.DoesNotContain(">Pick</button>", html);
    }
}
