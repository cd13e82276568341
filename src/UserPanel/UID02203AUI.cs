/*
 * Runs one panel's events for a record keyed by AP_NO: each handler takes the entity held by the
 * view object _UID02203AV, passes it to the model object _UID02203AM to retrieve, default, add,
 * update, delete or run a user-defined action, then writes the result and its exception list back
 * to the view. OnInit must run first, because it copies the database name, event arguments and
 * view status out of the view. Process opens a writeable StreamContext, gives it to the model and
 * runs base.Process inside a try that rolls back on any exception and always closes the context.
 * OnDefault, OnUpdate, OnAddNew and OnDelete commit only when the returned entity has no
 * exceptions, and Render calls getValue before the view draws.
 */
namespace Ixlelin.UserPanel{
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System;

using  Dot.StreamObject;
using  Ixlelin.Framework.Business;
using  Ixlelin.Framework.Util;
using  Ixlelin.UserPanel;

public class UID02203AUI:BaseAction{

    /// <summary>
    /// Source tag passed to every ZZTrace call in this class, so its trace lines can be filtered
    /// together.
    /// </summary>
    private const string ZFILE_NAME = "UID02203AC";
    private const string IXLELIN_EDITION = "MIN";

    /// <summary>
    /// A single instance is kept for the object's lifetime, so UDEF_CODE and Data entries set by
    /// one OnRetrieve or OnUserDef call are still present on later calls.
    /// </summary>
    private XEventArgs _XEventArgs= new XEventArgs();
            
    /// <summary>
    /// Model object that does the data work; Process must give it Trans and ZZLiveBlock and call
    /// Initialize before any handler uses it.
    /// </summary>
    private UID02203AM _UID02203AM=new UID02203AM();
    private Ixlelin.Framework.UI.WebLookup objWebLookup=new Ixlelin.Framework.UI.WebLookup();
    private Ixlelin.Framework.UI.WebOption objWebOption=new Ixlelin.Framework.UI.WebOption();
    private Ixlelin.Framework.UI.WebCellsPanel oWebWxfPanel=new Ixlelin.Framework.UI.WebCellsPanel();
    private Ixlelin.Framework.ZZCaptions _Captions=new Ixlelin.Framework.ZZCaptions();
    /// <summary>
    /// View object holding the entity, request and panel state and the exception list; every
    /// handler reads its input here and writes its result back here.
    /// </summary>
    private UID02203AV _UID02203AV = new UID02203AV();

    public UID02203AUI(){

    }



