/*
 * Holds VEN_CODE and VEN_NAME01 as get/set string properties that start empty and accept any
 * value, including null.
 */
namespace Ixlelin.Entity{

using System;
using Dot.StreamObject;

// VENRTBM: 供应商 (vendors)
public class VENRTBMEntity:EntityObject{

    private string _VEN_CODE="";
    private string _VEN_NAME01="";

    public string VEN_CODE
    {get { return _VEN_CODE;}set { _VEN_CODE= value; }}

    public string VEN_NAME01
    {get { return _VEN_NAME01;}set { _VEN_NAME01= value; }}
}
}
