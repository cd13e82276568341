/*
 * Builds one server-side data-entry screen and writes its HTML. The screen has a form of header
 * fields with lookup browsers, user-defined extra fields and permission-gated security and audit
 * captions, plus a paged grid with a quick-search box, all hosted in one Window. OnInit runs
 * first. It binds the XStatus store to the request, opens the StreamContext, lays out every
 * control on the XForm and attaches panels, lookup, form and grid to the Window. setValue copies
 * control text into the UID02203AE entity and getValue copies it back, both through the shared
 * XConvert. Render builds the toolbar, writes the view state back into the status store, filters
 * and processes the grid, then renders the Window.
 */
using System;
using System.Web ;
using System.Web.UI;
using Ixlelin.Framework;
using Ixlelin.Framework.Business;
using Ixlelin.Framework.Util;
using Ixlelin.Framework.UI;
using Dot.StreamObject;

namespace Ixlelin.UserPanel {
  /// <summary>
  /// Holds one request's controls, entity, connection and session values in instance fields, so
  /// set-up happens in OnInit and the other methods read what it left behind. Several of the
  /// properties at the end (DbName, ZZLiveBlock, LOGON_LANG, ZZLOGON_ID, ZZPanels and the view and
  /// event values) are assigned inside OnInit, so values given to them before OnInit do not survive
  /// it. Entity, ZZLookup and ZZWebOption are not touched by OnInit.
  /// </summary>
  public class UID02203AV {
     /// <summary>
     /// Source name passed as the first argument to ZZTrace.Debug and ZZTrace.Error.
     /// </summary>
     private const string ZFILE_NAME = "UID02203AV";
     /// <summary>
     /// Handed to the grid as its ZZMUKI_EDITION in OnInit; no other method in this class reads it.
     /// </summary>
     private const string IXLELIN_EDITION = "MIN";

     // UForm 
     private XForm oXForm;

     // USQL connection
     private StreamContext Trans ;

           /// <summary>
           /// Panel value store. The instance created here is replaced in OnInit by the panels
           /// dbTab.Create loads, and that replacement is what the Window receives. getValue then
           /// writes the XAP_NO key into whichever object this field holds, and Render writes
           /// view_status and stage.
           /// </summary>
           private WebPanels objWebPanels = new WebPanels() ;
           private XEventArgs objXEventArgs = new XEventArgs();
           private ZZDocsPermission _DocsPermission = new ZZDocsPermission();
           /// <summary>
           /// Request status store, bound to the HttpContext at the start of OnInit. setValue reads
           /// its IsPostBack value, so OnInit has to run first. Render writes the view status and
           /// stage back into it and then hands the same store to the Window.
           /// </summary>
           private XStatus _STATUS_DATA = new XStatus();
           private WebLookup _WebLookup = new WebLookup();
           private WebOption _WebOption = new WebOption();
           /// <summary>
           /// Host for panels, lookup, form, grid and toolbar. In OnInit every Add call happens
           /// before oWindow.OnInit, which is the last step. In Render the toolbar and settings are
           /// given to the Window before oWindow.Render, which is again the last step.
           /// </summary>
           private Window  oWindow = new Window();
           /// <summary>
           /// Replaced in Render by the button set dbToolbar builds; that set is what the Window
           /// receives as its toolbar.
           /// </summary>
           private WebBTNS objWebBTNS = new WebBTNS();
           private WebCellsPanel _WebCellsPanel = new WebCellsPanel();
           /// <summary>
           /// Read-only captions for the security codes, security right, stage and add/change audit
           /// values. getValue fills most of them from the entity on every call, and Render fills
           /// the stage caption. OnInit puts them on the form through AuthObject only when the
           /// logon holds the SECURITY_CODE access right; without that right they are filled but
           /// not added to the form.
           /// </summary>
           private WebCaption objAPRHDTM_USECURITY_CODE1  = new WebCaption(); 
           private WebCaption objAPRHDTM_USECURITY_CODE2  = new WebCaption(); 
           private WebCaption objAPRHDTM_USECURITY_CODE3  = new WebCaption(); 
           private WebCaption objAPRHDTM_USECURITY_CODE4  = new WebCaption(); 
           private WebCaption objAPRHDTM_USECURITY_CODE5  = new WebCaption(); 
           private WebCaption objAPRHDTM_USECURITY_CODE6  = new WebCaption(); 
           private WebCaption objAPRHDTM_UZADD_DATE  = new WebCaption(); 
           private WebCaption objAPRHDTM_UZADD_USER  = new WebCaption(); 
           private WebCaption objAPRHDTM_UZCHG_DATE  = new WebCaption(); 
           private WebCaption objAPRHDTM_UZCHG_USER  = new WebCaption(); 
           private WebCaption objAPRHDTM_USECURITY_RIGHT  = new WebCaption(); 
           private WebCaption objAPRHDTM_USTAGE_CODE  = new WebCaption(); 
           /// <summary>
           /// Hidden box added in OnInit with STATUS_CODE HIDDEN. Neither setValue nor getValue
           /// copies a value into or out of it.
           /// </summary>
           private WebHideBox objDATA_VFS_UXDIR_CODE  = new WebHideBox(); 
           private WebCaption objAPRHDTM_XUID_CODE  = new WebCaption(); 
           /// <summary>
           /// Keeps a reference to each user-defined field control created in OnInit, added in the
           /// order ZZCDF returns its rows. The same controls are also added to the form.
           /// </summary>
           private System.Collections.Generic.List<AComponent> _ZZCDFElect = new System.Collections.Generic.List<AComponent>();
     /// <summary>
     /// Render assigns this same list to oWindow.Exceptions just before oWindow.Render, so entries
     /// a caller adds before Render reach the Window.
     /// </summary>
     public   System.Collections.Generic.List<LogisticException> Exceptions = new System.Collections.Generic.List<LogisticException>() ;
     private string _ATVT_CODE = ""; 

           /// <summary>
           /// Screen code used as the key for captions, panels, permissions, user-defined fields,
           /// dependencies and the toolbar. OnInit assigns the same value again. The Window UID in
           /// Render and the text of the XUID caption use the literal rather than this field, so a
           /// change here has to be repeated there.
           /// </summary>
           private string UID_CODE = "UID02203A" ;

           // USQL connection
           private string _DbName = "" ;

     /// <summary>
     /// Backing value for DATA_STATUS_CODE, starting as NONE. The toolbar and button sets in Render
     /// read the entity's DATA_STATUS_CODE, not this field.
     /// </summary>
     private string _DATA_STATUS_CODE = "NONE";

           // Basic values
           private string _LOGON_LANG = "";
           /// <summary>
           /// Session values copied from the status store in OnInit. ZZLiveBlock selects the
           /// XLiveManagement block that supplies the logon id and, when the store has none, the
           /// language.
           /// </summary>
           private string _ZZLiveBlock = "";
           private string _ZZEventOpts = "";
           private string _ZZVIEW_STATUS_CODE = "";
           private string _ZZVIEW_STAGEU_CODE = "";
           private string _ZZEventStatus = "";
           private string _ZZEventStage = "";
           private string _ZZEventArgs = "";
           private string _ZZLOGON_ID = "";

           /// <summary>
           /// Converter shared by setValue and getValue. OnInit gives it the live block and the
           /// open connection, so it holds those only after OnInit has run.
           /// </summary>
           private XConvert _Convert = new XConvert();
           private ZZCaptions _Captions = new ZZCaptions();

           /// <summary>
           /// Record that the form reads and writes. The Entity property can swap it for another
           /// instance. Render reads its DATA_STATUS_CODE for the toolbar and button sets, and its
           /// PK_DATA for the grid pointer.
           /// </summary>
           private UID02203AE _UID02203AEntity = new UID02203AE();


           // FIELDS  
           private WebTextBox objAPRHDTM_AP_NO = new WebTextBox(); 
           /// <summary>
           /// Lookup-backed fields pair a text box with a WebBrowser. In OnInit each pair is linked
           /// through the Browser property, and both members receive the same UGET_CODE.
           /// </summary>
           private WebTextBox objAPRHDTM_COMP_CODE = new WebTextBox(); 
           private WebBrowser objAPRHDTM_COMP_CODEBrw = new WebBrowser(); 
           private WebTextBox objAPRHDTM_ODTP_STATUS = new WebTextBox(); 
           private WebTextBox objAPRHDTM_ODTP_CODE = new WebTextBox(); 
           private WebBrowser objAPRHDTM_ODTP_CODEBrw = new WebBrowser(); 
           private WebTextBox objAPRHDTM_CCY_CODE = new WebTextBox(); 
           private WebBrowser objAPRHDTM_CCY_CODEBrw = new WebBrowser(); 
           private WebFloatBox objAPRHDTM_XCHG_RATE = new WebFloatBox(); 
           private WebTextBox objAPRHDTM_VEN_CODE = new WebTextBox(); 
           private WebBrowser objAPRHDTM_VEN_CODEBrw = new WebBrowser(); 
           private WebTextBox objVARIABLE_VEN_NAME01 = new WebTextBox(); 
           private WebTextBox objAPRHDTM_VIV_NO = new WebTextBox(); 
           private WebDateBox objAPRHDTM_VIV_DATE = new WebDateBox(); 
           private WebDateBox objAPRHDTM_REC_DATE = new WebDateBox(); 
           private WebTextBox objAPRHDTM_PAY_CODE = new WebTextBox(); 
           private WebBrowser objAPRHDTM_PAY_CODEBrw = new WebBrowser(); 
           private WebDateBox objAPRHDTM_DUE_DATE = new WebDateBox(); 
           private WebMemoBox objAPRHDTM_AP_ODTP_RMKS = new WebMemoBox(); 
           private WebFloatBox objVARIABLE_AP_DR_AMT = new WebFloatBox(); 
           private WebFloatBox objVARIABLE_AP_CR_AMT = new WebFloatBox(); 
           private WebFloatBox objVARIABLE_DIFF_DET_AMT = new WebFloatBox(); 