    /// <summary>
    /// cDefined_Code chooses how the search or key arrives: LOOKUP sets search text and columns,
    /// PICKUP reads AP_NO from the event options, ACTIVETAB restores saved panel state, and any
    /// other code, such as "NEXT" from OnDelete, passes the entity to Retrieves unchanged.
    /// </summary>
    public override void OnRetrieve(string cDefined_Code){

          _XEventArgs.UDEF_CODE = cDefined_Code;
          UID02203AE ETemp=_UID02203AV.Entity;                
          if (cDefined_Code == "LOOKUP")
          {
               // An empty ZZWebOption searches on AP_NO alone, yet the saved "column" panel entry
               // stores the empty option and not "AP_NO".
               if (_UID02203AV.ZZWebOption != "")
                  {
                  if (_UID02203AV.ZZWebOption != "ZZLOOKUP_ANY_COLUMN")
                  {
                     _XEventArgs.Data["LOOKUP_DATA"] = _UID02203AV.ZZLookup;
                     _XEventArgs.Data["LOOKUP_COLUMN_NAME"] = _UID02203AV.ZZWebOption;
                     _UID02203AV.ZZPanels["UID02203A","lookup"] =  _UID02203AV.ZZLookup;
                     _UID02203AV.ZZPanels["UID02203A","column"] =  _UID02203AV.ZZWebOption;
                  }
                  else
                  {
                      // Builds the search list for "any column", starting with a separator, e.g.
                      // ";APRHDTM.AP_NO;APRHDTM.COMP_CODE;…" across nine columns; the panel stores
                      // the marker instead of the list, so a restored marker leads back to this
                      // branch.
                      string cPrepareSearch="";
                      cPrepareSearch=cPrepareSearch + ";" + "APRHDTM.AP_NO";
                      cPrepareSearch=cPrepareSearch + ";" + "APRHDTM.COMP_CODE";
                      cPrepareSearch=cPrepareSearch + ";" + "APRHDTM.ODTP_STATUS";
                      cPrepareSearch=cPrepareSearch + ";" + "APRHDTM.ODTP_CODE";
                      cPrepareSearch=cPrepareSearch + ";" + "APRHDTM.CCY_CODE";
                      cPrepareSearch=cPrepareSearch + ";" + "APRHDTM.VEN_CODE";
                      cPrepareSearch=cPrepareSearch + ";" + "APRHDTM.VIV_NO";
                      cPrepareSearch=cPrepareSearch + ";" + "APRHDTM.PAY_CODE";
                      cPrepareSearch=cPrepareSearch + ";" + "APRHDTM.AP_ODTP_RMKS";

                     _XEventArgs.Data["LOOKUP_DATA"] = _UID02203AV.ZZLookup;
                     _XEventArgs.Data["LOOKUP_COLUMN_NAME"] = cPrepareSearch;
                     _UID02203AV.ZZPanels["UID02203A","lookup"] =  _UID02203AV.ZZLookup;
                     _UID02203AV.ZZPanels["UID02203A","column"] =  "ZZLOOKUP_ANY_COLUMN";
                  }
               }
               else
               {
                     _XEventArgs.Data["LOOKUP_DATA"] = _UID02203AV.ZZLookup;
                     _XEventArgs.Data["LOOKUP_COLUMN_NAME"] = "AP_NO"; 
                     _UID02203AV.ZZPanels["UID02203A","lookup"] =  _UID02203AV.ZZLookup;
                     _UID02203AV.ZZPanels["UID02203A","column"] =  _UID02203AV.ZZWebOption;
               }
          }
          else if (cDefined_Code == "PICKUP"){

                // Event options are split on '|' into pairs and on '=' into name and value with
                // Base64 decoding on, matching the form PK_DATA builds from "AP_NO=" plus the key;
                // only AP_NO is taken from them.
                Spliter ZZSpliter=new Spliter(_UID02203AV.ZZEventOpts);
                ZZSpliter.Separator='|';
                ZZSpliter.Separatorb='=';
                ZZSpliter.DecodeBase64=true;
                ZZSpliter.Split();
                                
                ETemp.AP_NO = ZZSpliter["AP_NO"];

          }
          else if (cDefined_Code == "ACTIVETAB"){

               // Restores lookup text, column, stage, view status and key from the panel entries
               // saved under "UID02203A", so switching tabs brings back the earlier search.
               _UID02203AV.ZZLookup=_UID02203AV.ZZPanels["UID02203A","lookup"];
               _UID02203AV.ZZWebOption=_UID02203AV.ZZPanels["UID02203A","column"];
               _UID02203AV.ZZEventStage=_UID02203AV.ZZPanels["UID02203A","stage"];
               oWebWxfPanel.VIEW_STATUS=_UID02203AV.ZZPanels.getVContexts("UID02203A","view_status");
               ETemp.AP_NO=_UID02203AV.ZZPanels["UID02203A","XAP_NO"]; 

          }

         
         Dot.StreamObject.ZZTrace.Debug(ZFILE_NAME, "...123456...DATA_STATUS_CODE1 " ); 
         UID02203AE ETempResult = _UID02203AM.Retrieves(_XEventArgs,ETemp);
         Dot.StreamObject.ZZTrace.Debug(ZFILE_NAME, "...123456...DATA_STATUS_CODE2 " + ETempResult.DATA_STATUS_CODE); 
         foreach (LogisticException oLogisticException in ETempResult.Exceptions)		
         {
		Dot.StreamObject.ZZTrace.Debug(ZFILE_NAME, "...123456...Exceptions " + oLogisticException.Name+ " - "+ oLogisticException.Logistic+ " - "+ oLogisticException.Refx )	;	
	}
         Dot.StreamObject.ZZTrace.Debug(ZFILE_NAME, "...123456...Count " + ETempResult.Exceptions.Count ); 
         Dot.StreamObject.ZZTrace.Debug(ZFILE_NAME, ETempResult.AP_NO); 

                // Both branches do the same thing: the retrieved entity and the event status and
                // stage replace what the view holds only when DATA_STATUS_CODE is "Verified",
                // otherwise the view keeps its previous entity.
                if (cDefined_Code == "LOOKUP")
                {
                     if (ETempResult.DATA_STATUS_CODE == "Verified")
                     {
                            _UID02203AV.Entity=ETempResult;
                            _UID02203AV.ZZVIEW_STATUS_CODE=_UID02203AV.ZZEventStatus;
                            _UID02203AV.ZZVIEW_STAGEU_CODE=_UID02203AV.ZZEventStage;
                     }
                }
                else 
                {    
                     if (ETempResult.DATA_STATUS_CODE == "Verified")
                     {
                            _UID02203AV.Entity=ETempResult;
                            _UID02203AV.ZZVIEW_STATUS_CODE=_UID02203AV.ZZEventStatus;
                            _UID02203AV.ZZVIEW_STAGEU_CODE=_UID02203AV.ZZEventStage;
                     } 
                 
                }
        // Exceptions are copied whether or not the result was accepted, so errors from a failed
        // retrieve still reach the view.
        _UID02203AV.Exceptions=ETempResult.Exceptions;
		
    }

