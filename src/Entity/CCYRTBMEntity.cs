/*
 * Carries a currency code and its exchange rate as two get/set properties.
 */
namespace Ixlelin.Entity{

using System;
using Dot.StreamObject;

// CCYRTBM: 币别汇率 (currencies and their exchange rates)
public class CCYRTBMEntity:EntityObject{

    private string _CCY_CODE="";
    /// <summary>
    /// Starts at 0 until a caller sets a real rate.
    /// </summary>
    private decimal _XCHG_RATE=0;

    public string CCY_CODE
    {get { return _CCY_CODE;}set { _CCY_CODE= value; }}

    public decimal XCHG_RATE
    {get { return _XCHG_RATE;}set { _XCHG_RATE= value; }}
}
}