     /// <summary>
     /// Does no work; all controls, connections and Window wiring are set up in OnInit.
     /// </summary>
     public UID02203AV() {
     }

     /// <summary>
     /// Copies every editable control into the entity field by field. Text values go through
     /// _Convert.ToString, the rate and the three amounts through ToDecimal, and the three dates
     /// through ToDateTime. How blank or malformed text converts is decided by XConvert, which must
     /// already hold the live block and connection that OnInit gives it.
     /// </summary>
     public void setValue(){
        _UID02203AEntity.AP_NO = _Convert.ToString(objAPRHDTM_AP_NO.Text);
        // The record number first comes from its text box. On a load where the status store's
        // IsPostBack value is empty, a non-empty lnk_APRHDTM_AP_NO request value replaces it. For
        // example, a link carrying A100 sets AP_NO to A100 even when the box is empty. When
        // IsPostBack is non-empty, or the request value is empty, the text-box value stays.
        if (_STATUS_DATA["IsPostBack"] == "") {
          if (ZZGeneral.XRequest("lnk_APRHDTM_AP_NO") != "") {
            _UID02203AEntity.AP_NO = ZZGeneral.XRequest("lnk_APRHDTM_AP_NO");
          }
        }
        _UID02203AEntity.COMP_CODE = _Convert.ToString(objAPRHDTM_COMP_CODE.Text);
        _UID02203AEntity.ODTP_STATUS = _Convert.ToString(objAPRHDTM_ODTP_STATUS.Text);
        _UID02203AEntity.ODTP_CODE = _Convert.ToString(objAPRHDTM_ODTP_CODE.Text);
        _UID02203AEntity.CCY_CODE = _Convert.ToString(objAPRHDTM_CCY_CODE.Text);
        // XCHG_RATE and the three amount fields (AP_DR_AMT, AP_CR_AMT, DIFF_DET_AMT) are the
        // decimal fields. VIV_DATE, REC_DATE and DUE_DATE are the date fields. All other fields
        // stay text.
        _UID02203AEntity.XCHG_RATE = _Convert.ToDecimal(objAPRHDTM_XCHG_RATE.Text);
        _UID02203AEntity.VEN_CODE = _Convert.ToString(objAPRHDTM_VEN_CODE.Text);
        _UID02203AEntity.VEN_NAME01 = _Convert.ToString(objVARIABLE_VEN_NAME01.Text);
        _UID02203AEntity.VIV_NO = _Convert.ToString(objAPRHDTM_VIV_NO.Text);
        _UID02203AEntity.VIV_DATE = _Convert.ToDateTime(objAPRHDTM_VIV_DATE.Text);
        _UID02203AEntity.REC_DATE = _Convert.ToDateTime(objAPRHDTM_REC_DATE.Text);
        _UID02203AEntity.PAY_CODE = _Convert.ToString(objAPRHDTM_PAY_CODE.Text);
        _UID02203AEntity.DUE_DATE = _Convert.ToDateTime(objAPRHDTM_DUE_DATE.Text);
        _UID02203AEntity.AP_ODTP_RMKS = _Convert.ToString(objAPRHDTM_AP_ODTP_RMKS.Text);
        _UID02203AEntity.AP_DR_AMT = _Convert.ToDecimal(objVARIABLE_AP_DR_AMT.Text);
        _UID02203AEntity.AP_CR_AMT = _Convert.ToDecimal(objVARIABLE_AP_CR_AMT.Text);
        _UID02203AEntity.DIFF_DET_AMT = _Convert.ToDecimal(objVARIABLE_DIFF_DET_AMT.Text);
     }
 
     /// <summary>
     /// Reverse of setValue: writes each entity value into its control as text through
     /// _Convert.ToString. It also fills the security and audit captions, which setValue never
     /// reads back, so those values only flow from entity to screen.
     /// </summary>
     public void getValue(){
        // Publishes the record number to the panel store under the key XAP_NO in addition to
        // filling the text box.
        objWebPanels["UID02203A","XAP_NO"] = _Convert.ToString(_UID02203AEntity.AP_NO);
        objAPRHDTM_AP_NO.Text = _Convert.ToString(_UID02203AEntity.AP_NO);
        objAPRHDTM_COMP_CODE.Text = _Convert.ToString(_UID02203AEntity.COMP_CODE);
        objAPRHDTM_ODTP_STATUS.Text = _Convert.ToString(_UID02203AEntity.ODTP_STATUS);
        objAPRHDTM_ODTP_CODE.Text = _Convert.ToString(_UID02203AEntity.ODTP_CODE);
        objAPRHDTM_CCY_CODE.Text = _Convert.ToString(_UID02203AEntity.CCY_CODE);
        objAPRHDTM_XCHG_RATE.Text = _Convert.ToString(_UID02203AEntity.XCHG_RATE);
        objAPRHDTM_VEN_CODE.Text = _Convert.ToString(_UID02203AEntity.VEN_CODE);
        objVARIABLE_VEN_NAME01.Text = _Convert.ToString(_UID02203AEntity.VEN_NAME01);
        objAPRHDTM_VIV_NO.Text = _Convert.ToString(_UID02203AEntity.VIV_NO);
        objAPRHDTM_VIV_DATE.Text = _Convert.ToString(_UID02203AEntity.VIV_DATE);
        objAPRHDTM_REC_DATE.Text = _Convert.ToString(_UID02203AEntity.REC_DATE);
        objAPRHDTM_PAY_CODE.Text = _Convert.ToString(_UID02203AEntity.PAY_CODE);
        objAPRHDTM_DUE_DATE.Text = _Convert.ToString(_UID02203AEntity.DUE_DATE);
        objAPRHDTM_AP_ODTP_RMKS.Text = _Convert.ToString(_UID02203AEntity.AP_ODTP_RMKS);
        objVARIABLE_AP_DR_AMT.Text = _Convert.ToString(_UID02203AEntity.AP_DR_AMT);
        objVARIABLE_AP_CR_AMT.Text = _Convert.ToString(_UID02203AEntity.AP_CR_AMT);
        objVARIABLE_DIFF_DET_AMT.Text = _Convert.ToString(_UID02203AEntity.DIFF_DET_AMT);

        // Security and audit values are assigned directly, without _Convert, unlike the fields
        // above; USECURITY_RIGHT is turned into text with ToString.
        objAPRHDTM_USECURITY_CODE1.Text = _UID02203AEntity.USECURITY_CODE1;
        objAPRHDTM_USECURITY_CODE2.Text = _UID02203AEntity.USECURITY_CODE2;
        objAPRHDTM_USECURITY_CODE3.Text = _UID02203AEntity.USECURITY_CODE3;
        objAPRHDTM_USECURITY_CODE4.Text = _UID02203AEntity.USECURITY_CODE4;
        objAPRHDTM_USECURITY_CODE5.Text = _UID02203AEntity.USECURITY_CODE5;
        objAPRHDTM_USECURITY_CODE6.Text = _UID02203AEntity.USECURITY_CODE6;
        objAPRHDTM_USECURITY_RIGHT.Text = _UID02203AEntity.USECURITY_RIGHT.ToString();
        objAPRHDTM_UZADD_DATE.Text = _UID02203AEntity.UZADD_DATE;
        objAPRHDTM_UZADD_USER.Text = _UID02203AEntity.UZADD_USER;
        objAPRHDTM_UZCHG_DATE.Text = _UID02203AEntity.UZCHG_DATE;
        objAPRHDTM_UZCHG_USER.Text = _UID02203AEntity.UZCHG_USER;

     }

