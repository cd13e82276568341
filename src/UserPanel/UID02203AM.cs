/*
 * Maintains one payable header record per AP_NO, together with its detail lines, for an entry
 * screen. The screen's calls pass through the public methods. Verify checks required fields and
 * resolves codes against reference tables. Default fills empty fields. Search builds a browse
 * grid. Retrieves steps through headers. AddNew, Update and Delete write them. Initialize must run
 * first, because it is the only place the helper objects get the live block, transaction and logon
 * id. The methods share the scratch fields objRetrieveEntity, objCondition and objEntityContainer,
 * and the mutable _DataPermission.TABLE_NAME. Each lookup overwrites these, so a condition must be
 * handed to the permission helper before the next lookup replaces it.
 */
using System;
using System.Collections.Generic;
using Dot.StreamObject;
using Ixlelin.Entity;
using Ixlelin.Framework;
using Ixlelin.Framework.Util;
using Ixlelin.Framework.Business;

///////////////////////////////////////////////////////////////////////////////////////////    
/* Ixlelin Enterprise Resource Planning (ERP) Framework                                     */
/* System - 财务系    管理                                                             */
/* Module - UID02203AM                                                                   */
/* Assesorie -                                                                           */
/* Description - 采购未付款项自动冲销作业                                                */
/* -------------------------------------------------------------------------------------- */
/* Version - 140808.1241                                                                 */
///////////////////////////////////////////////////////////////////////////////////////////    
namespace Ixlelin.UserPanel
{
  /// <summary>
  /// 采购未付款项自动冲销作业
  /// </summary>
    public class UID02203AM : BLogic
{
  //----------------------------------------------------------  
  private const string ZFILE_NAME = "UID02203AM";      /*MOD*/
  //----------------------------------------------------------  
  private const string IXLELIN_EDITION = "MIN";
  //----------------------------------------------------------  
    private CriteriaRetrieve objRetrieveEntity;
    /// <summary>
    /// Scratch query state shared by every method. Each lookup replaces it, so a value read here
    /// belongs only to the most recent query built in the current call.
    /// </summary>
    private List<EntityObject> objEntityContainer;
    /// <summary>
    /// Root condition of the query held in objRetrieveEntity. It is reassigned whenever a new
    /// CriteriaRetrieve is created.
    /// </summary>
    private Condition objCondition;
  //----------------------------------------------------------  
    private ZZDefault objDefault = new ZZDefault();
    /// <summary>
    /// Row-level permission helper for whichever table TABLE_NAME currently names. Lookups change
    /// that name, and nothing restores it afterwards.
    /// </summary>
    private ZZDataPermission _DataPermission = new ZZDataPermission();
    /// <summary>
    /// Screen-level rights helper, used by the ACCESS, ADDNEW, UPDATE and DELETE checks at the
    /// start of the event methods.
    /// </summary>
    private ZZDocsPermission _DocsPermission = new ZZDocsPermission();
    /// <summary>
    /// Reads user settings such as ZZOrderByAsc, which decides the browse direction in Retrieves.
    /// </summary>
    private ZZSetting _Setting = new ZZSetting();
    /// <summary>
    /// Formats the audit timestamps into the UZADD_DATE and UZCHG_DATE strings returned to the
    /// screen.
    /// </summary>
    private XConvert _Convert = new XConvert();
  //----------------------------------------------------------  
    public UID02203AM()
    {
      // This is the same screen code that the rights checks and the query definition lookup use,
      // so ZZDefault resolves defaults for this screen.
      objDefault.UID_CODE = "UID02203A";
    }
  //======================================================================
  // Set live block and transaction
  //======================================================================
    public void Initialize()
    {
      // The default provider needs the logon id as well as the transaction, so defaults can depend
      // on the current user.
      objDefault.ZZLiveBlock = this.ZZLiveBlock;
      objDefault.Trans       = this.Trans;
      objDefault.ZZLOGON_ID  = this.ZZLOGON_ID;
      
      _Convert.ZZLiveBlock = this.ZZLiveBlock;
      _Convert.Trans       = this.Trans;
      
      _DataPermission.ZZLiveBlock = this.ZZLiveBlock;
      _DataPermission.Trans       = this.Trans;
      // The permission helper starts out scoped to the header table; DataAccessRight below loads
      // the user's access settings for it.
      _DataPermission.TABLE_NAME  = "APRHDTM";

      _DataPermission.ZZLOGON_ID  = this.ZZLOGON_ID;
      // This loads the security codes that AddNew later reads through ACCESS_AUTH. AddNew calls it
      // again after resetting TABLE_NAME, because lookups may have switched the table in between.
      _DataPermission.DataAccessRight();

      _DocsPermission.ZZLiveBlock = this.ZZLiveBlock;
      _DocsPermission.Trans       = this.Trans;
      
      _Setting.ZZLOGON_ID   = this.ZZLOGON_ID;
      _Setting.Trans        = this.Trans;
    }
  //====================================================================== 
  // Custom codes is here
  // Click [Customize]...[Business Logic]...[Refresh Members] for refreshing the following methods
  //====================================================================== 
  //======================================================================
  // Implemention of ValidationWith methods
  //======================================================================
    public UID02203AE Verify(UID02203AE _Entity)
    {
      // Trimming first means stray blanks do not break the header lookup further down. A null
      // AP_NO would throw here, so callers pass at least an empty string.
      _Entity.AP_NO = _Entity.AP_NO.Trim();

      // Each required field is checked on its own and adds a DataMiss entry rather than returning.
      // The caller gets every missing field at once, and a blank code also skips its reference
      // lookup below.
      if(Util.IsNullOrEmpty(_Entity.COMP_CODE))
      {            
        _Entity.Exceptions.Add(new LogisticException("COMP_CODE","DataMiss",""));
      }

      if(Util.IsNullOrEmpty(_Entity.ODTP_CODE))
      {            
        _Entity.Exceptions.Add(new LogisticException("ODTP_CODE","DataMiss",""));
      }

      if(Util.IsNullOrEmpty(_Entity.CCY_CODE))
      {            
        _Entity.Exceptions.Add(new LogisticException("CCY_CODE","DataMiss",""));
      }

      // For XCHG_RATE and the date fields only presence is checked here. No range or format check
      // is done in this method.
      if(Util.IsNullOrEmpty(_Entity.XCHG_RATE))
      {            
        _Entity.Exceptions.Add(new LogisticException("XCHG_RATE","DataMiss",""));
      }

      if(Util.IsNullOrEmpty(_Entity.VEN_CODE))
      {            
        _Entity.Exceptions.Add(new LogisticException("VEN_CODE","DataMiss",""));
      }

      if(Util.IsNullOrEmpty(_Entity.VIV_NO))
      {            
        _Entity.Exceptions.Add(new LogisticException("VIV_NO","DataMiss",""));
      }

      if(Util.IsNullOrEmpty(_Entity.VIV_DATE))
      {            
        _Entity.Exceptions.Add(new LogisticException("VIV_DATE","DataMiss",""));
      }

      if(Util.IsNullOrEmpty(_Entity.REC_DATE))
      {            
        _Entity.Exceptions.Add(new LogisticException("REC_DATE","DataMiss",""));
      }

      if(Util.IsNullOrEmpty(_Entity.PAY_CODE))
      {            
        _Entity.Exceptions.Add(new LogisticException("PAY_CODE","DataMiss",""));
      }

      if(Util.IsNullOrEmpty(_Entity.DUE_DATE))
      {            
        _Entity.Exceptions.Add(new LogisticException("DUE_DATE","DataMiss",""));
      }

      // A code that is present must match a verified company row. Either zero rows or an
      // unverified row gives DataNotFd with the entered code as its detail.
      if(!Util.IsNullOrEmpty(_Entity.COMP_CODE) ) 
      {
        objRetrieveEntity = new CriteriaRetrieve(typeof(ZNCOMPTMEntity));
        objRetrieveEntity.Top = 1;  
        // (Fixed)
        objCondition = objRetrieveEntity.NewCondition();
        objCondition.Equals("COMP_CODE", _Entity.COMP_CODE);
        // (/Fixed)

        _DataPermission.TABLE_NAME = "ZNCOMPTM";
        // The permission filter is applied to the lookup condition, so a company the user cannot
        // see is reported as not found, the same as a missing one.
        _DataPermission.AccessCondition(objCondition);

        objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);

        if(objEntityContainer.Count == 0) 
        {            
          _Entity.Exceptions.Add(new LogisticException("COMP_CODE","DataNotFd",_Entity.COMP_CODE));
        } 
        else 
        {
          ZNCOMPTMEntity objCOMPEntity = (ZNCOMPTMEntity)objEntityContainer[0];
          if(objCOMPEntity.Verified)
          {
            // The stored code replaces the entered one, so the entity carries the table's own
            // spelling of the code from here on.
            _Entity.COMP_CODE = objCOMPEntity.COMP_CODE;        
          }
          else {
            _Entity.Exceptions.Add(new LogisticException("COMP_CODE","DataNotFd",_Entity.COMP_CODE));
          }
        }
      }

