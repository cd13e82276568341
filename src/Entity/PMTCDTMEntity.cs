/*
 * Wraps a single payment code string in a get/set property, and the string is empty until set.
 */
namespace Ixlelin.Entity{

using System;
using Dot.StreamObject;

// PMTCDTM: 付款条件 (payment codes)
public class PMTCDTMEntity:EntityObject{

    private string _PMT_CODE="";

    public string PMT_CODE
    {get { return _PMT_CODE;}set { _PMT_CODE= value; }}
}
}