     /// <summary>
     /// Wires the whole screen for one request in a fixed order. The status store is bound first
     /// because every session value is read from it. The connection is opened before any helper
     /// that takes Trans is configured. Captions are loaded before the first caption lookup. Every
     /// control is on the form before dependencies are processed. Panels, lookup, form and grid are
     /// all attached before oWindow.OnInit runs as the last step.
     /// </summary>
     public void OnInit(System.Web.HttpContext objHttpContext) {
       UID_CODE   = "UID02203A";
       DbName     = ZZGeneral.DbName();
       _STATUS_DATA.OnInit(objHttpContext);
       // Tags the status store with this screen's UID and USQL codes. The grid later receives the
       // same QID02203A literal as its USQL_CODE, so a change here should be matched there.
       _STATUS_DATA["ZZXUID_CODE"]=UID_CODE;
       _STATUS_DATA["ZZUSQL_CODE"]="QID02203A";

       // Session and view values are read from the status store. Render later writes
       // ZZVIEW_STATUS_CODE and ZZVIEW_STAGEU_CODE back under the same keys, so a change made
       // through those properties between OnInit and Render ends up in the store the Window
       // receives.
       ZZEventOpts         = _STATUS_DATA["ZZEventOpts"] ;
       ZZLiveBlock         = _STATUS_DATA["ZZLiveBlock"] ;
       LOGON_LANG          = _STATUS_DATA["LOGON_LANG"] ;

       ZZEventStatus       = _STATUS_DATA["ZZEventStatus"];
       ZZEventStage        = _STATUS_DATA["ZZEventStage"] ;
       ZZEventArgs         = _STATUS_DATA["ZZEventArgs"] ;

       ZZVIEW_STATUS_CODE  = _STATUS_DATA["ZZVIEW_STATUS_CODE"] ;
       ZZVIEW_STAGEU_CODE  = _STATUS_DATA["ZZVIEW_STAGEU_CODE"] ;

       //* Open Connection.
       Trans       = new StreamContext(DbName);

       ZZTrace.Debug(ZFILE_NAME,"...123456...---"+this.ZZLiveBlock);
       // The XLiveManagement instance from getInstance gets this request's database name before
       // the live block is read from it.
       XLiveManagement oXLiveManagement = XLiveManagement.getInstance();
       oXLiveManagement.DbName = DbName;
       // The logon id always comes from the live block. The language is taken from the live block
       // only when the status store gave an empty LOGON_LANG. For example, an empty status value
       // with E in the live block gives E, while a status value of F keeps F.
       ZZLOGON_ID     = oXLiveManagement[ZZLiveBlock].getValue("LOGON_ID");
       if (this.LOGON_LANG == "") {
          LOGON_LANG  = oXLiveManagement[ZZLiveBlock].getValue("LOGON_LANG");
       }
         // Gives the converter that setValue and getValue use the live block and the open
         // connection.
         _Convert.ZZLiveBlock = ZZLiveBlock ;
         _Convert.Trans       = Trans ;

       // Prepare Captions
       _Captions        = new ZZCaptions();
       _Captions.DbName = DbName;

       // _DocsPermission runs the SECURITY_CODE access check further down on this connection.
       _DocsPermission.Trans    = Trans;

       //********************************************************************
       //*  Load View status
       //********************************************************************
       dbTab  oTab = new dbTab() ;
       // dbTab builds the panel set for this UID. Its panels replace objWebPanels and go to the
       // Window, which also gets the connection, live block and language.
       oTab.UID_CODE = UID_CODE ;
       oTab.Trans    = Trans ;
       oTab.Create();
       objWebPanels   = oTab.Panels;
       oWindow.AddPanels(objWebPanels);
       oWindow.Trans = Trans;
       oWindow.ZZLiveBlock = ZZLiveBlock ;
       oWindow.LOGON_LANG  = LOGON_LANG  ;

       //********************************************************************
       // Prepare SQL code (Selection)
       //********************************************************************
       ZZSetting oZZSetting = new ZZSetting();
       // This ZZSetting instance is used only to read the ZZLOOKUP_ANY_COLUMN setting below.
       oZZSetting.Trans  = Trans ; 


       // Setion 01 *********************************************************
       _Captions.LoadCaption();
       //********************************************************************
       
       // Prepare Optional Stringrgs
       //********************************************************************
       _WebOption.Name         = "Txt_Quick_Field" ;
       // The quick-search option list starts in VIEW state. When the any-column setting is on, the
       // block below switches its STATUS_CODE and VIEW_STAGEU_CODE to HIDDEN; VIEW_STATUS_CODE
       // stays VIEW either way.
       _WebOption.STATUS_CODE  = "VIEW" ;
       _WebOption.VIEW_STATUS_CODE = "VIEW" ;

       // Read with YES as the default. When true, the ZZLOOKUP_ANY_COLUMN entry is added ahead of
       // the single fields and the option control is set to HIDDEN. Render expands that entry into
       // a search over all nine listed fields. When false, only the nine single-field entries are
       // added.
       bool IsOpenField = oZZSetting.getBoolean("ZZLOOKUP_ANY_COLUMN","YES");
       if (IsOpenField) {
         _WebOption.Add("ZZLOOKUP_ANY_COLUMN"   ,_Captions.Caption(UID_CODE, "lbl_ZZLOOKUP_ANY_COLUMN"));
         _WebOption.STATUS_CODE        = "HIDDEN" ;
         _WebOption.VIEW_STAGEU_CODE   = "HIDDEN" ;
       }
        // Option keys are table.column names that Render passes unchanged to AddXWhereClause. This
        // list and the field list built in Render name the same nine columns, so add or remove a
        // field in both places.
        _WebOption.Add("APRHDTM.AP_NO",_Captions.Caption(UID_CODE, "lbl_AP_NO"));
        _WebOption.Add("APRHDTM.COMP_CODE",_Captions.Caption(UID_CODE, "lbl_COMP_CODE"));
        _WebOption.Add("APRHDTM.ODTP_STATUS",_Captions.Caption(UID_CODE, "lbl_ODTP_STATUS"));
        _WebOption.Add("APRHDTM.ODTP_CODE",_Captions.Caption(UID_CODE, "lbl_ODTP_CODE"));
        _WebOption.Add("APRHDTM.CCY_CODE",_Captions.Caption(UID_CODE, "lbl_CCY_CODE"));
        _WebOption.Add("APRHDTM.VEN_CODE",_Captions.Caption(UID_CODE, "lbl_VEN_CODE"));
        _WebOption.Add("APRHDTM.VIV_NO",_Captions.Caption(UID_CODE, "lbl_VIV_NO"));
        _WebOption.Add("APRHDTM.PAY_CODE",_Captions.Caption(UID_CODE, "lbl_PMT_CODE"));
        _WebOption.Add("APRHDTM.AP_ODTP_RMKS",_Captions.Caption(UID_CODE, "lbl_AP_ODTP_RMKS"));

       //********************************************************************
       // Quick finding
       //********************************************************************
       _WebLookup.UGET_CODE 	= "QDD02203A";
       // The quick-search box shares the connection and database and is tied to the option list.
       // The chosen option and the typed text reach Render through ZZWebOption and ZZLookup.
       _WebLookup.Trans     	= this.Trans;
       _WebLookup.DbName    	= DbName;
       _WebLookup.XWebOption   = _WebOption;
       oWindow.AddLookUp(_WebLookup);

       // XOPTION *****************************************************
       XOption     oXOption     = new XOption();
       oXOption.UID_CODE        = UID_CODE ;
       oXOption.Trans           = this.Trans ;

       // Section 06 ***********************************************************
       XDepend   oXDepend = new XDepend() ;
       // XDepend is configured here but is processed only at the end of OnInit, after every
       // control is on the form.
       oXDepend.UID_CODE = UID_CODE ;
       oXDepend.Trans    = Trans ;

       // Create CDF fields ************************************************
       ZZCDF    oZZCDF = new ZZCDF();
       // ZZCDF is processed after all fixed fields are added, so the user-defined controls come
       // after them on the form.
       oZZCDF.UID_CODE = UID_CODE ;
       oZZCDF.Trans    = Trans ;



       //********************************************************************
       //* Create Form by USQL.
       //********************************************************************
       
       oXForm             = new XForm() ;
       // Every fixed field below follows one pattern: name, blur script, length, height, decimals,
       // STATUS_CODE, compulsory flag, caption, spans, Index and line flags, then AddObject. The
       // Index values rise in steps of 1000 in the order fields are added, with gaps such as
       // 107000 to 111000 and 117000 to 128000.
       oXForm.UID_CODE     = UID_CODE ;
        oXForm.DbName       = DbName ;

       // Record number: Index 102000 with NEW_LINE true. The next two fields set NEW_LINE false,
       // and the following field sets it true again.
       objAPRHDTM_AP_NO.Name = "Txt_APRHDTM_AP_NO";
       objAPRHDTM_AP_NO.OnBlurEvents = ""; 
       objAPRHDTM_AP_NO.Length = 12; 
       objAPRHDTM_AP_NO.Height = 0; 
       objAPRHDTM_AP_NO.Decimal_Point = 0; 
       objAPRHDTM_AP_NO.STATUS_CODE = ""; 
       objAPRHDTM_AP_NO.Compulsory = false; 
       objAPRHDTM_AP_NO.Caption = _Captions.Caption(UID_CODE, "lbl_AP_NO");
       objAPRHDTM_AP_NO.COLSPAN = 1; 
       objAPRHDTM_AP_NO.ROWSPAN = 1; 
       objAPRHDTM_AP_NO.Index = 102000; 
       objAPRHDTM_AP_NO.NEW_LINE = true; 
       objAPRHDTM_AP_NO.NEW_CELL = true; 
       objAPRHDTM_AP_NO.LINE_REVEAL = false; 
       

       oXForm.AddObject(objAPRHDTM_AP_NO) ;

       objAPRHDTM_COMP_CODE.Name = "Txt_APRHDTM_COMP_CODE";
       objAPRHDTM_COMP_CODE.OnBlurEvents = ""; 
       objAPRHDTM_COMP_CODE.Length = 8; 
       objAPRHDTM_COMP_CODE.Height = 0; 
       objAPRHDTM_COMP_CODE.Decimal_Point = 0; 
       // Company and order type carry STATUS_CODE ADDNEW only, while currency, rate, vendor,
       // invoice, dates, payment code and remarks carry ADDNEW,UPDATE. The record number, order
       // status, vendor name and amounts carry an empty STATUS_CODE.
       objAPRHDTM_COMP_CODE.STATUS_CODE = "ADDNEW"; 
       objAPRHDTM_COMP_CODE.Compulsory = true; 
       objAPRHDTM_COMP_CODE.Caption = _Captions.Caption(UID_CODE, "lbl_COMP_CODE");
       objAPRHDTM_COMP_CODE.COLSPAN = 1; 
       objAPRHDTM_COMP_CODE.ROWSPAN = 1; 
       objAPRHDTM_COMP_CODE.Index = 103000; 
       objAPRHDTM_COMP_CODE.NEW_LINE = false; 
       objAPRHDTM_COMP_CODE.NEW_CELL = true; 
       objAPRHDTM_COMP_CODE.LINE_REVEAL = false; 
       

       oXForm.AddObject(objAPRHDTM_COMP_CODE) ;
       // The browser is attached after AddObject and given its UGET_CODE and ACTIVE_FIELD
       // afterwards. The blur script assigned next replaces the empty one set above, so leaving
       // the box calls RefreshData with the same UGET_CODE and the box's own name.
       objAPRHDTM_COMP_CODE.Browser = objAPRHDTM_COMP_CODEBrw ;

       objAPRHDTM_COMP_CODEBrw.UGET_CODE = "COMP_CODE";
       objAPRHDTM_COMP_CODEBrw.Data_Viewer = "";
       objAPRHDTM_COMP_CODEBrw.ACTIVE_FIELD = "ZNCOMPTM.COMP_CODE";

       objAPRHDTM_COMP_CODE.OnBlurEvents = "RefreshData('COMP_CODE','XREF','Txt_APRHDTM_COMP_CODE');"; 
       objAPRHDTM_COMP_CODE.UGET_CODE = "COMP_CODE"; 

       objAPRHDTM_ODTP_STATUS.Name = "Txt_APRHDTM_ODTP_STATUS";
       objAPRHDTM_ODTP_STATUS.OnBlurEvents = ""; 
       objAPRHDTM_ODTP_STATUS.Length = 8; 
       objAPRHDTM_ODTP_STATUS.Height = 0; 
       objAPRHDTM_ODTP_STATUS.Decimal_Point = 0; 
       objAPRHDTM_ODTP_STATUS.STATUS_CODE = ""; 
       objAPRHDTM_ODTP_STATUS.Compulsory = false; 
       objAPRHDTM_ODTP_STATUS.Caption = _Captions.Caption(UID_CODE, "lbl_ODTP_STATUS");
       objAPRHDTM_ODTP_STATUS.COLSPAN = 1; 
       objAPRHDTM_ODTP_STATUS.ROWSPAN = 1; 
       objAPRHDTM_ODTP_STATUS.Index = 104000; 
       objAPRHDTM_ODTP_STATUS.NEW_LINE = false; 
       objAPRHDTM_ODTP_STATUS.NEW_CELL = true; 
       objAPRHDTM_ODTP_STATUS.LINE_REVEAL = false; 
       

       oXForm.AddObject(objAPRHDTM_ODTP_STATUS) ;

       objAPRHDTM_ODTP_CODE.Name = "Txt_APRHDTM_ODTP_CODE";
       objAPRHDTM_ODTP_CODE.OnBlurEvents = ""; 
       objAPRHDTM_ODTP_CODE.Length = 8; 
       objAPRHDTM_ODTP_CODE.Height = 0; 
       objAPRHDTM_ODTP_CODE.Decimal_Point = 0; 
       objAPRHDTM_ODTP_CODE.STATUS_CODE = "ADDNEW"; 
       objAPRHDTM_ODTP_CODE.Compulsory = true; 
       objAPRHDTM_ODTP_CODE.Caption = _Captions.Caption(UID_CODE, "lbl_ODTP_CODE");
       objAPRHDTM_ODTP_CODE.COLSPAN = 1; 
       objAPRHDTM_ODTP_CODE.ROWSPAN = 1; 
       objAPRHDTM_ODTP_CODE.Index = 105000; 
       objAPRHDTM_ODTP_CODE.NEW_LINE = true; 
       objAPRHDTM_ODTP_CODE.NEW_CELL = true; 
       objAPRHDTM_ODTP_CODE.LINE_REVEAL = false; 
       

       oXForm.AddObject(objAPRHDTM_ODTP_CODE) ;
       objAPRHDTM_ODTP_CODE.Browser = objAPRHDTM_ODTP_CODEBrw ;

       objAPRHDTM_ODTP_CODEBrw.UGET_CODE = "UGET0070A";
       objAPRHDTM_ODTP_CODEBrw.Data_Viewer = "";
       objAPRHDTM_ODTP_CODEBrw.ACTIVE_FIELD = "ZUODTPTM.ODTP_CODE";

       objAPRHDTM_ODTP_CODE.OnBlurEvents = "RefreshData('UGET0070A','XREF','Txt_APRHDTM_ODTP_CODE');"; 
       objAPRHDTM_ODTP_CODE.UGET_CODE = "UGET0070A"; 

       objAPRHDTM_CCY_CODE.Name = "Txt_APRHDTM_CCY_CODE";
       objAPRHDTM_CCY_CODE.OnBlurEvents = ""; 
       objAPRHDTM_CCY_CODE.Length = 3; 
       objAPRHDTM_CCY_CODE.Height = 0; 
       objAPRHDTM_CCY_CODE.Decimal_Point = 0; 
       objAPRHDTM_CCY_CODE.STATUS_CODE = "ADDNEW,UPDATE"; 
       objAPRHDTM_CCY_CODE.Compulsory = true; 
       objAPRHDTM_CCY_CODE.Caption = _Captions.Caption(UID_CODE, "lbl_CCY_CODE");
       objAPRHDTM_CCY_CODE.COLSPAN = 1; 
       objAPRHDTM_CCY_CODE.ROWSPAN = 1; 
       objAPRHDTM_CCY_CODE.Index = 106000; 
       objAPRHDTM_CCY_CODE.NEW_LINE = false; 
       objAPRHDTM_CCY_CODE.NEW_CELL = true; 
       objAPRHDTM_CCY_CODE.LINE_REVEAL = false; 
       

       oXForm.AddObject(objAPRHDTM_CCY_CODE) ;
       objAPRHDTM_CCY_CODE.Browser = objAPRHDTM_CCY_CODEBrw ;

       objAPRHDTM_CCY_CODEBrw.UGET_CODE = "UGET0071A";
       objAPRHDTM_CCY_CODEBrw.Data_Viewer = "";
       objAPRHDTM_CCY_CODEBrw.ACTIVE_FIELD = "CCYRTBM.CCY_CODE";

       objAPRHDTM_CCY_CODE.OnBlurEvents = "RefreshData('UGET0071A','XREF','Txt_APRHDTM_CCY_CODE');"; 
       objAPRHDTM_CCY_CODE.OnBlurEvents = "RefreshData('UGET0071A','VIEW','Txt_APRHDTM_CCY_CODE');"; 
       objAPRHDTM_CCY_CODE.UGET_CODE = "UGET0071A"; 

       // FloatBox
       objAPRHDTM_XCHG_RATE.Name = "Txt_APRHDTM_XCHG_RATE";
       objAPRHDTM_XCHG_RATE.OnBlurEvents = ""; 
       objAPRHDTM_XCHG_RATE.Length = 18; 
       objAPRHDTM_XCHG_RATE.Height = 0; 
       // The exchange rate allows 5 decimals in a length of 18, while each of the three amount
       // boxes allows 2 decimals in a length of 10.
       objAPRHDTM_XCHG_RATE.Decimal_Point = 5; 
       objAPRHDTM_XCHG_RATE.STATUS_CODE = "ADDNEW,UPDATE"; 
       objAPRHDTM_XCHG_RATE.Compulsory = true; 
       objAPRHDTM_XCHG_RATE.Caption = _Captions.Caption(UID_CODE, "lbl_XCHG_RATE");
       objAPRHDTM_XCHG_RATE.COLSPAN = 1; 
       objAPRHDTM_XCHG_RATE.ROWSPAN = 1; 
       objAPRHDTM_XCHG_RATE.Index = 107000; 
       objAPRHDTM_XCHG_RATE.NEW_LINE = false; 
       objAPRHDTM_XCHG_RATE.NEW_CELL = true; 
       objAPRHDTM_XCHG_RATE.LINE_REVEAL = false; 
       oXForm.AddObject(objAPRHDTM_XCHG_RATE) ;

       objAPRHDTM_VEN_CODE.Name = "Txt_APRHDTM_VEN_CODE";
       objAPRHDTM_VEN_CODE.OnBlurEvents = ""; 
       objAPRHDTM_VEN_CODE.Length = 8; 
       objAPRHDTM_VEN_CODE.Height = 0; 
       objAPRHDTM_VEN_CODE.Decimal_Point = 0; 
       objAPRHDTM_VEN_CODE.STATUS_CODE = "ADDNEW,UPDATE"; 
       objAPRHDTM_VEN_CODE.Compulsory = true; 
       objAPRHDTM_VEN_CODE.Caption = _Captions.Caption(UID_CODE, "lbl_VEN_CODE");
       objAPRHDTM_VEN_CODE.COLSPAN = 1; 
       objAPRHDTM_VEN_CODE.ROWSPAN = 1; 
       objAPRHDTM_VEN_CODE.Index = 111000; 
       objAPRHDTM_VEN_CODE.NEW_LINE = true; 
       objAPRHDTM_VEN_CODE.NEW_CELL = true; 
       objAPRHDTM_VEN_CODE.LINE_REVEAL = false; 
       

       oXForm.AddObject(objAPRHDTM_VEN_CODE) ;
       objAPRHDTM_VEN_CODE.Browser = objAPRHDTM_VEN_CODEBrw ;

       objAPRHDTM_VEN_CODEBrw.UGET_CODE = "UGET0073A";
       objAPRHDTM_VEN_CODEBrw.Data_Viewer = "";
       objAPRHDTM_VEN_CODEBrw.ACTIVE_FIELD = "VENRTBM.VEN_CODE";

       objAPRHDTM_VEN_CODE.OnBlurEvents = "RefreshData('UGET0073A','XREF','Txt_APRHDTM_VEN_CODE');"; 
       objAPRHDTM_VEN_CODE.OnBlurEvents = "RefreshData('UGET0073A','VIEW','Txt_APRHDTM_VEN_CODE');"; 
       objAPRHDTM_VEN_CODE.UGET_CODE = "UGET0073A"; 

       objVARIABLE_VEN_NAME01.Name = "Txt_VARIABLE_VEN_NAME01";
       objVARIABLE_VEN_NAME01.OnBlurEvents = ""; 
       objVARIABLE_VEN_NAME01.Length = 40; 
       objVARIABLE_VEN_NAME01.Height = 0; 
       objVARIABLE_VEN_NAME01.Decimal_Point = 0; 
       objVARIABLE_VEN_NAME01.STATUS_CODE = ""; 
       objVARIABLE_VEN_NAME01.Compulsory = false; 
       objVARIABLE_VEN_NAME01.Caption = _Captions.Caption(UID_CODE, "lbl_VEN_NAME01");
       // The vendor name spans 8 columns, with NEW_LINE false, after the vendor code.
       objVARIABLE_VEN_NAME01.COLSPAN = 8; 
       objVARIABLE_VEN_NAME01.ROWSPAN = 1; 
       objVARIABLE_VEN_NAME01.Index = 112000; 
       objVARIABLE_VEN_NAME01.NEW_LINE = false; 
       objVARIABLE_VEN_NAME01.NEW_CELL = true; 
       objVARIABLE_VEN_NAME01.LINE_REVEAL = false; 
       

       oXForm.AddObject(objVARIABLE_VEN_NAME01) ;

       objAPRHDTM_VIV_NO.Name = "Txt_APRHDTM_VIV_NO";
       objAPRHDTM_VIV_NO.OnBlurEvents = ""; 
       objAPRHDTM_VIV_NO.Length = 16; 
       objAPRHDTM_VIV_NO.Height = 0; 
       objAPRHDTM_VIV_NO.Decimal_Point = 0; 
       objAPRHDTM_VIV_NO.STATUS_CODE = "ADDNEW,UPDATE"; 
       objAPRHDTM_VIV_NO.Compulsory = true; 
       objAPRHDTM_VIV_NO.Caption = _Captions.Caption(UID_CODE, "lbl_VIV_NO");
       objAPRHDTM_VIV_NO.COLSPAN = 1; 
       objAPRHDTM_VIV_NO.ROWSPAN = 1; 
       objAPRHDTM_VIV_NO.Index = 113000; 
       objAPRHDTM_VIV_NO.NEW_LINE = true; 
       objAPRHDTM_VIV_NO.NEW_CELL = true; 
       objAPRHDTM_VIV_NO.LINE_REVEAL = false; 
       
       oXForm.AddObject(objAPRHDTM_VIV_NO) ;

       // Date
       objAPRHDTM_VIV_DATE.Name = "Txt_APRHDTM_VIV_DATE";
       objAPRHDTM_VIV_DATE.OnBlurEvents = ""; 
       objAPRHDTM_VIV_DATE.Length = 0; 
       objAPRHDTM_VIV_DATE.Height = 0; 
       objAPRHDTM_VIV_DATE.Decimal_Point = 0; 
       objAPRHDTM_VIV_DATE.STATUS_CODE = "ADDNEW,UPDATE"; 
       objAPRHDTM_VIV_DATE.Compulsory = true; 
       objAPRHDTM_VIV_DATE.Caption = _Captions.Caption(UID_CODE, "lbl_VIV_DATE");
       objAPRHDTM_VIV_DATE.COLSPAN = 1; 
       objAPRHDTM_VIV_DATE.ROWSPAN = 1; 
       objAPRHDTM_VIV_DATE.Index = 114000; 
       objAPRHDTM_VIV_DATE.NEW_LINE = false; 
       objAPRHDTM_VIV_DATE.NEW_CELL = true; 
       objAPRHDTM_VIV_DATE.LINE_REVEAL = false; 
       // Each date box also gets a title from the lbl_Date_Column_Title caption, which is looked
       // up without the UID code.
       objAPRHDTM_VIV_DATE.Title = _Captions.Caption("lbl_Date_Column_Title"); 
       oXForm.AddObject(objAPRHDTM_VIV_DATE) ;

       // Date
       objAPRHDTM_REC_DATE.Name = "Txt_APRHDTM_REC_DATE";
       objAPRHDTM_REC_DATE.OnBlurEvents = ""; 
       objAPRHDTM_REC_DATE.Length = 0; 
       objAPRHDTM_REC_DATE.Height = 0; 
       objAPRHDTM_REC_DATE.Decimal_Point = 0; 
       objAPRHDTM_REC_DATE.STATUS_CODE = "ADDNEW,UPDATE"; 
       objAPRHDTM_REC_DATE.Compulsory = true; 
       objAPRHDTM_REC_DATE.Caption = _Captions.Caption(UID_CODE, "lbl_REC_DATE");
       objAPRHDTM_REC_DATE.COLSPAN = 1; 
       objAPRHDTM_REC_DATE.ROWSPAN = 1; 
       objAPRHDTM_REC_DATE.Index = 115000; 
       objAPRHDTM_REC_DATE.NEW_LINE = false; 
       objAPRHDTM_REC_DATE.NEW_CELL = true; 
       objAPRHDTM_REC_DATE.LINE_REVEAL = false; 
       objAPRHDTM_REC_DATE.Title = _Captions.Caption("lbl_Date_Column_Title"); 
       oXForm.AddObject(objAPRHDTM_REC_DATE) ;

       objAPRHDTM_PAY_CODE.Name = "Txt_APRHDTM_PAY_CODE";
       objAPRHDTM_PAY_CODE.OnBlurEvents = ""; 
       objAPRHDTM_PAY_CODE.Length = 8; 
       objAPRHDTM_PAY_CODE.Height = 0; 
       objAPRHDTM_PAY_CODE.Decimal_Point = 0; 
       objAPRHDTM_PAY_CODE.STATUS_CODE = "ADDNEW,UPDATE"; 
       objAPRHDTM_PAY_CODE.Compulsory = true; 
       objAPRHDTM_PAY_CODE.Caption = _Captions.Caption(UID_CODE, "lbl_PMT_CODE");
       objAPRHDTM_PAY_CODE.COLSPAN = 1; 
       objAPRHDTM_PAY_CODE.ROWSPAN = 1; 
       objAPRHDTM_PAY_CODE.Index = 116000; 
       objAPRHDTM_PAY_CODE.NEW_LINE = true; 
       objAPRHDTM_PAY_CODE.NEW_CELL = true; 
       objAPRHDTM_PAY_CODE.LINE_REVEAL = false; 
       

       oXForm.AddObject(objAPRHDTM_PAY_CODE) ;
       objAPRHDTM_PAY_CODE.Browser = objAPRHDTM_PAY_CODEBrw ;

       objAPRHDTM_PAY_CODEBrw.UGET_CODE = "PAY_CODE";
       objAPRHDTM_PAY_CODEBrw.Data_Viewer = "";
       objAPRHDTM_PAY_CODEBrw.ACTIVE_FIELD = "PMTCDTM.PMT_CODE";

       objAPRHDTM_PAY_CODE.OnBlurEvents = "RefreshData('PAY_CODE','XREF','Txt_APRHDTM_PAY_CODE');"; 
       objAPRHDTM_PAY_CODE.UGET_CODE = "PAY_CODE"; 

       // Date
       objAPRHDTM_DUE_DATE.Name = "Txt_APRHDTM_DUE_DATE";
       objAPRHDTM_DUE_DATE.OnBlurEvents = ""; 
       objAPRHDTM_DUE_DATE.Length = 0; 
       objAPRHDTM_DUE_DATE.Height = 0; 
       objAPRHDTM_DUE_DATE.Decimal_Point = 0; 
       objAPRHDTM_DUE_DATE.STATUS_CODE = "ADDNEW,UPDATE"; 
       objAPRHDTM_DUE_DATE.Compulsory = true; 
       objAPRHDTM_DUE_DATE.Caption = _Captions.Caption(UID_CODE, "lbl_DUE_DATE");
       objAPRHDTM_DUE_DATE.COLSPAN = 1; 
       objAPRHDTM_DUE_DATE.ROWSPAN = 1; 
       objAPRHDTM_DUE_DATE.Index = 117000; 
       objAPRHDTM_DUE_DATE.NEW_LINE = false; 
       objAPRHDTM_DUE_DATE.NEW_CELL = true; 
       objAPRHDTM_DUE_DATE.LINE_REVEAL = false; 
       objAPRHDTM_DUE_DATE.Title = _Captions.Caption("lbl_Date_Column_Title"); 
       oXForm.AddObject(objAPRHDTM_DUE_DATE) ;

       // MemoBox
       objAPRHDTM_AP_ODTP_RMKS.Name = "Txt_APRHDTM_AP_ODTP_RMKS";
       objAPRHDTM_AP_ODTP_RMKS.OnBlurEvents = ""; 
       objAPRHDTM_AP_ODTP_RMKS.Length = 80; 
       objAPRHDTM_AP_ODTP_RMKS.Height = 0; 
       objAPRHDTM_AP_ODTP_RMKS.Decimal_Point = 0; 
       objAPRHDTM_AP_ODTP_RMKS.STATUS_CODE = "ADDNEW,UPDATE"; 
       objAPRHDTM_AP_ODTP_RMKS.Compulsory = false; 
       objAPRHDTM_AP_ODTP_RMKS.Caption = _Captions.Caption(UID_CODE, "lbl_AP_ODTP_RMKS");
       // The remarks memo also spans 8 columns and starts a new line at Index 128000.
       objAPRHDTM_AP_ODTP_RMKS.COLSPAN = 8; 
       objAPRHDTM_AP_ODTP_RMKS.ROWSPAN = 1; 
       objAPRHDTM_AP_ODTP_RMKS.Index = 128000; 
       objAPRHDTM_AP_ODTP_RMKS.NEW_LINE = true; 
       objAPRHDTM_AP_ODTP_RMKS.NEW_CELL = true; 
       objAPRHDTM_AP_ODTP_RMKS.LINE_REVEAL = false; 
       

       oXForm.AddObject(objAPRHDTM_AP_ODTP_RMKS) ;

       // FloatBox
       objVARIABLE_AP_DR_AMT.Name = "Txt_VARIABLE_AP_DR_AMT";
       objVARIABLE_AP_DR_AMT.OnBlurEvents = ""; 
       objVARIABLE_AP_DR_AMT.Length = 10; 
       objVARIABLE_AP_DR_AMT.Height = 0; 
       objVARIABLE_AP_DR_AMT.Decimal_Point = 2; 
       // The amount boxes have an empty STATUS_CODE and are not compulsory, and setValue still
       // copies them into the entity.
       objVARIABLE_AP_DR_AMT.STATUS_CODE = ""; 
       objVARIABLE_AP_DR_AMT.Compulsory = false; 
       objVARIABLE_AP_DR_AMT.Caption = _Captions.Caption(UID_CODE, "lbl_AP_DR_AMT");
       objVARIABLE_AP_DR_AMT.COLSPAN = 1; 
       objVARIABLE_AP_DR_AMT.ROWSPAN = 1; 
       objVARIABLE_AP_DR_AMT.Index = 130000; 
       objVARIABLE_AP_DR_AMT.NEW_LINE = true; 
       objVARIABLE_AP_DR_AMT.NEW_CELL = true; 
       // LINE_REVEAL is true only on this debit amount box; every other control in OnInit sets it
       // false.
       objVARIABLE_AP_DR_AMT.LINE_REVEAL = true; 
       oXForm.AddObject(objVARIABLE_AP_DR_AMT) ;

       // FloatBox
       objVARIABLE_AP_CR_AMT.Name = "Txt_VARIABLE_AP_CR_AMT";
       objVARIABLE_AP_CR_AMT.OnBlurEvents = ""; 
       objVARIABLE_AP_CR_AMT.Length = 10; 
       objVARIABLE_AP_CR_AMT.Height = 0; 
       objVARIABLE_AP_CR_AMT.Decimal_Point = 2; 
       objVARIABLE_AP_CR_AMT.STATUS_CODE = ""; 
       objVARIABLE_AP_CR_AMT.Compulsory = false; 
       objVARIABLE_AP_CR_AMT.Caption = _Captions.Caption(UID_CODE, "lbl_AP_CR_AMT");
       objVARIABLE_AP_CR_AMT.COLSPAN = 1; 
       objVARIABLE_AP_CR_AMT.ROWSPAN = 1; 
       objVARIABLE_AP_CR_AMT.Index = 131000; 
       objVARIABLE_AP_CR_AMT.NEW_LINE = false; 
       objVARIABLE_AP_CR_AMT.NEW_CELL = true; 
       objVARIABLE_AP_CR_AMT.LINE_REVEAL = false; 
       oXForm.AddObject(objVARIABLE_AP_CR_AMT) ;

       // FloatBox
       objVARIABLE_DIFF_DET_AMT.Name = "Txt_VARIABLE_DIFF_DET_AMT";
       objVARIABLE_DIFF_DET_AMT.OnBlurEvents = ""; 
       objVARIABLE_DIFF_DET_AMT.Length = 10; 
       objVARIABLE_DIFF_DET_AMT.Height = 0; 
       objVARIABLE_DIFF_DET_AMT.Decimal_Point = 2; 
       objVARIABLE_DIFF_DET_AMT.STATUS_CODE = ""; 
       objVARIABLE_DIFF_DET_AMT.Compulsory = false; 
       objVARIABLE_DIFF_DET_AMT.Caption = _Captions.Caption(UID_CODE, "lbl_DIFF_DET_AMT");
       objVARIABLE_DIFF_DET_AMT.COLSPAN = 1; 
       objVARIABLE_DIFF_DET_AMT.ROWSPAN = 1; 
       objVARIABLE_DIFF_DET_AMT.Index = 132000; 
       objVARIABLE_DIFF_DET_AMT.NEW_LINE = false; 
       objVARIABLE_DIFF_DET_AMT.NEW_CELL = true; 
       objVARIABLE_DIFF_DET_AMT.LINE_REVEAL = false; 
       oXForm.AddObject(objVARIABLE_DIFF_DET_AMT) ;

       // Process loads the user-defined field rows, and each row becomes one control chosen by
       // CDF_TP_CODE. D gives a date box, L a check box, N a float box, and any other code,
       // including an empty one, a text box.
       oZZCDF.Process();
       foreach (VContexts oZZCDFEntity in oZZCDF.ZZCDFS){

                 if (oZZCDFEntity.getValue("CDF_TP_CODE") == "D" ){
           AComponent   objXFORM_CDF_B_01 = new WebDateBox() ;
           // The control name is Txt_CDF_ followed by CDF_CODE; for a row with CDF_CODE REF1 the
           // name is Txt_CDF_REF1.
           objXFORM_CDF_B_01.Name         = "Txt_CDF_" + oZZCDFEntity.getValue("CDF_CODE") ;
           objXFORM_CDF_B_01.Length       = oZZCDFEntity.getInteger("CDF_LENGTH") ;
           objXFORM_CDF_B_01.Height       = 1 ;
           objXFORM_CDF_B_01.Decimal_Point= oZZCDFEntity.getInteger("DECIMAL_POINT");
           objXFORM_CDF_B_01.STATUS_CODE  = oZZCDFEntity.getValue("STATUS_CODE") ;
           // Compulsory is the inverse of COLUMN_NULLABLE: a nullable column gives an optional
           // control, and a non-nullable one a compulsory control.
           objXFORM_CDF_B_01.Compulsory   = !oZZCDFEntity.getBoolean("COLUMN_NULLABLE");
           // A non-empty LABEL_ID is looked up as a caption for this UID; otherwise the row's
           // CDF_NAME01 is used directly as the caption text.
           if (oZZCDFEntity.getValue("LABEL_ID") != ""){
           objXFORM_CDF_B_01.Caption      = _Captions.Caption(UID_CODE, oZZCDFEntity.getValue("LABEL_ID")); 
           } else {
           objXFORM_CDF_B_01.Caption      = oZZCDFEntity.getValue("CDF_NAME01"); 
           }
           objXFORM_CDF_B_01.COLSPAN      = 1 ;
           objXFORM_CDF_B_01.ROWSPAN      = 1 ;
           // Position comes from the row's ORDINAL. Every user-defined control has span 1, height
           // 1 and NEW_LINE true, unlike the fixed fields.
           objXFORM_CDF_B_01.Index        = oZZCDFEntity.getInteger("ORDINAL"); 
           objXFORM_CDF_B_01.NEW_LINE     = true; 
           objXFORM_CDF_B_01.NEW_CELL     = true; 
           objXFORM_CDF_B_01.LINE_REVEAL  = false; 
           _ZZCDFElect.Add(objXFORM_CDF_B_01) ; 
           oXForm.AddObject(objXFORM_CDF_B_01) ;
                 } else if (oZZCDFEntity.getValue("CDF_TP_CODE") == "L" ){
           AComponent   objXFORM_CDF_B_01 = new WebCheckBox() ;
           objXFORM_CDF_B_01.Name         = "Txt_CDF_" + oZZCDFEntity.getValue("CDF_CODE") ;
           objXFORM_CDF_B_01.Length       = oZZCDFEntity.getInteger("CDF_LENGTH") ;
           objXFORM_CDF_B_01.Height       = 1 ;
           objXFORM_CDF_B_01.Decimal_Point= oZZCDFEntity.getInteger("DECIMAL_POINT");
           objXFORM_CDF_B_01.STATUS_CODE  = oZZCDFEntity.getValue("STATUS_CODE") ;
           objXFORM_CDF_B_01.Compulsory   = !oZZCDFEntity.getBoolean("COLUMN_NULLABLE");
           if (oZZCDFEntity.getValue("LABEL_ID") != ""){
           objXFORM_CDF_B_01.Caption      = _Captions.Caption(UID_CODE, oZZCDFEntity.getValue("LABEL_ID")); 
           } else {
           objXFORM_CDF_B_01.Caption      = oZZCDFEntity.getValue("CDF_NAME01"); 
           }
           objXFORM_CDF_B_01.COLSPAN      = 1 ;
           objXFORM_CDF_B_01.ROWSPAN      = 1 ;
           objXFORM_CDF_B_01.Index        = oZZCDFEntity.getInteger("ORDINAL"); 
           objXFORM_CDF_B_01.NEW_LINE     = true; 
           objXFORM_CDF_B_01.NEW_CELL     = true; 
           objXFORM_CDF_B_01.LINE_REVEAL  = false; 
           _ZZCDFElect.Add(objXFORM_CDF_B_01) ; 
           oXForm.AddObject(objXFORM_CDF_B_01) ;
                 } else if (oZZCDFEntity.getValue("CDF_TP_CODE") == "N" ){
           AComponent   objXFORM_CDF_B_01 = new WebFloatBox() ;
           objXFORM_CDF_B_01.Name         = "Txt_CDF_" + oZZCDFEntity.getValue("CDF_CODE") ;
           objXFORM_CDF_B_01.Length       = oZZCDFEntity.getInteger("CDF_LENGTH") ;
           objXFORM_CDF_B_01.Height       = 1 ;
           objXFORM_CDF_B_01.Decimal_Point= oZZCDFEntity.getInteger("DECIMAL_POINT");
           objXFORM_CDF_B_01.STATUS_CODE  = oZZCDFEntity.getValue("STATUS_CODE") ;
           objXFORM_CDF_B_01.Compulsory   = !oZZCDFEntity.getBoolean("COLUMN_NULLABLE");
           if (oZZCDFEntity.getValue("LABEL_ID") != ""){
           objXFORM_CDF_B_01.Caption      = _Captions.Caption(UID_CODE, oZZCDFEntity.getValue("LABEL_ID")); 
           } else {
           objXFORM_CDF_B_01.Caption      = oZZCDFEntity.getValue("CDF_NAME01"); 
           }
           objXFORM_CDF_B_01.COLSPAN      = 1 ;
           objXFORM_CDF_B_01.ROWSPAN      = 1 ;
           objXFORM_CDF_B_01.Index        = oZZCDFEntity.getInteger("ORDINAL"); 
           objXFORM_CDF_B_01.NEW_LINE     = true; 
           objXFORM_CDF_B_01.NEW_CELL     = true; 
           objXFORM_CDF_B_01.LINE_REVEAL  = false; 
           _ZZCDFElect.Add(objXFORM_CDF_B_01) ; 
           oXForm.AddObject(objXFORM_CDF_B_01) ;
                 } else {
           // Fallback for any other type code. It sets the same properties as the three typed
           // branches, so a change to one branch usually needs the same change in all four.
           AComponent   objXFORM_CDF_B_01 = new WebTextBox() ;
           objXFORM_CDF_B_01.Name         = "Txt_CDF_" + oZZCDFEntity.getValue("CDF_CODE") ;
           objXFORM_CDF_B_01.Length       = oZZCDFEntity.getInteger("CDF_LENGTH") ;
           objXFORM_CDF_B_01.Height       = 1 ;
           objXFORM_CDF_B_01.Decimal_Point= oZZCDFEntity.getInteger("DECIMAL_POINT");
           objXFORM_CDF_B_01.STATUS_CODE  = oZZCDFEntity.getValue("STATUS_CODE") ;
           objXFORM_CDF_B_01.Compulsory   = !oZZCDFEntity.getBoolean("COLUMN_NULLABLE");
           if (oZZCDFEntity.getValue("LABEL_ID") != ""){
           objXFORM_CDF_B_01.Caption      = _Captions.Caption(UID_CODE, oZZCDFEntity.getValue("LABEL_ID")); 
           } else {
           objXFORM_CDF_B_01.Caption      = oZZCDFEntity.getValue("CDF_NAME01"); 
           }
           objXFORM_CDF_B_01.COLSPAN      = 1 ;
           objXFORM_CDF_B_01.ROWSPAN      = 1 ;
           objXFORM_CDF_B_01.Index        = oZZCDFEntity.getInteger("ORDINAL"); 
           objXFORM_CDF_B_01.NEW_LINE     = true; 
           objXFORM_CDF_B_01.NEW_CELL     = true; 
           objXFORM_CDF_B_01.LINE_REVEAL  = false; 
           _ZZCDFElect.Add(objXFORM_CDF_B_01) ; 
           oXForm.AddObject(objXFORM_CDF_B_01) ;
                 }
       }

       // -------- Create Section Field --------

       if (_DocsPermission.AccessRight(UID_CODE,ZZLOGON_ID,"SECURITY_CODE")){
          // These captions are added only when _DocsPermission grants SECURITY_CODE for this UID
          // to the current logon id. NEW_LINE is set true on the first caption of each pair: codes
          // 1 and 2, 3 and 4, 5 and 6, right and stage, add date and user, change date and user.
          // The stage caption sets it false explicitly.
          objAPRHDTM_USECURITY_CODE1.NEW_LINE = true;
          objAPRHDTM_USECURITY_CODE1.Name   = "Txt_APRHDTM_USECURITY_CODE1";
          objAPRHDTM_USECURITY_CODE1.Caption = _Captions.Caption(UID_CODE, "lbl_USECURITY_CODE1");
          oXForm.AuthObject(objAPRHDTM_USECURITY_CODE1) ;

          objAPRHDTM_USECURITY_CODE2.Name   = "Txt_APRHDTM_USECURITY_CODE2";
          objAPRHDTM_USECURITY_CODE2.Caption = _Captions.Caption(UID_CODE, "lbl_USECURITY_CODE2");
          oXForm.AuthObject(objAPRHDTM_USECURITY_CODE2) ;

          objAPRHDTM_USECURITY_CODE3.NEW_LINE = true;
          objAPRHDTM_USECURITY_CODE3.Name   = "Txt_APRHDTM_USECURITY_CODE3";
          objAPRHDTM_USECURITY_CODE3.Caption = _Captions.Caption(UID_CODE, "lbl_USECURITY_CODE3");
          oXForm.AuthObject(objAPRHDTM_USECURITY_CODE3) ;

          objAPRHDTM_USECURITY_CODE4.Name   = "Txt_APRHDTM_USECURITY_CODE4";
          objAPRHDTM_USECURITY_CODE4.Caption = _Captions.Caption(UID_CODE, "lbl_USECURITY_CODE4");
          oXForm.AuthObject(objAPRHDTM_USECURITY_CODE4) ;

          objAPRHDTM_USECURITY_CODE5.NEW_LINE = true;
          objAPRHDTM_USECURITY_CODE5.Name   = "Txt_APRHDTM_USECURITY_CODE5";
          objAPRHDTM_USECURITY_CODE5.Caption = _Captions.Caption(UID_CODE, "lbl_USECURITY_CODE5");
          oXForm.AuthObject(objAPRHDTM_USECURITY_CODE5) ;

          objAPRHDTM_USECURITY_CODE6.Name   = "Txt_APRHDTM_USECURITY_CODE6";
          objAPRHDTM_USECURITY_CODE6.Caption = _Captions.Caption(UID_CODE, "lbl_USECURITY_CODE6");
          oXForm.AuthObject(objAPRHDTM_USECURITY_CODE6) ;

          objAPRHDTM_USECURITY_RIGHT.NEW_LINE = true;
          objAPRHDTM_USECURITY_RIGHT.Name   = "Txt_APRHDTM_USECURITY_RIGHT";
          objAPRHDTM_USECURITY_RIGHT.Caption = _Captions.Caption(UID_CODE, "lbl_USECURITY_RIGHT");
          oXForm.AuthObject(objAPRHDTM_USECURITY_RIGHT) ;

          objAPRHDTM_USTAGE_CODE.NEW_LINE = false;
          objAPRHDTM_USTAGE_CODE.Name   = "Txt_APRHDTM_USTAGE_CODE";
          objAPRHDTM_USTAGE_CODE.Caption = _Captions.Caption(UID_CODE, "lbl_USTAGE_CODE");
          oXForm.AuthObject(objAPRHDTM_USTAGE_CODE) ;

          objAPRHDTM_UZADD_DATE.NEW_LINE = true;
          objAPRHDTM_UZADD_DATE.Name   = "Txt_APRHDTM_UZADD_DATE";
          objAPRHDTM_UZADD_DATE.Caption = _Captions.Caption(UID_CODE, "lbl_UZADD_DATE");
          oXForm.AuthObject(objAPRHDTM_UZADD_DATE) ;

          objAPRHDTM_UZADD_USER.Name   = "Txt_APRHDTM_UZADD_USER";
          objAPRHDTM_UZADD_USER.Caption = _Captions.Caption(UID_CODE, "lbl_UZADD_USER");
          oXForm.AuthObject(objAPRHDTM_UZADD_USER) ;

          objAPRHDTM_UZCHG_DATE.NEW_LINE = true;
          objAPRHDTM_UZCHG_DATE.Name   = "Txt_APRHDTM_UZCHG_DATE";
          objAPRHDTM_UZCHG_DATE.Caption = _Captions.Caption(UID_CODE, "lbl_UZCHG_DATE");
          oXForm.AuthObject(objAPRHDTM_UZCHG_DATE) ;

          objAPRHDTM_UZCHG_USER.Name   = "Txt_APRHDTM_UZCHG_USER";
          objAPRHDTM_UZCHG_USER.Caption = _Captions.Caption(UID_CODE, "lbl_UZCHG_USER");
          oXForm.AuthObject(objAPRHDTM_UZCHG_USER) ;
       }

       // The hidden box is added for every logon, outside the permission check. Its Index of
       // 102002 falls between the record number at 102000 and the company at 103000.
       objDATA_VFS_UXDIR_CODE.Name    = "Txt_DATA_VFS_UXDIR_CODE";
       objDATA_VFS_UXDIR_CODE.Caption = _Captions.Caption(UID_CODE, "lbl_UXDIR_CODE");
       objDATA_VFS_UXDIR_CODE.NEW_CELL   = true;
       objDATA_VFS_UXDIR_CODE.NEW_LINE   = true;
       objDATA_VFS_UXDIR_CODE.Index      = 102002;
       objDATA_VFS_UXDIR_CODE.STATUS_CODE = "HIDDEN";
       oXForm.AddObject(objDATA_VFS_UXDIR_CODE) ;

       // The XUID caption is always added, outside the permission check, and shows the fixed
       // screen code.
       objAPRHDTM_XUID_CODE.NEW_LINE = true;
       objAPRHDTM_XUID_CODE.Name = "Txt_APRHDTM_XUID_CODE";
       objAPRHDTM_XUID_CODE.Caption = _Captions.Caption(UID_CODE, "lbl_XUID_CODE");
       objAPRHDTM_XUID_CODE.Text = "UID02203A";
       oXForm.AuthObject(objAPRHDTM_XUID_CODE) ;
       _Captions.Caption(UID_CODE, "lbl_XUID_CODE");


       //********************************************************************
       // Create dependency
       //********************************************************************
       oXDepend.Process() ;
       // Dependencies are processed now that every fixed, user-defined and security control is on
       // the form. They are attached to the form before the form goes into the Window.
       oXForm.AddXDepend(oXDepend.Depends);
       oWindow.AddWebForm(oXForm) ;


       // The grid gets the same USQL code that was put in the status store, VIEW state and 15 rows
       // per page. Its OnInit runs before WxfLook_Up is set and before it is added to the Window.
       _WebCellsPanel.ZZMUKI_EDITION   = IXLELIN_EDITION;
       _WebCellsPanel.Name             = "Wxf";
       _WebCellsPanel.UID_CODE         = UID_CODE;
       _WebCellsPanel.USQL_CODE        = "QID02203A";
       _WebCellsPanel.STATUS_CODE      = "VIEW";
       _WebCellsPanel.IsRender         = true;
       _WebCellsPanel.DbName           = DbName ;

       _WebCellsPanel.PageSize         = 15;
       _WebCellsPanel.OnInit(objHttpContext);

       _WebCellsPanel.WxfLook_Up       = true

       ;

       // An empty USQL_CODE would leave the grid out of the Window; Render makes the same test
       // before applying any search filter.
       if (_WebCellsPanel.USQL_CODE != ""){
         oWindow.AddWxfPanel(_WebCellsPanel); //_WebCellsPanel for popup data browser
       }

       // The database name is set on the Window just before its OnInit, which runs last so
       // everything above is already attached.
       oWindow.DbName 			= DbName;

       oWindow.OnInit(objHttpContext);

     }