      // The order type lookup follows the same pattern: count zero or unverified adds DataNotFd;
      // otherwise the stored code is written back.
      if(!Util.IsNullOrEmpty(_Entity.ODTP_CODE) ) 
      {
        objRetrieveEntity = new CriteriaRetrieve(typeof(ZUODTPTMEntity));
        objRetrieveEntity.Top = 1;  
        // (Fixed)
        objCondition = objRetrieveEntity.NewCondition();
        objCondition.Equals("ODTP_CODE", _Entity.ODTP_CODE);
        // (/Fixed)

        _DataPermission.TABLE_NAME = "ZUODTPTM";
        _DataPermission.AccessCondition(objCondition);

        objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);

        if(objEntityContainer.Count == 0) 
        {            
          _Entity.Exceptions.Add(new LogisticException("ODTP_CODE","DataNotFd",_Entity.ODTP_CODE));
        } 
        else 
        {
          ZUODTPTMEntity objODTPEntity = (ZUODTPTMEntity)objEntityContainer[0];
          if(objODTPEntity.Verified)
          {
            _Entity.ODTP_CODE = objODTPEntity.ODTP_CODE;        
          }
          else {
            _Entity.Exceptions.Add(new LogisticException("ODTP_CODE","DataNotFd",_Entity.ODTP_CODE));
          }
        }
      }

      // The currency is only validated here. The rate is not taken from the currency row; Default,
      // Retrieves, AddNew and Update do that.
      if(!Util.IsNullOrEmpty(_Entity.CCY_CODE) ) 
      {
        objRetrieveEntity = new CriteriaRetrieve(typeof(CCYRTBMEntity));
        objRetrieveEntity.Top = 1;  
        // (Fixed)
        objCondition = objRetrieveEntity.NewCondition();
        objCondition.Equals("CCY_CODE", _Entity.CCY_CODE);
        // (/Fixed)

        _DataPermission.TABLE_NAME = "CCYRTBM";
        _DataPermission.AccessCondition(objCondition);

        objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);

