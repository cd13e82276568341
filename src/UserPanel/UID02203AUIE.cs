/*
 * Holds one record for the panel: properties marked with AttributeMapping to table APRHDTM
 * columns, four marked under "VARIABLE", plus status, security and audit fields without mapping.
 * The controller passes instances between view and model and decides whether to accept one by
 * reading DATA_STATUS_CODE and the Exceptions list. String fields start as "", decimals as 0, and
 * the DateTime fields as DateTime.MinValue, since they have no initializer.
 */
namespace Ixlelin.UserPanel{

using System;
using System.Collections.Generic;
using Dot.StreamObject;

public class UID02203AE:EntityObject{

#region Members

    private string _AP_NO="";

    private string _COMP_CODE="";

    private string _ODTP_STATUS="";

    private string _ODTP_CODE="";

    private string _CCY_CODE="";

    private decimal _XCHG_RATE=0;

    private string _VEN_CODE="";

    private string _VEN_NAME01="";

    private string _VIV_NO="";

    /// <summary>
    /// With no initializer, VIV_DATE, REC_DATE and DUE_DATE read as DateTime.MinValue until
    /// something assigns them.
    /// </summary>
    private DateTime _VIV_DATE;

    private DateTime _REC_DATE;

    private string _PAY_CODE="";

    private DateTime _DUE_DATE;

    private string _AP_ODTP_RMKS="";

    private decimal _AP_DR_AMT=0;

    private decimal _AP_CR_AMT=0;

    private decimal _DIFF_DET_AMT=0;

    /// <summary>
    /// Public field that starts empty; the controller counts an empty list as success before
    /// committing or replacing the view's entity.
    /// </summary>
    public List<LogisticException> Exceptions=new List<LogisticException>();
    private string _DATA_ATVT_CODE="";
    /// <summary>
    /// Starts as "Unproven"; the controller accepts a retrieved entity only when this reads
    /// "Verified", so a fresh entity is never taken as a retrieve result.
    /// </summary>
    private string _DATA_STATUS_CODE="Unproven";
    private string _ATVT_CODE="";
    private string _P_DATA="";
    /// <summary>
    /// Each entity creates its own Wxf instance, so two entities never share one unless the setter
    /// assigns it.
    /// </summary>
    private Wxf _Wxf=new Wxf();
    private string _USECURITY_CODE1="";
    private string _USECURITY_CODE2="";
    private string _USECURITY_CODE3="";
    private string _USECURITY_CODE4="";
    private string _USECURITY_CODE5="";
    private string _USECURITY_CODE6="";
    private int _USECURITY_RIGHT=50;
    /// <summary>
    /// Add and change dates are kept as strings, not DateTime, so they carry whatever text is
    /// assigned.
    /// </summary>
    private string _UZADD_DATE="";
    private string _UZADD_USER="";
    private string _UZCHG_DATE="";
    private string _UZCHG_USER="";

#endregion

#region Constructors



    /// <summary>
    /// Leaves every field at its initializer value.
    /// </summary>
    public UID02203AE():base(){
    }

#endregion

#region Properties
//01. 绑定属性（属性已定义好，可在后期直接使用属性) - AP_NO,COMP_CODE,ODTP_STATUS,ODTP_CODE,CCY_CODE,XCHG_RATE,VEN_CODE,VEN_NAME01,VIV_NO,VIV_DATE,REC_DATE,PAY_CODE,DUE_DATE,AP_ODTP_RMKS,AP_DR_AMT,AP_CR_AMT,DIFF_DET_AMT

    [AttributeMapping(TableName= "APRHDTM",ColumnName= "AP_NO")]
    public string AP_NO
    {get { return _AP_NO;}set { _AP_NO= value; }}

    [AttributeMapping(TableName= "APRHDTM",ColumnName= "COMP_CODE")]
    public string COMP_CODE
    {get { return _COMP_CODE;}set { _COMP_CODE= value; }}

    [AttributeMapping(TableName= "APRHDTM",ColumnName= "ODTP_STATUS")]
    public string ODTP_STATUS
    {get { return _ODTP_STATUS;}set { _ODTP_STATUS= value; }}

    [AttributeMapping(TableName= "APRHDTM",ColumnName= "ODTP_CODE")]
    public string ODTP_CODE
    {get { return _ODTP_CODE;}set { _ODTP_CODE= value; }}

    [AttributeMapping(TableName= "APRHDTM",ColumnName= "CCY_CODE")]
    public string CCY_CODE
    {get { return _CCY_CODE;}set { _CCY_CODE= value; }}

    [AttributeMapping(TableName= "APRHDTM",ColumnName= "XCHG_RATE")]
    public decimal XCHG_RATE
    {get { return _XCHG_RATE;}set { _XCHG_RATE= value; }}

    [AttributeMapping(TableName= "APRHDTM",ColumnName= "VEN_CODE")]
    public string VEN_CODE
    {get { return _VEN_CODE;}set { _VEN_CODE= value; }}