     /// <summary>
     /// Uses the connection, Window, grid and lookup that OnInit built, so OnInit must run first.
     /// It publishes view status and stage to the panels and builds the toolbar from the entity's
     /// data status. Then it copies the view state into the status store, Window and grid, applies
     /// the quick-search filter, processes the grid and renders the Window.
     /// </summary>
     public void Render(System.Web.UI.HtmlTextWriter objTextWriter){
        // The grid's VIEW_STATUS is read before the grid's Process call further down, so the
        // panels get the value the grid holds at the start of Render.
        objWebPanels.setValue("UID02203A", "view_status",_WebCellsPanel.VIEW_STATUS);
        objWebPanels["UID02203A", "stage"] = ZZVIEW_STAGEU_CODE;

        //********************************************************************
        // Toolbar Object.
        //********************************************************************
        dbToolbar       toolbar = new dbToolbar();
        // The BASIC button set for this UID is built with the entity's DATA_STATUS_CODE and
        // becomes the toolbar, so load or assign the entity before Render.
        toolbar.BTNS_CODE       = "BASIC;";
        toolbar.UID_CODE        = UID_CODE;
        toolbar.Trans           = Trans;
        toolbar.DATA_STATUS_CODE = _UID02203AEntity.DATA_STATUS_CODE;
        toolbar.Process();
        objWebBTNS              = toolbar.XWebBTNS;

        //********************************************************************
        // Toolbar Object.
        //********************************************************************
        ZZBTNS  oZZBTNS     = new ZZBTNS();
        // Function and print button sets are processed with the same entity data status; only the
        // print set also receives the view stage.
        oZZBTNS.BTNS_CODE   = "UID02203A_FUNS;Basic_VFS";
        oZZBTNS.UID_CODE    = UID_CODE;
        oZZBTNS.BTN_CLASS_CODE = "FUNS" ;
        oZZBTNS.Trans       = Trans;
        oZZBTNS.DATA_STATUS_CODE = _UID02203AEntity.DATA_STATUS_CODE;
        oZZBTNS.Process();
        if (oZZBTNS.BTNS != null){
        }

        //********************************************************************
        // ADVANCED PRINT.
        //********************************************************************
        ZZBTNS  oZZBTNS2     = new ZZBTNS();
        oZZBTNS2.BTNS_CODE   = "ADVANCE;UID02203A";
        oZZBTNS2.UID_CODE    = UID_CODE;
        oZZBTNS2.BTN_CLASS_CODE = "PRINT" ;
       		oZZBTNS2.VIEW_STAGEU_CODE    =  ZZVIEW_STAGEU_CODE;
        oZZBTNS2.Trans       = Trans;
        oZZBTNS2.DATA_STATUS_CODE = _UID02203AEntity.DATA_STATUS_CODE;
        oZZBTNS2.Process();
        if (oZZBTNS2.BTNS != null){
        }

        //********************************************************************
        // Add button in Toolbar to Window
        //********************************************************************
        oWindow.AddToolBar(objWebBTNS);
        // The stage caption is refreshed from the view stage on every Render, separately from
        // getValue.
        objAPRHDTM_USTAGE_CODE.Text     = ZZVIEW_STAGEU_CODE;

        // These are the same keys OnInit read, so the Window receives the store with the current
        // view status and stage.
        _STATUS_DATA["ZZVIEW_STATUS_CODE"] = ZZVIEW_STATUS_CODE ;
        _STATUS_DATA["ZZVIEW_STAGEU_CODE"] = ZZVIEW_STAGEU_CODE ;

        oWindow.VIEW_STATUS_CODE = ZZVIEW_STATUS_CODE ;
        oWindow.VIEW_STAGEU_CODE = ZZVIEW_STAGEU_CODE ;

        //********************************************************************
        // Prepare data
        //********************************************************************
        _WebCellsPanel.Trans            = Trans;
        // The grid receives the current view status, stage and event arguments before filtering
        // and processing.
        _WebCellsPanel.VIEW_STATUS_CODE = ZZVIEW_STATUS_CODE ;
        _WebCellsPanel.VIEW_STAGEU_CODE = ZZVIEW_STAGEU_CODE;
        _WebCellsPanel.ZZEventArgs      = ZZEventArgs;

        // The grid pointer is set to the entity's PK_DATA, so the entity should be loaded before
        // Render.
        _WebCellsPanel.Pointer_Value = _UID02203AEntity.PK_DATA;


       if (_WebCellsPanel.USQL_CODE != ""){
       // Filtering applies only when both the chosen option and the search text are non-empty;
       // otherwise the grid is processed without an added clause.
       if (_WebOption.Text != "" && _WebLookup.Text != ""){
              string ls_FIELD_ARRAY = "";
              // Each entry is prefixed with a semicolon, giving
              // ';APRHDTM.AP_NO;APRHDTM.COMP_CODE;...' through AP_ODTP_RMKS. This list is used
              // only when the option is the any-column key.
              ls_FIELD_ARRAY += ";APRHDTM.AP_NO";
              ls_FIELD_ARRAY += ";APRHDTM.COMP_CODE";
              ls_FIELD_ARRAY += ";APRHDTM.ODTP_STATUS";
              ls_FIELD_ARRAY += ";APRHDTM.ODTP_CODE";
              ls_FIELD_ARRAY += ";APRHDTM.CCY_CODE";
              ls_FIELD_ARRAY += ";APRHDTM.VEN_CODE";
              ls_FIELD_ARRAY += ";APRHDTM.VIV_NO";
              ls_FIELD_ARRAY += ";APRHDTM.PAY_CODE";
              ls_FIELD_ARRAY += ";APRHDTM.AP_ODTP_RMKS";
          ZZTrace.Error(ZFILE_NAME,"lookup_xxxxxx"+_WebOption.Text);

          // The tests run in this order. Option text containing a semicolon is passed unchanged as
          // the column set of an any-column clause. The exact key ZZLOOKUP_ANY_COLUMN is expanded
          // into the nine-field list above. Any other option is one column with an empty clause
          // name; for example, option APRHDTM.VEN_CODE with text V01 calls AddXWhereClause with an
          // empty name, APRHDTM.VEN_CODE and V01.
          if (_WebOption.Text.IndexOf(";") >= 0) {
             _WebCellsPanel.AddXWhereClause("ZZLOOKUP_ANY_COLUMN", _WebOption.Text, _WebLookup.Text);
          } else if (_WebOption.Text == "ZZLOOKUP_ANY_COLUMN") {
             _WebCellsPanel.AddXWhereClause("ZZLOOKUP_ANY_COLUMN", ls_FIELD_ARRAY, _WebLookup.Text); 
          } else {
             _WebCellsPanel.AddXWhereClause("", _WebOption.Text, _WebLookup.Text);
           }
         }
        }

        //********************************
        _WebCellsPanel.Process();
        // The Window receives the status store with the updated view keys, the connection and the
        // Exceptions list, then renders last.
        oWindow.WindowsStatus = _STATUS_DATA;
        oWindow.UID_CODE      = "UID02203A";
        oWindow.Template      = "";
        oWindow.Trans         = Trans;
        oWindow.Exceptions         = Exceptions;
        oWindow.Render(objTextWriter);

     }

