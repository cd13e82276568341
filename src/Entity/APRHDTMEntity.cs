/*
 * Carries one write-off voucher header as get/set properties over private fields, with no logic
 * between them. The strings start empty and the numbers start at zero, while the DateTime fields
 * keep the type's default, so a new instance holds no nulls until a caller assigns one. The
 * setters store whatever they receive without checks, so callers must handle any validation and
 * keep fields consistent with each other, such as CCY_CODE with XCHG_RATE.
 */
namespace Ixlelin.Entity{

using System;
using Dot.StreamObject;

// APRHDTM: 采购未付款项冲销单头 (AP write-off voucher header)
public class APRHDTMEntity:EntityObject{

    /// <summary>
    /// Has the same name as the AP_NO field in APRDTLMEntity.
    /// </summary>
    private string _AP_NO="";
    private string _COMP_CODE="";
    private string _ODTP_STATUS="";
    private string _ODTP_CODE="";
    private string _CCY_CODE="";
    /// <summary>
    /// Defaults to 0 rather than 1, so code that multiplies an amount by this rate before it is set
    /// gets zero.
    /// </summary>
    private decimal _XCHG_RATE=0;
    private string _VEN_CODE="";
    private string _VIV_NO="";
    /// <summary>
    /// Has no initializer, so VIV_DATE, REC_DATE, DUE_DATE, ZADD_DATE and ZCHG_DATE read as
    /// DateTime.MinValue until set, which is how an unset date shows.
    /// </summary>
    private DateTime _VIV_DATE;
    private DateTime _REC_DATE;
    private string _PAY_CODE="";
    private DateTime _DUE_DATE;
    private string _AP_ODTP_RMKS="";
    private DateTime _ZADD_DATE;
    private string _ZADD_USER="";
    private DateTime _ZCHG_DATE;
    private string _ZCHG_USER="";
    /// <summary>
    /// The six security code strings start empty and ZSECURITY_RIGHT starts at 0, and nothing in
    /// this class ties them together.
    /// </summary>
    private string _ZSECURITY_CODE1="";
    private string _ZSECURITY_CODE2="";
    private string _ZSECURITY_CODE3="";
    private string _ZSECURITY_CODE4="";
    private string _ZSECURITY_CODE5="";
    private string _ZSECURITY_CODE6="";
    private int _ZSECURITY_RIGHT=0;

    public string AP_NO
    {get { return _AP_NO;}set { _AP_NO= value; }}

    public string COMP_CODE
    {get { return _COMP_CODE;}set { _COMP_CODE= value; }}

    public string ODTP_STATUS
    {get { return _ODTP_STATUS;}set { _ODTP_STATUS= value; }}

    public string ODTP_CODE
    {get { return _ODTP_CODE;}set { _ODTP_CODE= value; }}

    public string CCY_CODE
    {get { return _CCY_CODE;}set { _CCY_CODE= value; }}

    public decimal XCHG_RATE
    {get { return _XCHG_RATE;}set { _XCHG_RATE= value; }}

    public string VEN_CODE
    {get { return _VEN_CODE;}set { _VEN_CODE= value; }}

    public string VIV_NO
    {get { return _VIV_NO;}set { _VIV_NO= value; }}

    public DateTime VIV_DATE
    {get { return _VIV_DATE;}set { _VIV_DATE= value; }}

    public DateTime REC_DATE
    {get { return _REC_DATE;}set { _REC_DATE= value; }}

    public string PAY_CODE
    {get { return _PAY_CODE;}set { _PAY_CODE= value; }}

    public DateTime DUE_DATE
    {get { return _DUE_DATE;}set { _DUE_DATE= value; }}

    public string AP_ODTP_RMKS
    {get { return _AP_ODTP_RMKS;}set { _AP_ODTP_RMKS= value; }}

    public DateTime ZADD_DATE
    {get { return _ZADD_DATE;}set { _ZADD_DATE= value; }}

    public string ZADD_USER
    {get { return _ZADD_USER;}set { _ZADD_USER= value; }}

    public DateTime ZCHG_DATE
    {get { return _ZCHG_DATE;}set { _ZCHG_DATE= value; }}

    public string ZCHG_USER
    {get { return _ZCHG_USER;}set { _ZCHG_USER= value; }}

    public string ZSECURITY_CODE1
    {get { return _ZSECURITY_CODE1;}set { _ZSECURITY_CODE1= value; }}

    public string ZSECURITY_CODE2
    {get { return _ZSECURITY_CODE2;}set { _ZSECURITY_CODE2= value; }}

    public string ZSECURITY_CODE3
    {get { return _ZSECURITY_CODE3;}set { _ZSECURITY_CODE3= value; }}

    public string ZSECURITY_CODE4
    {get { return _ZSECURITY_CODE4;}set { _ZSECURITY_CODE4= value; }}

    public string ZSECURITY_CODE5
    {get { return _ZSECURITY_CODE5;}set { _ZSECURITY_CODE5= value; }}

    public string ZSECURITY_CODE6
    {get { return _ZSECURITY_CODE6;}set { _ZSECURITY_CODE6= value; }}

    public int ZSECURITY_RIGHT
    {get { return _ZSECURITY_RIGHT;}set { _ZSECURITY_RIGHT= value; }}
}
}