        if(objEntityContainer.Count == 0) 
        {            
          _Entity.Exceptions.Add(new LogisticException("CCY_CODE","DataNotFd",_Entity.CCY_CODE));
        } 
        else 
        {
          CCYRTBMEntity objCCYEntity = (CCYRTBMEntity)objEntityContainer[0];
          if(objCCYEntity.Verified)
          {
            _Entity.CCY_CODE = objCCYEntity.CCY_CODE;        
          }
          else {
            _Entity.Exceptions.Add(new LogisticException("CCY_CODE","DataNotFd",_Entity.CCY_CODE));
          }
        }
      }

      // A vendor that is present must resolve to a verified vendor row under the user's row
      // permissions.
      if(!Util.IsNullOrEmpty(_Entity.VEN_CODE) ) 
      {
        objRetrieveEntity = new CriteriaRetrieve(typeof(VENRTBMEntity));
        objRetrieveEntity.Top = 1;  
        // (Fixed)
        objCondition = objRetrieveEntity.NewCondition();
        objCondition.Equals("VEN_CODE", _Entity.VEN_CODE);
        // (/Fixed)

        _DataPermission.TABLE_NAME = "VENRTBM";
        _DataPermission.AccessCondition(objCondition);

        objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);

        if(objEntityContainer.Count == 0) 
        {            
          _Entity.Exceptions.Add(new LogisticException("VEN_CODE","DataNotFd",_Entity.VEN_CODE));
        } 
        else 
        {
          VENRTBMEntity objVENEntity = (VENRTBMEntity)objEntityContainer[0];
          if(objVENEntity.Verified)
          {
            _Entity.VEN_CODE = objVENEntity.VEN_CODE;        
          }
          else {
            _Entity.Exceptions.Add(new LogisticException("VEN_CODE","DataNotFd",_Entity.VEN_CODE));
          }
        }
      }

      // The entity field is PAY_CODE, but the payment table column is PMT_CODE. The condition and
      // the written-back value both use the table's column name.
      if(!Util.IsNullOrEmpty(_Entity.PAY_CODE) ) 
      {
        objRetrieveEntity = new CriteriaRetrieve(typeof(PMTCDTMEntity));
        objRetrieveEntity.Top = 1;  
        // (Fixed)
        objCondition = objRetrieveEntity.NewCondition();
        objCondition.Equals("PMT_CODE", _Entity.PAY_CODE);
        // (/Fixed)

        _DataPermission.TABLE_NAME = "PMTCDTM";
        _DataPermission.AccessCondition(objCondition);

        objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);

        if(objEntityContainer.Count == 0) 
        {            
          _Entity.Exceptions.Add(new LogisticException("PAY_CODE","DataNotFd",_Entity.PAY_CODE));
        } 
        else 
        {
          PMTCDTMEntity objPMTEntity = (PMTCDTMEntity)objEntityContainer[0];
          if(objPMTEntity.Verified)
          {
            _Entity.PAY_CODE = objPMTEntity.PMT_CODE;        
          }
          else {
            _Entity.Exceptions.Add(new LogisticException("PAY_CODE","DataNotFd",_Entity.PAY_CODE));
          }
        }
      }

      // Header Based Status Checking
      CriteriaRetrieve objCR = new CriteriaRetrieve(typeof(APRHDTMEntity));
      // This header check reads the stored row for AP_NO without a permission filter. When no row
      // exists, as for a new number, it is skipped.
      objCondition = objCR.NewCondition();
      objCondition.Equals("AP_NO", _Entity.AP_NO);
      EntityObject objEntity = Trans.RetrieveEntity(objCR);
      if(objEntity != null)
      {
        APRHDTMEntity objHeaderEntity = (APRHDTMEntity)objEntity;
        ZZStatusCheck objZZStatusCheck = new ZZStatusCheck();
        objZZStatusCheck.Trans = this.Trans;
        // The stored status is checked against the activity code the caller set (ADDNEW, UPDATE or
        // DELETE) under the ODTP_CODE_HD rule set.
        if(!objZZStatusCheck.Validate("ODTP_CODE_HD", objHeaderEntity.ODTP_STATUS, _Entity.ATVT_CODE))
        {
          // A status failure is thrown rather than added to Exceptions. It ends the whole call,
          // and the field errors collected above are lost with it.
          throw new LogisticException("ODTP_STATUS", objZZStatusCheck.Caption, objHeaderEntity.ODTP_STATUS);
        }
      }     // Header Based Status Checking

      // The same instance that came in is returned, with any errors appended to its Exceptions
      // list. Callers test Exceptions.Count to decide whether to go on.
      return _Entity;
    }
  //--------------------------------------------------------------------------
    public List<UID02203AE> Verify(List<UID02203AE> _Entitys)
    {
      // Results keep the input order. Each element is the same object that was passed in, now
      // verified in place.
      List<UID02203AE> _Results = new List<UID02203AE>();
      foreach(UID02203AE _Entity in _Entitys)
      {
        _Results.Add(Verify(_Entity));
      }
      return _Results;
    }
  //======================================================================
  // Implemention of Default methods
  //======================================================================
  //--------------------------------------------------------------------------
    public UID02203AE Default(UID02203AE _Entity)
    {
              // Each field goes through the default provider with its current value, so the
              // provider decides whether an existing value is kept or replaced.
              _Entity.AP_NO = objDefault.getDefault("AP_NO", _Entity.AP_NO);
              _Entity.COMP_CODE = objDefault.getDefault("COMP_CODE", _Entity.COMP_CODE);
              _Entity.ODTP_STATUS = objDefault.getDefault("ODTP_STATUS", _Entity.ODTP_STATUS);
              _Entity.ODTP_CODE = objDefault.getDefault("ODTP_CODE", _Entity.ODTP_CODE);
              _Entity.CCY_CODE = objDefault.getDefault("CCY_CODE", _Entity.CCY_CODE);
              _Entity.XCHG_RATE = objDefault.getDefault("XCHG_RATE", _Entity.XCHG_RATE);
              _Entity.VEN_CODE = objDefault.getDefault("VEN_CODE", _Entity.VEN_CODE);
              _Entity.VEN_NAME01 = objDefault.getDefault("VEN_NAME01", _Entity.VEN_NAME01);
              _Entity.VIV_NO = objDefault.getDefault("VIV_NO", _Entity.VIV_NO);
              _Entity.VIV_DATE = objDefault.getDefault("VIV_DATE", _Entity.VIV_DATE);
              _Entity.REC_DATE = objDefault.getDefault("REC_DATE", _Entity.REC_DATE);
              _Entity.PAY_CODE = objDefault.getDefault("PAY_CODE", _Entity.PAY_CODE);
              _Entity.DUE_DATE = objDefault.getDefault("DUE_DATE", _Entity.DUE_DATE);
              _Entity.AP_ODTP_RMKS = objDefault.getDefault("AP_ODTP_RMKS", _Entity.AP_ODTP_RMKS);
              _Entity.AP_DR_AMT = objDefault.getDefault("AP_DR_AMT", _Entity.AP_DR_AMT);
              _Entity.AP_CR_AMT = objDefault.getDefault("AP_CR_AMT", _Entity.AP_CR_AMT);
              _Entity.DIFF_DET_AMT = objDefault.getDefault("DIFF_DET_AMT", _Entity.DIFF_DET_AMT);
        ZZTrace.Debug(ZFILE_NAME, "_Entity.CCY_CODE=" + _Entity.CCY_CODE);      /*TRC*/

      // When the currency resolves to a verified row, its code and its table rate overwrite the
      // entity's values. Any rate the user typed is replaced. An unknown or unverified currency
      // leaves both values untouched, with no error.
      if(!Util.IsNullOrEmpty(_Entity.CCY_CODE) ) 
      {
        objRetrieveEntity = new CriteriaRetrieve(typeof(CCYRTBMEntity));
        objRetrieveEntity.Top = 1;  
        // (Fixed)
        objCondition = objRetrieveEntity.NewCondition();
        objCondition.Equals("CCY_CODE", _Entity.CCY_CODE);
        // (/Fixed)
        
        _DataPermission.TABLE_NAME = "CCYRTBM";
        _DataPermission.AccessCondition(objCondition);

        objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
        ZZTrace.Debug(ZFILE_NAME, "CCYRTBM" + objEntityContainer.Count);      /*TRC*/
        if(objEntityContainer.Count > 0) 
        {            
          CCYRTBMEntity objCCYEntity = (CCYRTBMEntity)objEntityContainer[0];
          if(objCCYEntity.Verified)
          {
            _Entity.CCY_CODE = objCCYEntity.CCY_CODE;        
            // This is where the rate comes from for display. For example, a currency row with rate
            // 7.1 sets XCHG_RATE to 7.1 even if it was 1 before.
            _Entity.XCHG_RATE = objCCYEntity.XCHG_RATE;        
          }
          else {
            // Nothing...ect...
          }
        }
        else {
            // Nothing...ect...
        }
      }

      ZZTrace.Debug(ZFILE_NAME, "_Entity.VEN_CODE=" + _Entity.VEN_CODE);      /*TRC*/

      // The vendor name is only filled when the vendor code resolves to a verified row. Otherwise
      // VEN_NAME01 keeps whatever the default provider gave it.
      if(!Util.IsNullOrEmpty(_Entity.VEN_CODE) ) 
      {
        objRetrieveEntity = new CriteriaRetrieve(typeof(VENRTBMEntity));
        objRetrieveEntity.Top = 1;  
        // (Fixed)
        objCondition = objRetrieveEntity.NewCondition();
        objCondition.Equals("VEN_CODE", _Entity.VEN_CODE);
        // (/Fixed)
        
        _DataPermission.TABLE_NAME = "VENRTBM";
        _DataPermission.AccessCondition(objCondition);

        objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
        ZZTrace.Debug(ZFILE_NAME, "VENRTBM" + objEntityContainer.Count);      /*TRC*/
        if(objEntityContainer.Count > 0) 
        {            
          VENRTBMEntity objVENEntity = (VENRTBMEntity)objEntityContainer[0];
          if(objVENEntity.Verified)
          {
            _Entity.VEN_CODE = objVENEntity.VEN_CODE;        
            _Entity.VEN_NAME01 = objVENEntity.VEN_NAME01;        
          }
          else {
            // Nothing...ect...
          }
        }
        else {
            // Nothing...ect...
        }
      }

      return _Entity;
    }
  //--------------------------------------------------------------------------
    public List<UID02203AE> Default(List<UID02203AE> _Entitys)
    {
      // This applies Default to each entity in turn and returns them in input order.
      List<UID02203AE> _Results = new List<UID02203AE>();
      foreach(UID02203AE _Entity in _Entitys)
      {
        _Results.Add(Default(_Entity));
      }
      return _Results;
    }
  //======================================================================
  // Implemention of Event Oriented methods
  //======================================================================
    public UID02203AE Search(XEventArgs objEventArgs, UID02203AE _Entity)
    {
      // Without ACCESS rights the entity comes back with only a NotAccessRight error, and its Wxf
      // is left as it was.
      if(!_DocsPermission.AccessRight("UID02203A", ZZLOGON_ID, "ACCESS"))
      {
        _Entity.Exceptions.Add(new LogisticException("UID02203A", "NotAccessRight", ""));
        return _Entity;
      }
      ZZSQLStatement objStatement = new ZZSQLStatement();
      objStatement.Trans       = this.Trans;
      objStatement.UID_CODE    = "UID02203A";
      objStatement.ZZLiveBlock = this.ZZLiveBlock;
      // The restriction is one more than the requested row count. For example, a Top of 50 fetches
      // up to 51 rows.
      objStatement.Restrict    = objEventArgs.Top + 1;  // (optional) (n/a)0 by default
      // The SQL text comes from the stored query definition QID02203A. The three filter pairs
      // below are added on top of it.
      objStatement.Process("QID02203A");      
      
      ZZQLite objZZQLite = objStatement.oZZQLite;
      // Each Tn/Vn pair from the event data becomes one extra where clause. Make must run after
      // all three, because it produces the final SQLStatement read next.
      objZZQLite.AddXWhereClause("", objEventArgs.Data["T1"], objEventArgs.Data["V1"]);
      objZZQLite.AddXWhereClause("", objEventArgs.Data["T2"], objEventArgs.Data["V2"]);
      objZZQLite.AddXWhereClause("", objEventArgs.Data["T3"], objEventArgs.Data["V3"]);
      objZZQLite.Make();
      QueryRows objQueryRows = new QueryRows(this.Trans);
      objQueryRows.CommandText  = objZZQLite.SQLStatement;  // Strong entity command text
      objQueryRows.Top          = objStatement.Restrict;
      objQueryRows.Open();
      
      Wxf objDataSlot = new Wxf();
      // Columns must be declared between XDeclareStart and XDeclareFinal, before any AddNew. They
      // are declared in AttributeMappings order.
      objDataSlot.XDeclareStart();
      
      // Field Declaration
      foreach(AttributeMapping objXF in objZZQLite.AttributeMappings) 
      {
        objDataSlot.XDeclare(objXF);
      }
      
      objDataSlot.XDeclareFinal();
      
      ZZCOLUMN objZZCOLUMN = new ZZCOLUMN();
      objZZCOLUMN.Trans = Trans;
      
      String zTempPKField             ;
      while(!objQueryRows.EOF) 
      {
        // Reset per row, so primary-key text never carries over from the previous row.
        zTempPKField = "";        

        objDataSlot.AddNew();
        int zIndex = 0;
        object zValue;
        
        foreach(AttributeMapping objXF in objZZQLite.AttributeMappings) 
        {
          // Values are read by position, so this relies on the query's column order matching the
          // AttributeMappings order used for the declarations.
          zValue = objQueryRows[zIndex];
          objDataSlot[objXF.Name] = zValue;

          // This looks up column metadata to find out whether the current column is part of the
          // table's primary key.
          objZZCOLUMN.getDefault(objXF.TableName, objXF.ColumnName);
          if(objZZCOLUMN.PK_COLUMN_BIT) 
          {
            if(zTempPKField != "")
            {
              zTempPKField += "|";
            }
            // Each key column becomes one Base64 token of "column=value", and the tokens are
            // joined with "|". For example, with two key columns the result is token1|token2, with
            // no leading separator.
            zTempPKField += ZZGeneral.Base64Encoder(objXF.ColumnName + "=" + zValue);
          } 
          zIndex+=1;
        }
        
        // The joined key travels with the grid row, so a later action can identify the record
        // without parsing the display columns.
        objDataSlot.PK_DATA = zTempPKField;
        objDataSlot.Update();

        // The cursor must advance every time, or the loop never reaches EOF.
        objQueryRows.MoveNext();    
      } 
      objQueryRows.Close();
      
      // The grid is returned on the entity. The entity's own fields are not changed by Search.
      _Entity.Wxf = objDataSlot;
      return _Entity;
    }
  //--------------------------------------------------------------------------
    public UID02203AE Retrieves(XEventArgs objEventArgs, UID02203AE _Entity)
    {
      // This uses the same ACCESS right as Search. Without it, nothing is queried and the entity
      // is returned with a NotAccessRight error.
      if(!_DocsPermission.AccessRight("UID02203A", ZZLOGON_ID, "ACCESS"))
      {
        _Entity.Exceptions.Add(new LogisticException("UID02203A", "NotAccessRight", ""));
        return _Entity;
      }
      List<UID02203AE> _Entitys = new List<UID02203AE>();

      // Predefintion(Start)
      objRetrieveEntity = new CriteriaRetrieve(typeof(APRHDTMEntity));
      // Top caps the number of headers fetched, but only the first row is used below.
      objRetrieveEntity.Top = objEventArgs.Top;  
      objCondition = objRetrieveEntity.NewCondition();
      // Predefintion(End)

      bool lZZOrderByAsc = _Setting.getBoolean("ZZOrderByAsc", "YES");

      // ZZOrderByAsc (default YES) sets the browse direction. Each case picks a condition and an
      // order so that row zero is the wanted record. LAST and PREV reverse the order, so the
      // nearest record comes first.
      switch(objEventArgs.UDEF_CODE)
      {
        case "FIRST":
          objRetrieveEntity.OrderBy("AP_NO", lZZOrderByAsc);
          break;
        case "LAST":
          objRetrieveEntity.OrderBy("AP_NO", !lZZOrderByAsc);
          break;
        case "NEXT":
          // NEXT anchors on P_DATA when the caller supplies one, and otherwise on the current
          // AP_NO. The comparison is strict, so the current record itself is never returned again.
          if(_Entity.P_DATA == "")
          {
            if(lZZOrderByAsc)
            {            
              objCondition.GreaterThan("AP_NO", _Entity.AP_NO);
            }
            else
            {
              objCondition.LessThan("AP_NO", _Entity.AP_NO);
            }
          }
          else
          {
            if(lZZOrderByAsc)
            {            
              objCondition.GreaterThan("AP_NO", _Entity.P_DATA);
            }
            else
            {
              objCondition.LessThan("AP_NO", _Entity.P_DATA);
            }
          }
          objRetrieveEntity.OrderBy("AP_NO", lZZOrderByAsc);
          break;
        case "PREV":
          // With ascending order and current AP_NO A2 among A1, A2 and A3, the condition is less
          // than A2 and the order is descending, so A1 comes first. With the setting off, both the
          // comparison and the order flip.
          if(lZZOrderByAsc) 
          {
            objCondition.LessThan("AP_NO", _Entity.AP_NO);
          } 
          else 
          {
            objCondition.GreaterThan("AP_NO", _Entity.AP_NO);
          }
          objRetrieveEntity.OrderBy("AP_NO", !lZZOrderByAsc);
          break;
        case "CANCEL":
          objRetrieveEntity.OrderBy("AP_NO", lZZOrderByAsc);
          break;
        case "LOOKUP":
          ZZTrace.Debug(ZFILE_NAME, "...LOOKUP_COLUMN_NAME...[" + objEventArgs.Data["LOOKUP_COLUMN_NAME"]);      /*TRC*/ 
          ZZTrace.Debug(ZFILE_NAME, "...LOOKUP_DATA...[" + objEventArgs.Data["LOOKUP_DATA"]);      /*TRC*/ 
          
          // LOOKUP_COLUMN_NAME holds field names separated by semicolons. Each name gets an
          // Expression condition with the same lookup data.
          string LOOKUP_COLUMN_NAME = objEventArgs.Data["LOOKUP_COLUMN_NAME"];
          string lLOOKUP_DATA       = objEventArgs.Data["LOOKUP_DATA"];

          LOOKUP_COLUMN_NAME+=";";
          string[] lFieldNames = LOOKUP_COLUMN_NAME.Split(';');

          for(int lIndex = 0; lIndex < lFieldNames.Length ; lIndex++)
          {
            string lFieldName = lFieldNames[lIndex];
            // When the event data holds more than one entry, each field's expression goes into its
            // own sub-condition of the root. Otherwise it is added to the root directly.
            if(objEventArgs.Data.Count > 1)
            {
              Condition objConditionGroup = objCondition.NewCondition();
              objConditionGroup.Expression(lFieldName, lLOOKUP_DATA);
            }
            else
            {
              objCondition.Expression(lFieldName, lLOOKUP_DATA);
            }  
          }
          objRetrieveEntity.OrderBy("AP_NO", lZZOrderByAsc);
          break;
        case "ACTIVETAB":
          // An empty AP_NO adds no filter, so the query returns the first header in browse order.
          if(_Entity.AP_NO != "")
          {
            objCondition.Equals("AP_NO", _Entity.AP_NO);
          }
          objRetrieveEntity.OrderBy("AP_NO", lZZOrderByAsc);
          break;
        default:
          // Any unlisted event code behaves like ACTIVETAB: it filters exactly by AP_NO when one
          // is given.
          if(_Entity.AP_NO != "")
          {
            objCondition.Equals("AP_NO", _Entity.AP_NO);
          }
  
          objRetrieveEntity.OrderBy("AP_NO", lZZOrderByAsc);
          break;
      }

     
      // Implement sequence(Start)

      _DataPermission.AccessCondition(objCondition);

      // The permission filter was applied just before this, using whatever TABLE_NAME the last
      // call on this instance left: APRHDTM after Initialize, or a lookup table after Verify,
      // Default, AddNew or Update.
      List<APRHDTMEntity> objEntitys = Trans.RetrieveEntitys<APRHDTMEntity>(objRetrieveEntity);
	    ZZTrace.Debug(ZFILE_NAME, "...123456...[" + objEntitys.Count);  /*TRC*/ 
	    // An empty result on NEXT or PREV tells the screen it has run off the end or the start.
	    // The entity is returned with its previous values unchanged.
	    if(objEntitys.Count == 0 && objEventArgs.UDEF_CODE == "NEXT")
      {
        _Entity.Exceptions.Add(new LogisticException("AP_NO", "DataEOF", "DataEOF"));
        return _Entity;
      }

      if(objEntitys.Count == 0 && objEventArgs.UDEF_CODE == "PREV")
      {
        _Entity.Exceptions.Add(new LogisticException("AP_NO", "DataBOF", "DataBOF"));
        return _Entity;
      }

      // FIRST or LAST with no rows means the user can see no headers at all.
      if(objEntitys.Count == 0 && (objEventArgs.UDEF_CODE == "FIRST" || objEventArgs.UDEF_CODE == "LAST"))
      {
        _Entity.Exceptions.Add(new LogisticException("AP_NO", "DataBlank", "DataBlank"));
        return _Entity;
      }

      // Tracing the two guards: with zero rows, LOOKUP and ACTIVETAB fall through and return the
      // entity unchanged. CANCEL only marks it Verified. Every other code with zero rows does
      // nothing. With one or more rows, every code loads row zero.
      if(objEntitys.Count >= 1 || objEventArgs.UDEF_CODE != "LOOKUP")
	    {
	      if(objEntitys.Count >= 1 || objEventArgs.UDEF_CODE != "ACTIVETAB")
	      {
	        if(objEntitys.Count < 1)
	        {
	          // CANCEL with no match still marks the entity as a valid, unchanged record, so the
	          // screen can leave edit mode.
	          if(objEventArgs.UDEF_CODE == "CANCEL")
	          {
	            _Entity.DATA_STATUS_CODE = "Verified";
	          }
	        }
	        else
	        {
            // Only the first row is loaded. Because of the ordering chosen above, it is the record
            // the navigation asked for.
            APRHDTMEntity objHeaderEntity = objEntitys[0];
            ZZTrace.IXLELIN_DEBUG_LOG = true;
            _Entity.AP_NO = objHeaderEntity.AP_NO;
            _Entity.COMP_CODE = objHeaderEntity.COMP_CODE;
            _Entity.ODTP_STATUS = objHeaderEntity.ODTP_STATUS;
            _Entity.ODTP_CODE = objHeaderEntity.ODTP_CODE;
            _Entity.CCY_CODE = objHeaderEntity.CCY_CODE;
            _Entity.XCHG_RATE = objHeaderEntity.XCHG_RATE;
            _Entity.VEN_CODE = objHeaderEntity.VEN_CODE;
            _Entity.VIV_NO = objHeaderEntity.VIV_NO;
            _Entity.VIV_DATE = objHeaderEntity.VIV_DATE;
            _Entity.REC_DATE = objHeaderEntity.REC_DATE;
            _Entity.PAY_CODE = objHeaderEntity.PAY_CODE;
            _Entity.DUE_DATE = objHeaderEntity.DUE_DATE;
            _Entity.AP_ODTP_RMKS = objHeaderEntity.AP_ODTP_RMKS;

            // The audit and security fields are copied into the U-prefixed display fields, so the
            // screen shows who created and last changed the header.
            _Entity.UZADD_DATE = _Convert.ToDateTimeString(objHeaderEntity.ZADD_DATE);
            _Entity.UZADD_USER = objHeaderEntity.ZADD_USER;
            _Entity.UZCHG_DATE = _Convert.ToDateTimeString(objHeaderEntity.ZCHG_DATE);
            _Entity.UZCHG_USER = objHeaderEntity.ZCHG_USER;
            _Entity.USECURITY_CODE1 = objHeaderEntity.ZSECURITY_CODE1;
            _Entity.USECURITY_CODE2 = objHeaderEntity.ZSECURITY_CODE2;
            _Entity.USECURITY_CODE3 = objHeaderEntity.ZSECURITY_CODE3;
            _Entity.USECURITY_CODE4 = objHeaderEntity.ZSECURITY_CODE4;
            _Entity.USECURITY_CODE5 = objHeaderEntity.ZSECURITY_CODE5;
            _Entity.USECURITY_CODE6 = objHeaderEntity.ZSECURITY_CODE6;
            ZZTrace.Debug(ZFILE_NAME, "_Entity.CCY_CODE=" + _Entity.CCY_CODE);      /*TRC*/

            // As in Default, a verified currency row overrides the stored rate on the returned
            // entity. The stored header row itself is not changed by this.
            if(!Util.IsNullOrEmpty(_Entity.CCY_CODE) ) 
            {
              objRetrieveEntity = new CriteriaRetrieve(typeof(CCYRTBMEntity));
              objRetrieveEntity.Top = 1;  
              // (Fixed)
              objCondition = objRetrieveEntity.NewCondition();
              objCondition.Equals("CCY_CODE", _Entity.CCY_CODE);
              // (/Fixed)
        
              _DataPermission.TABLE_NAME = "CCYRTBM";
              _DataPermission.AccessCondition(objCondition);

              objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
              ZZTrace.Debug(ZFILE_NAME, "CCYRTBM" + objEntityContainer.Count);      /*TRC*/
              if(objEntityContainer.Count > 0) 
              {            
                CCYRTBMEntity objCCYEntity = (CCYRTBMEntity)objEntityContainer[0];
                if(objCCYEntity.Verified)
                {
                  _Entity.CCY_CODE = objCCYEntity.CCY_CODE;        
                  _Entity.XCHG_RATE = objCCYEntity.XCHG_RATE;        
                }
                else {
                  // Nothing...ect...
                }
              }
              else {
                  // Nothing...ect...
              }
            }

            ZZTrace.Debug(ZFILE_NAME, "_Entity.VEN_CODE=" + _Entity.VEN_CODE);      /*TRC*/

            if(!Util.IsNullOrEmpty(_Entity.VEN_CODE) ) 
            {
              objRetrieveEntity = new CriteriaRetrieve(typeof(VENRTBMEntity));
              objRetrieveEntity.Top = 1;  
              // (Fixed)
              objCondition = objRetrieveEntity.NewCondition();
              objCondition.Equals("VEN_CODE", _Entity.VEN_CODE);
              // (/Fixed)
        
              _DataPermission.TABLE_NAME = "VENRTBM";
              _DataPermission.AccessCondition(objCondition);

              objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
              ZZTrace.Debug(ZFILE_NAME, "VENRTBM" + objEntityContainer.Count);      /*TRC*/
              if(objEntityContainer.Count > 0) 
              {            
                VENRTBMEntity objVENEntity = (VENRTBMEntity)objEntityContainer[0];
                if(objVENEntity.Verified)
                {
                  _Entity.VEN_CODE = objVENEntity.VEN_CODE;        
                  _Entity.VEN_NAME01 = objVENEntity.VEN_NAME01;        
                }
                else {
                  // Nothing...ect...
                }
              }
              else {
                  // Nothing...ect...
              }
            }

            // The totals are recomputed from the detail lines on every load and are not read from
            // the header.
            decimal zDrAmt = 0;
            decimal zCrAmt = 0;
            QueryRows objQueryRows = new QueryRows(this.Trans);
            // AP_NO is embedded as a quoted literal, with each single quote doubled. A null number
            // is treated as an empty string.
            objQueryRows.CommandText = "SELECT * FROM APRDTLM WHERE AP_NO='"+ (_Entity.AP_NO ?? "").Replace("'", "''") + "'";
            objQueryRows.Open();
            while(!objQueryRows.EOF)
            {
              // Lines with SIGN_CODE "D" add to the debit total. Any other sign adds to the credit
              // total. Abs ignores the stored sign, so the sign code alone decides the side.
              if(objQueryRows.getValue("SIGN_CODE") == "D")
              {
                zDrAmt = zDrAmt + System.Math.Abs(objQueryRows.getDecimal("AP_DET_AMT"));
              }
              else
              {
                zCrAmt = zCrAmt + System.Math.Abs(objQueryRows.getDecimal("AP_DET_AMT"));
              }
              objQueryRows.MoveNext();
            }
            objQueryRows.Close();
            _Entity.AP_DR_AMT = zDrAmt;
            _Entity.AP_CR_AMT = zCrAmt;
            // For example, lines D 100, C -30 and C 50 give a debit of 100, a credit of 80, and a
            // difference of 20.
            _Entity.DIFF_DET_AMT = _Entity.AP_DR_AMT - _Entity.AP_CR_AMT;

            _Entity.DATA_STATUS_CODE = "Verified";

          }
        }
	    }
      return _Entity;
    }
  //----------------------------------------------------------------------
    public UID02203AE AddNew(UID02203AE _Entity)
    {
      // Insertion needs the ADDNEW right. Without it, no verification or numbering runs.
      if(!_DocsPermission.AccessRight("UID02203A", ZZLOGON_ID, "ADDNEW"))
      {
        _Entity.Exceptions.Add(new LogisticException("UID02203A", "NotAddnewRight", ""));
        return _Entity;
      }
      _Entity.ATVT_CODE = "ADDNEW";
      // ATVT_CODE must be set before Verify, because the header status check validates against it.
      // Any Verify error stops the insert before a number is drawn.
      _Entity = Verify(_Entity);
      if(_Entity.Exceptions.Count > 0)
      {
        return _Entity;
      }
      APRHDTMEntity objEntity = new APRHDTMEntity();

      // Internal number range counter key processing(Required)
      ZZHDKeyLib objZZHDKeyLib = new ZZHDKeyLib();
      // A new number is drawn from the counter keyed by company, order type and class APV. Any
      // AP_NO the caller supplied is ignored.
      objZZHDKeyLib.Trans = this.Trans;
      objZZHDKeyLib.COMP_CODE = _Entity.COMP_CODE;
      objZZHDKeyLib.ODTP_CODE = _Entity.ODTP_CODE;
      objZZHDKeyLib.ODTP_CLASS_CODE = "APV";
      objZZHDKeyLib.Process();
      _Entity.AP_NO = objZZHDKeyLib.ORD_NO;
      objEntity.AP_NO = _Entity.AP_NO;

      // (Fixed)
      Trans.RetrieveEntity(objEntity);
      // If a header with the drawn number already exists, the insert stops with DataExist, and
      // nothing is saved.
      if(objEntity.Verified)
      {
        _Entity.Exceptions.Add(new LogisticException("AP_NO", "DataExist", _Entity.AP_NO));
        return _Entity;
      }
      // (/Fixed)

      objEntity.ZADD_DATE = System.DateTime.Now;
      // The creation stamp uses the server's local time and the logon id.
      objEntity.ZADD_USER = this.ZZLOGON_ID;

      _DataPermission.TABLE_NAME = "APRHDTM";
      _DataPermission.DataAccessRight();
      // The row's security codes are taken from the user's access settings for the header table.
      // TABLE_NAME is reset first, because Verify left it on a lookup table.
      objEntity.ZSECURITY_CODE1 = _DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE1");
      objEntity.ZSECURITY_CODE2 = _DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE2");
      objEntity.ZSECURITY_CODE3 = _DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE3");
      objEntity.ZSECURITY_CODE4 = _DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE4");
      objEntity.ZSECURITY_CODE5 = _DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE5");
      objEntity.ZSECURITY_CODE6 = _DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE6");
      // SECURITY_RIGHT is read as an integer, unlike the six string codes above.
      objEntity.ZSECURITY_RIGHT = _DataPermission.ACCESS_AUTH.getInteger("SECURITY_RIGHT");

      _Entity.UZADD_DATE = _Convert.ToDateTimeString(objEntity.ZADD_DATE);
      _Entity.UZADD_USER = objEntity.ZADD_USER;
      _Entity.UZCHG_DATE = _Convert.ToDateTimeString(objEntity.ZCHG_DATE);
      _Entity.UZCHG_USER = objEntity.ZCHG_USER;
      _Entity.USECURITY_CODE1 = objEntity.ZSECURITY_CODE1;
      _Entity.USECURITY_CODE2 = objEntity.ZSECURITY_CODE2;
      _Entity.USECURITY_CODE3 = objEntity.ZSECURITY_CODE3;
      _Entity.USECURITY_CODE4 = objEntity.ZSECURITY_CODE4;
      _Entity.USECURITY_CODE5 = objEntity.ZSECURITY_CODE5;
      _Entity.USECURITY_CODE6 = objEntity.ZSECURITY_CODE6;

      objEntity.AP_NO = _Entity.AP_NO;
      objEntity.COMP_CODE = _Entity.COMP_CODE;
      objEntity.ODTP_STATUS = _Entity.ODTP_STATUS;
      objEntity.ODTP_CODE = _Entity.ODTP_CODE;
      objEntity.CCY_CODE = _Entity.CCY_CODE;
      objEntity.XCHG_RATE = _Entity.XCHG_RATE;
      objEntity.VEN_CODE = _Entity.VEN_CODE;
      objEntity.VIV_NO = _Entity.VIV_NO;
      objEntity.VIV_DATE = _Entity.VIV_DATE;
      objEntity.REC_DATE = _Entity.REC_DATE;
      objEntity.PAY_CODE = _Entity.PAY_CODE;
      objEntity.DUE_DATE = _Entity.DUE_DATE;
      objEntity.AP_ODTP_RMKS = _Entity.AP_ODTP_RMKS;
      
      // Whatever status the caller sent, a new header is always saved as Draft, and the returned
      // entity shows Draft too.
      _Entity.ODTP_STATUS = "Draft";
      objEntity.ODTP_STATUS = _Entity.ODTP_STATUS;
      

      // The header is saved before the currency and vendor lookups run. The rate written to the
      // table is the caller's value; a table rate found below appears only on the returned entity.
      Trans.SaveChanges(objEntity);
      ZZTrace.Debug(ZFILE_NAME, "_Entity.CCY_CODE=" + _Entity.CCY_CODE);      /*TRC*/

      // This is the same post-save refresh as in Retrieves: a verified currency supplies code and
      // rate, a verified vendor supplies the name, and anything unresolved is left as it is.
      if(!Util.IsNullOrEmpty(_Entity.CCY_CODE) ) 
      {
        objRetrieveEntity = new CriteriaRetrieve(typeof(CCYRTBMEntity));
        objRetrieveEntity.Top = 1;  
        // (Fixed)
        objCondition = objRetrieveEntity.NewCondition();
        objCondition.Equals("CCY_CODE", _Entity.CCY_CODE);
        // (/Fixed)
        
        _DataPermission.TABLE_NAME = "CCYRTBM";
        _DataPermission.AccessCondition(objCondition);

        objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
        ZZTrace.Debug(ZFILE_NAME, "CCYRTBM" + objEntityContainer.Count);      /*TRC*/
        if(objEntityContainer.Count > 0) 
        {            
          CCYRTBMEntity objCCYEntity = (CCYRTBMEntity)objEntityContainer[0];
          if(objCCYEntity.Verified)
          {
            _Entity.CCY_CODE = objCCYEntity.CCY_CODE;        
            _Entity.XCHG_RATE = objCCYEntity.XCHG_RATE;        
          }
          else {
            // Nothing...ect...
          }
        }
        else {
            // Nothing...ect...
        }
      }

      ZZTrace.Debug(ZFILE_NAME, "_Entity.VEN_CODE=" + _Entity.VEN_CODE);      /*TRC*/

      if(!Util.IsNullOrEmpty(_Entity.VEN_CODE) ) 
      {
        objRetrieveEntity = new CriteriaRetrieve(typeof(VENRTBMEntity));
        objRetrieveEntity.Top = 1;  
        // (Fixed)
        objCondition = objRetrieveEntity.NewCondition();
        objCondition.Equals("VEN_CODE", _Entity.VEN_CODE);
        // (/Fixed)
        
        _DataPermission.TABLE_NAME = "VENRTBM";
        _DataPermission.AccessCondition(objCondition);

        objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
        ZZTrace.Debug(ZFILE_NAME, "VENRTBM" + objEntityContainer.Count);      /*TRC*/
        if(objEntityContainer.Count > 0) 
        {            
          VENRTBMEntity objVENEntity = (VENRTBMEntity)objEntityContainer[0];
          if(objVENEntity.Verified)
          {
            _Entity.VEN_CODE = objVENEntity.VEN_CODE;        
            _Entity.VEN_NAME01 = objVENEntity.VEN_NAME01;        
          }
          else {
            // Nothing...ect...
          }
        }
        else {
            // Nothing...ect...
        }
      }

      // Detail totals are summed the same way as in Retrieves. For a freshly numbered header they
      // come from whatever detail lines already carry this AP_NO.
      decimal zDrAmt = 0;
      decimal zCrAmt = 0;
      QueryRows objQueryRows = new QueryRows(this.Trans);
      objQueryRows.CommandText = "SELECT * FROM APRDTLM WHERE AP_NO='"+ (_Entity.AP_NO ?? "").Replace("'", "''") + "'";
      objQueryRows.Open();
      while(!objQueryRows.EOF)
      {
        if(objQueryRows.getValue("SIGN_CODE") == "D")
        {
          zDrAmt = zDrAmt + System.Math.Abs(objQueryRows.getDecimal("AP_DET_AMT"));
        }
        else
        {
          zCrAmt = zCrAmt + System.Math.Abs(objQueryRows.getDecimal("AP_DET_AMT"));
        }
        objQueryRows.MoveNext();
      }
      objQueryRows.Close();
      _Entity.AP_DR_AMT = zDrAmt;
      _Entity.AP_CR_AMT = zCrAmt;
      _Entity.DIFF_DET_AMT = _Entity.AP_DR_AMT - _Entity.AP_CR_AMT;

      // Marking the entity Verified tells the screen that the returned values reflect a saved
      // record.
      _Entity.DATA_STATUS_CODE = "Verified";
      return _Entity;
    }
  //----------------------------------------------------------------------
    public UID02203AE Update(UID02203AE _Entity)
    {
      // Updating needs the UPDATE right. The activity code set next drives the status check inside
      // Verify.
      if(!_DocsPermission.AccessRight("UID02203A", ZZLOGON_ID, "UPDATE"))
      {
        _Entity.Exceptions.Add(new LogisticException("UID02203A", "NotUpdateRight", ""));
        return _Entity;
      }
      _Entity.ATVT_CODE = "UPDATE";
      // (Fixed)
      if(_Entity.AP_NO == "")
      {
        // An empty AP_NO is recorded but does not return at once. Verify still runs, and the
        // Exceptions check after it returns the DataMiss error together with any field errors.
        _Entity.Exceptions.Add(new LogisticException("AP_NO", "DataMiss", ""));
      }
      // (/Fixed)
      _Entity = Verify(_Entity);
      if(_Entity.Exceptions.Count > 0)
      {
        return _Entity;
      }
      // The condition is restricted by UpdateCondition, so a header the user may not update is
      // simply not found and reported as DataNotFd.
      objRetrieveEntity = new CriteriaRetrieve(typeof(APRHDTMEntity));
      objCondition = objRetrieveEntity.NewCondition();

      // (Fixed)
      objCondition.Equals("AP_NO", _Entity.AP_NO);
      // (/Fixed)
      
      _DataPermission.UpdateCondition(objCondition);
      // This uses the TABLE_NAME left over from Verify's last lookup, as the permission helper is
      // not reset to the header table here.
      EntityObject objEntity = Trans.RetrieveEntity(objRetrieveEntity);
      if(objEntity != null)
      {
        APRHDTMEntity Entity = (APRHDTMEntity)objEntity;
        // Both a null result and an unverified row give DataNotFd. In either case no save happens.
        if(Entity.Verified)
        {
          Entity.ZCHG_DATE = System.DateTime.Now;
          Entity.ZCHG_USER = this.ZZLOGON_ID;
          
          Entity.AP_NO = _Entity.AP_NO;
          Entity.COMP_CODE = _Entity.COMP_CODE;
          // Unlike AddNew, the status is taken from the caller as is, so Update can write any
          // status value that passed the check in Verify.
          Entity.ODTP_STATUS = _Entity.ODTP_STATUS;
          Entity.ODTP_CODE = _Entity.ODTP_CODE;
          Entity.CCY_CODE = _Entity.CCY_CODE;
          Entity.XCHG_RATE = _Entity.XCHG_RATE;
          Entity.VEN_CODE = _Entity.VEN_CODE;
          Entity.VIV_NO = _Entity.VIV_NO;
          Entity.VIV_DATE = _Entity.VIV_DATE;
          Entity.REC_DATE = _Entity.REC_DATE;
          Entity.PAY_CODE = _Entity.PAY_CODE;
          Entity.DUE_DATE = _Entity.DUE_DATE;
          Entity.AP_ODTP_RMKS = _Entity.AP_ODTP_RMKS;
          
          // Only the change stamp is refreshed. The creation date, creation user and security
          // codes on the stored row stay as they were.
          Trans.SaveChanges(Entity);

          ZZTrace.Debug(ZFILE_NAME, "_Entity.CCY_CODE=" + _Entity.CCY_CODE);      /*TRC*/

          // After saving, the currency rate and vendor name are refreshed for display only. The
          // saved row keeps the values the caller sent.
          if(!Util.IsNullOrEmpty(_Entity.CCY_CODE) ) 
          {
            objRetrieveEntity = new CriteriaRetrieve(typeof(CCYRTBMEntity));
            objRetrieveEntity.Top = 1;  
            // (Fixed)
            objCondition = objRetrieveEntity.NewCondition();
            objCondition.Equals("CCY_CODE", _Entity.CCY_CODE);
            // (/Fixed)
        
            _DataPermission.TABLE_NAME = "CCYRTBM";
            _DataPermission.AccessCondition(objCondition);

            objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
            ZZTrace.Debug(ZFILE_NAME, "CCYRTBM" + objEntityContainer.Count);      /*TRC*/
            if(objEntityContainer.Count > 0) 
            {            
              CCYRTBMEntity objCCYEntity = (CCYRTBMEntity)objEntityContainer[0];
              if(objCCYEntity.Verified)
              {
                _Entity.CCY_CODE = objCCYEntity.CCY_CODE;        
                _Entity.XCHG_RATE = objCCYEntity.XCHG_RATE;        
              }
              else {
                  // Nothing...ect...
              }
            }
            else {
                  // Nothing...ect...
            }
          }

          ZZTrace.Debug(ZFILE_NAME, "_Entity.VEN_CODE=" + _Entity.VEN_CODE);      /*TRC*/

          if(!Util.IsNullOrEmpty(_Entity.VEN_CODE) ) 
          {
            objRetrieveEntity = new CriteriaRetrieve(typeof(VENRTBMEntity));
            objRetrieveEntity.Top = 1;  
            // (Fixed)
            objCondition = objRetrieveEntity.NewCondition();
            objCondition.Equals("VEN_CODE", _Entity.VEN_CODE);
            // (/Fixed)
        
            _DataPermission.TABLE_NAME = "VENRTBM";
            _DataPermission.AccessCondition(objCondition);

            objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
            ZZTrace.Debug(ZFILE_NAME, "VENRTBM" + objEntityContainer.Count);      /*TRC*/
            if(objEntityContainer.Count > 0) 
            {            
              VENRTBMEntity objVENEntity = (VENRTBMEntity)objEntityContainer[0];
              if(objVENEntity.Verified)
              {
                _Entity.VEN_CODE = objVENEntity.VEN_CODE;        
                _Entity.VEN_NAME01 = objVENEntity.VEN_NAME01;        
              }
              else {
                  // Nothing...ect...
              }
            }
            else {
                  // Nothing...ect...
            }
          }

          // Debit, credit and difference are recomputed from the detail lines, using the same sign
          // rule as in Retrieves.
          decimal zDrAmt = 0;
          decimal zCrAmt = 0;
          QueryRows objQueryRows = new QueryRows(this.Trans);
          objQueryRows.CommandText = "SELECT * FROM APRDTLM WHERE AP_NO='"+ (_Entity.AP_NO ?? "").Replace("'", "''") + "'";
          objQueryRows.Open();
          while(!objQueryRows.EOF)
          {
            if(objQueryRows.getValue("SIGN_CODE") == "D")
            {
              zDrAmt = zDrAmt + System.Math.Abs(objQueryRows.getDecimal("AP_DET_AMT"));
            }
            else
            {
              zCrAmt = zCrAmt + System.Math.Abs(objQueryRows.getDecimal("AP_DET_AMT"));
            }
            objQueryRows.MoveNext();
          }
          objQueryRows.Close();
          _Entity.AP_DR_AMT = zDrAmt;
          _Entity.AP_CR_AMT = zCrAmt;
          _Entity.DIFF_DET_AMT = _Entity.AP_DR_AMT - _Entity.AP_CR_AMT;
          // The audit fields come from the saved row, so the screen sees the new change stamp
          // together with the original creation data.
          _Entity.UZADD_DATE = _Convert.ToDateTimeString(Entity.ZADD_DATE);
          _Entity.UZADD_USER = Entity.ZADD_USER;
          _Entity.UZCHG_DATE = _Convert.ToDateTimeString(Entity.ZCHG_DATE);
          _Entity.UZCHG_USER = Entity.ZCHG_USER;
          _Entity.USECURITY_CODE1 = Entity.ZSECURITY_CODE1;
          _Entity.USECURITY_CODE2 = Entity.ZSECURITY_CODE2;
          _Entity.USECURITY_CODE3 = Entity.ZSECURITY_CODE3;
          _Entity.USECURITY_CODE4 = Entity.ZSECURITY_CODE4;
          _Entity.USECURITY_CODE5 = Entity.ZSECURITY_CODE5;
          _Entity.USECURITY_CODE6 = Entity.ZSECURITY_CODE6;
          _Entity.DATA_STATUS_CODE = "Verified";
        }
        else 
        {
          _Entity.Exceptions.Add(new LogisticException("AP_NO", "DataNotFd", ""));
        }
      }
      else 
      {
        // No header matched AP_NO under the update permission filter.
        _Entity.Exceptions.Add(new LogisticException("AP_NO", "DataNotFd", ""));
      }      
      return _Entity;
    }
  //----------------------------------------------------------------------
    public UID02203AE Delete(UID02203AE _Entity)
    {
      // Deletion needs the DELETE right. An empty AP_NO returns immediately, with no status check.
      if(!_DocsPermission.AccessRight("UID02203A", ZZLOGON_ID, "DELETE"))
      {
        _Entity.Exceptions.Add(new LogisticException("UID02203A", "NotDeleteRight", ""));
        return _Entity;
      }
      _Entity.ATVT_CODE = "DELETE";
      // (Fixed)
      if(_Entity.AP_NO == "")
      {
        // Unlike Update, this returns straight away, because there is no further validation to
        // collect errors from.
        _Entity.Exceptions.Add(new LogisticException("AP_NO", "DataMiss", ""));
        return _Entity;
      }
      // (/Fixed)

      // Header Based Status Checking
      CriteriaRetrieve objCR = new CriteriaRetrieve(typeof(APRHDTMEntity));
      // The status check reads the header without a permission filter and throws if the DELETE
      // activity is not allowed in the stored status.
      objCondition = objCR.NewCondition();
      objCondition.Equals("AP_NO", _Entity.AP_NO);
      EntityObject objEntity = Trans.RetrieveEntity(objCR);
      if(objEntity != null)
      {
        APRHDTMEntity objHeaderEntity = (APRHDTMEntity)objEntity;
        ZZStatusCheck objZZStatusCheck = new ZZStatusCheck();
        objZZStatusCheck.Trans = this.Trans;
        // The throw ends the call before anything is deleted.
        if(!objZZStatusCheck.Validate("ODTP_CODE_HD", objHeaderEntity.ODTP_STATUS, _Entity.ATVT_CODE))
        {
          throw new LogisticException("ODTP_STATUS", objZZStatusCheck.Caption, objHeaderEntity.ODTP_STATUS);
        } 
      }     // Header Based Status Checking
                  
      objRetrieveEntity = new CriteriaRetrieve(typeof(APRHDTMEntity));
      objCondition = objRetrieveEntity.NewCondition();

      // (Fixed)
      objCondition.Equals("AP_NO", _Entity.AP_NO);
      // (/Fixed)
      
      _DataPermission.DeleteCondition(objCondition);
      // This second read applies DeleteCondition, so a header the user may not delete is reported
      // as DataNotFd, even though the status check above passed.
      objEntity = Trans.RetrieveEntity(objRetrieveEntity);
      if(objEntity != null)
      {
        if(objEntity.Verified)
        {
          // The header is deleted first, then every detail line with the same AP_NO, all through
          // the same transaction object. Detail lines are not permission-filtered.
          Trans.DeleteEntity(objEntity);
          CriteriaRetrieve objDR = new CriteriaRetrieve(typeof(APRDTLMEntity));
          objCondition = objDR.NewCondition();
          objCondition.Equals("AP_NO", _Entity.AP_NO);
          // The detail rows are fetched in full and deleted one by one. Zero rows is fine and
          // leaves only the header deletion.
          List<EntityObject> objEntitys = Trans.RetrieveEntitys(objDR);
          for(int k=0;k<objEntitys.Count;k++)
          {
            Trans.DeleteEntity(objEntitys[k]);
          }
        }
        else 
        {
          _Entity.Exceptions.Add(new LogisticException("AP_NO", "DataNotFd", ""));
          return _Entity;
        }
      }
      else 
      {
        _Entity.Exceptions.Add(new LogisticException("AP_NO", "DataNotFd", ""));
      }
      return _Entity;
    }
  //======================================================================
  // UserDefines is here
  //======================================================================
    public UID02203AE UserDefine(XEventArgs objEventArgs, UID02203AE _Entity)
    {
      // There are no user-defined events yet: the entity is returned unchanged, whatever the event
      // arguments.
      return _Entity;
    }
  } /*End of Business Logic*/
}