           /// <summary>
           /// Replacing the entity changes what getValue shows and what Render reads for data
           /// status and PK_DATA; setValue writes into whichever entity is current at the time.
           /// </summary>
           public UID02203AE Entity {
                     set { _UID02203AEntity = value ; }
                     get { return _UID02203AEntity ; }
           }

           /// <summary>
           /// Quick-search text; Render filters the grid only when this and ZZWebOption are both
           /// non-empty.
           /// </summary>
           public string ZZLookup {
                     set { _WebLookup.Text = value ; }
                     get { return _WebLookup.Text ; }
           }

           /// <summary>
           /// Selected option key, or text containing semicolons, which Render's three-way test
           /// turns into a where clause.
           /// </summary>
           public string ZZWebOption {
                     set { _WebOption.Text = value ; }
                     get { return _WebOption.Text ; }
           }

           /// <summary>
           /// OnInit replaces the field with dbTab's panels, so a value set here before OnInit is
           /// lost. A value set after OnInit is not the object the Window received in OnInit.
           /// </summary>
           public WebPanels ZZPanels {
                     set { objWebPanels = value ; }
                     get { return objWebPanels ; }
           }

           /// <summary>
           /// OnInit overwrites this with ZZGeneral.DbName() before any helper uses it.
           /// </summary>
           public string DbName {
                     set { _DbName = value ; }
                     get { return _DbName ; }
           }