    /// <summary>
    /// VEN_NAME01 is mapped under table name "VARIABLE" instead of APRHDTM, as are the three amount
    /// properties further down.
    /// </summary>
    [AttributeMapping(TableName= "VARIABLE",ColumnName= "VEN_NAME01")]
    public string VEN_NAME01
    {get { return _VEN_NAME01;}set { _VEN_NAME01= value; }}

    [AttributeMapping(TableName= "APRHDTM",ColumnName= "VIV_NO")]
    public string VIV_NO
    {get { return _VIV_NO;}set { _VIV_NO= value; }}

    [AttributeMapping(TableName= "APRHDTM",ColumnName= "VIV_DATE")]
    public DateTime VIV_DATE
    {get { return _VIV_DATE;}set { _VIV_DATE= value; }}

    [AttributeMapping(TableName= "APRHDTM",ColumnName= "REC_DATE")]
    public DateTime REC_DATE
    {get { return _REC_DATE;}set { _REC_DATE= value; }}

    [AttributeMapping(TableName= "APRHDTM",ColumnName= "PAY_CODE")]
    public string PAY_CODE
    {get { return _PAY_CODE;}set { _PAY_CODE= value; }}

    [AttributeMapping(TableName= "APRHDTM",ColumnName= "DUE_DATE")]
    public DateTime DUE_DATE
    {get { return _DUE_DATE;}set { _DUE_DATE= value; }}

    [AttributeMapping(TableName= "APRHDTM",ColumnName= "AP_ODTP_RMKS")]
    public string AP_ODTP_RMKS
    {get { return _AP_ODTP_RMKS;}set { _AP_ODTP_RMKS= value; }}

    [AttributeMapping(TableName= "VARIABLE",ColumnName= "AP_DR_AMT")]
    public decimal AP_DR_AMT
    {get { return _AP_DR_AMT;}set { _AP_DR_AMT= value; }}

    [AttributeMapping(TableName= "VARIABLE",ColumnName= "AP_CR_AMT")]
    public decimal AP_CR_AMT
    {get { return _AP_CR_AMT;}set { _AP_CR_AMT= value; }}

    /// <summary>
    /// DIFF_DET_AMT is a plain stored value; nothing in this class works it out from AP_DR_AMT and
    /// AP_CR_AMT.
    /// </summary>
    [AttributeMapping(TableName= "VARIABLE",ColumnName= "DIFF_DET_AMT")]
    public decimal DIFF_DET_AMT
    {get { return _DIFF_DET_AMT;}set { _DIFF_DET_AMT= value; }}



    /// <summary>
    /// DATA_STATUS_CODE and the properties after it carry no AttributeMapping, unlike the record
    /// fields above.
    /// </summary>
    public string DATA_STATUS_CODE
    {get { return _DATA_STATUS_CODE;}set { _DATA_STATUS_CODE= value; }}

    public string DATA_ATVT_CODE
    {get { return _DATA_ATVT_CODE;}set { _DATA_ATVT_CODE= value; }}

    public string ATVT_CODE
    {get { return _ATVT_CODE;}set { _ATVT_CODE= value; }}

    public string P_DATA
    {get { return _P_DATA;}set { _P_DATA= value; }}

    public Wxf Wxf
    {get { return _Wxf;}set { _Wxf= value; }}
    /// <summary>
    /// Worked out on every read and has no setter: for AP_NO "A1" it returns the Base64 form of
    /// "AP_NO=A1", the same name=value shape that the controller's PICKUP branch splits on '='.
    /// </summary>
    public string PK_DATA{
    get{
       return Ixlelin.Framework.Util.ZZGeneral.Base64Encoder("AP_NO=" + AP_NO );
    }
    }

    public string USECURITY_CODE1
    {get { return _USECURITY_CODE1;}set { _USECURITY_CODE1= value; }}

    public string USECURITY_CODE2
    {get { return _USECURITY_CODE2;}set { _USECURITY_CODE2= value; }}

    public string USECURITY_CODE3
    {get { return _USECURITY_CODE3;}set { _USECURITY_CODE3= value; }}

    public string USECURITY_CODE4
    {get { return _USECURITY_CODE4;}set { _USECURITY_CODE4= value; }}

    public string USECURITY_CODE5
    {get { return _USECURITY_CODE5;}set { _USECURITY_CODE5= value; }}

    public string USECURITY_CODE6
    {get { return _USECURITY_CODE6;}set { _USECURITY_CODE6= value; }}

    public int USECURITY_RIGHT
    {get { return _USECURITY_RIGHT;}set { _USECURITY_RIGHT= value; }}

    public string UZADD_DATE
    {get { return _UZADD_DATE;}set { _UZADD_DATE= value; }}

    public string UZADD_USER
    {get { return _UZADD_USER;}set { _UZADD_USER= value; }}

    public string UZCHG_DATE
    {get { return _UZCHG_DATE;}set { _UZCHG_DATE= value; }}

    public string UZCHG_USER
    {get { return _UZCHG_USER;}set { _UZCHG_USER= value; }}

#endregion
}
}
