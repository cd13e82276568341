/*
 * Carries one write-off voucher line as get/set properties over private fields, and shares the
 * AP_NO field name with APRHDTMEntity.
 */
namespace Ixlelin.Entity{

using System;
using Dot.StreamObject;

// APRDTLM: 采购未付款项冲销明细 (AP write-off voucher lines)
public class APRDTLMEntity:EntityObject{

    private string _AP_NO="";
    private int _SEQ_NO=0;
    private string _SIGN_CODE="";
    /// <summary>
    /// Starts at 0, so a line whose amount is never set reads as zero rather than failing.
    /// </summary>
    private decimal _AP_DET_AMT=0;

    public string AP_NO
    {get { return _AP_NO;}set { _AP_NO= value; }}

    public int SEQ_NO
    {get { return _SEQ_NO;}set { _SEQ_NO= value; }}

    public string SIGN_CODE
    {get { return _SIGN_CODE;}set { _SIGN_CODE= value; }}

    public decimal AP_DET_AMT
    {get { return _AP_DET_AMT;}set { _AP_DET_AMT= value; }}
}
}
