/*
 * Wraps a single order type code string in a get/set property, and the string is empty until set.
 */
namespace Ixlelin.Entity{

using System;
using Dot.StreamObject;

// ZUODTPTM: 单据类型 (order types)
public class ZUODTPTMEntity:EntityObject{

    private string _ODTP_CODE="";

    public string ODTP_CODE
    {get { return _ODTP_CODE;}set { _ODTP_CODE= value; }}
}
}