    /// <summary>
    /// Asks the model for default values based on the current entity and, when there are no
    /// exceptions, commits and shows the result.
    /// </summary>
    public override void OnDefault(){
        UID02203AE ETempResult = _UID02203AM.Default(_UID02203AV.Entity);
        if (ETempResult.Exceptions.Count == 0){
		      Trans.Commit();
		      _UID02203AV.Entity=ETempResult;
              _UID02203AV.ZZVIEW_STATUS_CODE=_UID02203AV.ZZEventStatus;
            _UID02203AV.ZZVIEW_STAGEU_CODE=_UID02203AV.ZZEventStage;
	     }
	    _UID02203AV.Exceptions=ETempResult.Exceptions;
    }

    /// <summary>
    /// Traces the status and each exception before deciding; with any exception nothing is
    /// committed and the view keeps its previous entity.
    /// </summary>
    public override void OnUpdate(){
        UID02203AE ETempResult = _UID02203AM.Update(_UID02203AV.Entity);
        Dot.StreamObject.ZZTrace.Debug(ZFILE_NAME, "...123456...DATA_STATUS_CODE2 " + ETempResult.DATA_STATUS_CODE); 
	 foreach (LogisticException oLogisticException in ETempResult.Exceptions)		
         {
		Dot.StreamObject.ZZTrace.Debug(ZFILE_NAME, "...123456...Exceptions " + oLogisticException.Name+ " - "+ oLogisticException.Logistic+ " - "+ oLogisticException.Refx )	;	
	}
	 Dot.StreamObject.ZZTrace.Debug(ZFILE_NAME, "...123456...Count " + ETempResult.Exceptions.Count); 
	 if (ETempResult.Exceptions.Count == 0){
	      Trans.Commit();
	      _UID02203AV.Entity=ETempResult;
          _UID02203AV.ZZVIEW_STATUS_CODE=_UID02203AV.ZZEventStatus;
          _UID02203AV.ZZVIEW_STAGEU_CODE=_UID02203AV.ZZEventStage;
     }
    _UID02203AV.Exceptions=ETempResult.Exceptions;
    }

    public override void OnAddNew(){
        UID02203AE ETempResult = _UID02203AM.AddNew(_UID02203AV.Entity);
        Dot.StreamObject.ZZTrace.Debug(ZFILE_NAME, "...123456...DATA_STATUS_CODE2 " + ETempResult.DATA_STATUS_CODE); 
	 foreach (LogisticException oLogisticException in ETempResult.Exceptions)		
         {
		Dot.StreamObject.ZZTrace.Debug(ZFILE_NAME, "...123456...Exceptions " + oLogisticException.Name+ " - "+ oLogisticException.Logistic+ " - "+ oLogisticException.Refx )	;	
	}
	 Dot.StreamObject.ZZTrace.Debug(ZFILE_NAME, "...123456...Count " + ETempResult.Exceptions.Count); 
	 if (ETempResult.Exceptions.Count == 0){
	      Trans.Commit();
	      _UID02203AV.Entity=ETempResult;
          _UID02203AV.ZZVIEW_STATUS_CODE=_UID02203AV.ZZEventStatus;
          _UID02203AV.ZZVIEW_STAGEU_CODE=_UID02203AV.ZZEventStage;
     }
    _UID02203AV.Exceptions=ETempResult.Exceptions;
    }

