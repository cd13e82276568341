/*
 * Wraps a single company code string in a get/set property, and the string is empty until set.
 */
namespace Ixlelin.Entity{

using System;
using Dot.StreamObject;

// ZNCOMPTM: 公司 (companies)
public class ZNCOMPTMEntity:EntityObject{

    private string _COMP_CODE="";

    public string COMP_CODE
    {get { return _COMP_CODE;}set { _COMP_CODE= value; }}
}
}