           /// <summary>
           /// Assigned in OnInit from the status store. It names the XLiveManagement block that
           /// supplies the logon id and, as a fallback, the language.
           /// </summary>
           public string ZZLiveBlock {
                set { _ZZLiveBlock = value ; }
                get { return _ZZLiveBlock ; }
           }

           /// <summary>
           /// Assigned in OnInit from the live block and used as the user in the SECURITY_CODE
           /// access check.
           /// </summary>
           public string ZZLOGON_ID {
                set { _ZZLOGON_ID = value ; }
                get { return _ZZLOGON_ID ; }
           }

           public string ZZEventOpts {
                  set { _ZZEventOpts = value ; }
                  get { return _ZZEventOpts ; }
           }

           /// <summary>
           /// Read from the status store in OnInit and written back to it in Render, which also
           /// passes it to the Window and the grid.
           /// </summary>
           public string ZZVIEW_STATUS_CODE {
                                  set { _ZZVIEW_STATUS_CODE = value ; }
                                  get { return _ZZVIEW_STATUS_CODE ; }
           }

           /// <summary>
           /// Read in OnInit and used in Render for the panel stage, the print buttons, the stage
           /// caption, the Window, the grid and the status store.
           /// </summary>
           public string ZZVIEW_STAGEU_CODE {
                                  set { _ZZVIEW_STAGEU_CODE = value ; }
                                  get { return _ZZVIEW_STAGEU_CODE ; }
           }

           public string ZZEventStatus {
                set { _ZZEventStatus = value ; }
                get { return _ZZEventStatus ; }
           }

           public string ZZEventStage {
                set { _ZZEventStage = value ; }
                get { return _ZZEventStage ; }
           }

           /// <summary>
           /// Read from the status store in OnInit and passed to the grid in Render.
           /// </summary>
           public string ZZEventArgs {
                set { _ZZEventArgs = value ; }
                get { return _ZZEventArgs ; }
           }

           /// <summary>
           /// Assigned in OnInit from the status store, falling back to the live block when empty,
           /// and handed to the Window.
           /// </summary>
           public string LOGON_LANG {
                set { _LOGON_LANG = value ; }
                get { return _LOGON_LANG ; }
           }

  public string ATVT_CODE { 
     get { return _ATVT_CODE; }
     set { _ATVT_CODE = value ; }
  }

     public string DATA_STATUS_CODE {
        set { _DATA_STATUS_CODE = value ; }
            get { return _DATA_STATUS_CODE ; }
         }

   }
}