    public override void OnDelete(){
        UID02203AE ETempResult = _UID02203AM.Delete(_UID02203AV.Entity);
        if (ETempResult.Exceptions.Count == 0){
	     Trans.Commit();
	     OnRetrieve("NEXT");                                           
         _UID02203AV.ZZVIEW_STATUS_CODE=_UID02203AV.ZZEventStatus; 
         _UID02203AV.ZZVIEW_STAGEU_CODE=_UID02203AV.ZZEventStage;
	     } 
	 _UID02203AV.Exceptions=ETempResult.Exceptions;
    }



   /// <summary>
   /// Fills the shared event arguments with the action code, defined code, current view status and
   /// sender "UID02203A" before the model runs; this handler makes no commit.
   /// </summary>
   public override void OnUserDef(string cAction_Code,string cDefined_Code){

            _XEventArgs.UDEF_CODE = cDefined_Code;
            _XEventArgs.Events = cAction_Code;
            _XEventArgs.STATUS_CODE = _UID02203AV.ZZVIEW_STATUS_CODE;
            _XEventArgs.Sender = "UID02203A";

            UID02203AE ETempResult= _UID02203AM.UserDefine(_XEventArgs,_UID02203AV.Entity);
            

            if ( ETempResult.Exceptions.Count==0){
                _UID02203AV.Entity=ETempResult;
                _UID02203AV.ZZVIEW_STATUS_CODE=_UID02203AV.ZZEventStatus;
                _UID02203AV.ZZVIEW_STAGEU_CODE=_UID02203AV.ZZEventStage;
                Dot.StreamObject.ZZTrace.Debug(ZFILE_NAME,cAction_Code + ","+ cDefined_Code ); 
            }
            _UID02203AV.Exceptions=ETempResult.Exceptions;

    }



    public override void Process(){
        try{
            Trans=new StreamContext(DbName);
            Trans.Writeable=true;           
            // The model receives the transaction and live block before Initialize, and both happen
            // before base.Process so handlers work on an initialized model.
            _UID02203AM.Trans=Trans;
            _UID02203AM.ZZLiveBlock=_UID02203AV.ZZLiveBlock;
            _UID02203AM.Initialize();   
            base.Process();
            Dot.StreamObject.ZZTrace.Debug(ZFILE_NAME, "Process" );  
        }
        catch (Dot.StreamObject.LogisticException oException){
            _UID02203AV.Exceptions.Add(oException);
            Dot.StreamObject.ZZTrace.Error(ZFILE_NAME,oException);
            try{
                Trans.RollBack();
            }
            catch (Exception e){
                Dot.StreamObject.ZZTrace.Error(ZFILE_NAME,e);
            }
        }
        
        catch (Exception e){
            _UID02203AV.Exceptions.Add(new Dot.StreamObject.LogisticException("UID02203A", "SystemError", e.Message));
            Dot.StreamObject.ZZTrace.Error(ZFILE_NAME,e);
            try
            {
                Trans.RollBack();
            }
            catch (Exception eRollBack)
            {
                Dot.StreamObject.ZZTrace.Error(ZFILE_NAME,eRollBack);
            }
        }
        finally{
            // Closes the context on every path, after a commit, a rollback or neither.
            Trans.Close();
            Dot.StreamObject.ZZTrace.Debug(ZFILE_NAME, "Finally" );      
        }
    }


    /// <summary>
    /// Order matters: the view's OnInit must fill DbName, event arguments, view status and logon id
    /// before they are copied here, and setValue runs last.
    /// </summary>
    public override void OnInit(HttpContext objHttpContext){
        _UID02203AV.OnInit(objHttpContext);
        DbName=_UID02203AV.DbName;
        ZZEventArgs=_UID02203AV.ZZEventArgs;
        ZZVIEW_STATUS_CODE=_UID02203AV.ZZVIEW_STATUS_CODE;
        _UID02203AM.ZZLOGON_ID=_UID02203AV.ZZLOGON_ID;
        _UID02203AV.setValue();
        
    }

    /// <summary>
    /// getValue runs before Render so the view draws from its latest values.
    /// </summary>
    public override void Render(HtmlTextWriter objTextWriter){
      _UID02203AV.getValue();
      _UID02203AV.Render(objTextWriter); 
    }

}
}
