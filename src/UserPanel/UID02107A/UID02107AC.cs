/*
 * Handles one web panel for keeping a ZNUSERTM user record. OnInit loads the view from the HTTP
 * request and copies its database name, event arguments and view status into the base action.
 * Process opens a writable StreamContext, shares it with the business object and then runs the
 * base processing. Render pulls values back and draws the view. Each handler sends the view's
 * entity to the business object and, on success, replaces the view's entity and copies the event
 * status and stage into the view status. The resulting exception list always goes to the view, so
 * errors show even when nothing is committed.
 */
using System;
using System.Data.SqlClient;
using System.Web.UI;
using Dot.StreamObject;
using Ixlelin.Framework;
using Ixlelin.Framework.Business;
using Ixlelin.Framework.Util;
using Ixlelin.Framework.UI;

namespace Ixlelin.UserPanel
{
	public class UID02107AUI : BaseAction
	{
		/// <summary>
		/// Source tag passed to each ZZTrace call in this class.
		/// </summary>
		private const string ZFILE_NAME = "UID02107AC";
		private const string IXLELIN_EDITION = "MIN"; 
		/// <summary>
		/// Event arguments filled by OnRetrieve and OnUserDef; OnRetrieve sets UDEF_CODE and, for
		/// LOOKUP, the Data entries before passing it to Retrieves.
		/// </summary>
		private Ixlelin.Framework.Business.XEventArgs _XEventArgs = new Ixlelin.Framework.Business.XEventArgs();
		private UID02107AM _UID02107AM = new UID02107AM();
		
		#region Define UIs
		private Ixlelin.Framework.UI.WebLookup objWebLookup = new Ixlelin.Framework.UI.WebLookup();
		private Ixlelin.Framework.UI.WebOption objWebOption = new Ixlelin.Framework.UI.WebOption();
		/// <summary>
		/// Used only by the ACTIVETAB branch of OnRetrieve, which restores its VIEW_STATUS from the
		/// saved panel context.
		/// </summary>
		private Ixlelin.Framework.UI.WebCellsPanel oWebWxfPanel = new Ixlelin.Framework.UI.WebCellsPanel();
		private Ixlelin.Framework.ZZCaptions _Captions = new Ixlelin.Framework.ZZCaptions();
		/// <summary>
		/// View object that holds the entity, the panel values saved under the "UID02107A" key and
		/// the exception list shown to the user.
		/// </summary>
		private UID02107AV _UID02107AV = new UID02107AV();
		#endregion

		public UID02107AUI()
		{
		}
		public override void OnRetrieve(string cDefined_Code)
		{
			_XEventArgs.UDEF_CODE = cDefined_Code;
			// LOOKUP, PICKUP and ACTIVETAB prepare lookup arguments or the key in this entity; any
			// other code, such as NEXT from OnDelete, skips this preprocessing and goes straight
			// to Retrieves.
			UID02107AE Entity = _UID02107AV.Entity;

			#region Preprocess
			if (cDefined_Code == "LOOKUP")
			{
				// ZV_WebOption：VIEW所指定的選項Column名稱, 因為在呼叫LookUp時, 沒指定要使用的Column
				// 所以直接使用前置頁面VIEW所指定的選項Column名稱
				if (_UID02107AV.ZZWebOption != "")
				{
				    // ZZLOOKUP_ANY_COLUMN is a marker: instead of one column, the lookup is given
				    // the twelve ZNUSERTM columns built below.
				    if (_UID02107AV.ZZWebOption != "ZZLOOKUP_ANY_COLUMN")
                    {
				        // The lookup value and column are also saved in the panel context so that
				        // a later ACTIVETAB call can restore them.
				        _XEventArgs.Data["LOOKUP_DATA"] = _UID02107AV.ZZLookup;
				        _XEventArgs.Data["LOOKUP_COLUMN_NAME"] = _UID02107AV.ZZWebOption;
				        _UID02107AV.ZZPanels["UID02107A", "lookup"] = _UID02107AV.ZZLookup;
				        _UID02107AV.ZZPanels["UID02107A", "column"] = _UID02107AV.ZZWebOption;
				    }
				    else
				    {
				        // The list keeps a leading separator; after two steps the text is
				        // ";ZNUSERTM.LOGON_ID;ZNUSERTM.USER_NAME01", and the columns go out in the
				        // order appended here.
				        string _ColumnName = "";
				        _ColumnName = _ColumnName + ";ZNUSERTM.LOGON_ID";
				        _ColumnName = _ColumnName + ";ZNUSERTM.USER_NAME01";
				        _ColumnName = _ColumnName + ";ZNUSERTM.ALIAS_NAME";
				        _ColumnName = _ColumnName + ";ZNUSERTM.ROLE_CODE";
				        _ColumnName = _ColumnName + ";ZNUSERTM.COMP_CODE";
				        _ColumnName = _ColumnName + ";ZNUSERTM.DEPT_CODE";
				        _ColumnName = _ColumnName + ";ZNUSERTM.ACCESS_CODE1";
				        _ColumnName = _ColumnName + ";ZNUSERTM.ACCESS_CODE4";
				        _ColumnName = _ColumnName + ";ZNUSERTM.ACCESS_CODE2";
				        _ColumnName = _ColumnName + ";ZNUSERTM.ACCESS_CODE5";
				        _ColumnName = _ColumnName + ";ZNUSERTM.ACCESS_CODE3";
				        _ColumnName = _ColumnName + ";ZNUSERTM.ACCESS_CODE6";

				        _XEventArgs.Data["LOOKUP_DATA"] = _UID02107AV.ZZLookup;
				        _XEventArgs.Data["LOOKUP_COLUMN_NAME"] = _ColumnName;
				        _UID02107AV.ZZPanels["UID02107A", "lookup"] = _UID02107AV.ZZLookup;
				        // The panel keeps the marker rather than the built list, so ACTIVETAB sets
				        // ZZWebOption back to ZZLOOKUP_ANY_COLUMN and the next LOOKUP rebuilds the
				        // list.
				        _UID02107AV.ZZPanels["UID02107A", "column"] = "ZZLOOKUP_ANY_COLUMN";
				    }
				}
				else
				{
					// With no option column given, the lookup falls back to the LOGON_ID key
					// column.
					_XEventArgs.Data["LOOKUP_DATA"] = _UID02107AV.ZZLookup;
					_XEventArgs.Data["LOOKUP_COLUMN_NAME"] = "LOGON_ID";
				    _UID02107AV.ZZPanels["UID02107A", "lookup"] = _UID02107AV.ZZLookup;
				    _UID02107AV.ZZPanels["UID02107A", "column"] = "LOGON_ID";
				}
			}
			else if (cDefined_Code == "PICKUP")
			{
				// Reads the picked record's key from ZZEventOpts, split into pairs on '|' and into
				// key and value on '=', with Base64 decoding switched on; only LOGON_ID is taken.
				Ixlelin.Framework.Util.Spliter sp = new Ixlelin.Framework.Util.Spliter(_UID02107AV.ZZEventOpts);
				sp.Separator = '|';
				sp.Separatorb = '=';
				sp.DecodeBase64 = true;
				sp.Split();

				Entity.LOGON_ID = sp["LOGON_ID"];
			}
			else if (cDefined_Code == "ACTIVETAB")
			{
				// Restores the lookup, column, stage, view status and the key saved as XLOGON_ID
				// from the "UID02107A" panel context.
				_UID02107AV.ZZLookup = _UID02107AV.ZZPanels["UID02107A", "lookup"];
				_UID02107AV.ZZWebOption = _UID02107AV.ZZPanels["UID02107A", "column"];
				_UID02107AV.ZZEventStage = _UID02107AV.ZZPanels["UID02107A", "stage"];
				oWebWxfPanel.VIEW_STATUS = _UID02107AV.ZZPanels.getVContexts("UID02107A", "view_status");

				Entity.LOGON_ID = _UID02107AV.ZZPanels["UID02107A", "XLOGON_ID"];
			}
			#endregion
		
			#region 讀取資料庫資料
			ZZTrace.Debug(ZFILE_NAME,"...123456...DATA_STATUS_CODE1 ");
		    // Retrieval runs for every code; its result replaces the view's entity below only when
		    // DATA_STATUS_CODE is "Verified".
		    UID02107AE oZZUID02107AE = _UID02107AM.Retrieves(_XEventArgs, Entity);
			ZZTrace.Debug(ZFILE_NAME,"...123456...DATA_STATUS_CODE2 " + oZZUID02107AE.DATA_STATUS_CODE);
			foreach(Dot.StreamObject.LogisticException oZZLogisticException in oZZUID02107AE.Exceptions)
			{
				ZZTrace.Debug(ZFILE_NAME,"...123456...Exceptions " + oZZLogisticException.Name + " - " + oZZLogisticException.Logistic + " - " + oZZLogisticException.Refx);
			}
			ZZTrace.Debug(ZFILE_NAME,"...123456...Count " + oZZUID02107AE.Exceptions.Count);
		    ZZTrace.Debug(ZFILE_NAME,oZZUID02107AE.LOGON_ID);
			#endregion
			
			#region <lookup>直接按下查詢結果
			if (cDefined_Code == "LOOKUP")
			{
				// Any other status, such as the default "Unproven", leaves the view's previous
				// entity and status as they were; only the exceptions are passed on.
				if (oZZUID02107AE.DATA_STATUS_CODE == "Verified")
				{
					_UID02107AV.Entity = oZZUID02107AE;
					_UID02107AV.ZZVIEW_STATUS_CODE = _UID02107AV.ZZEventStatus;
					_UID02107AV.ZZVIEW_STAGEU_CODE = _UID02107AV.ZZEventStage;
				}
			}
			else //PICK_BACK, RETURN_BACK, ACTIVE_TAB
			{
				// Same rule as the LOOKUP branch; the two branches do the same work.
				if (oZZUID02107AE.DATA_STATUS_CODE == "Verified")
				{
					_UID02107AV.Entity = oZZUID02107AE;
					_UID02107AV.ZZVIEW_STATUS_CODE = _UID02107AV.ZZEventStatus;
					_UID02107AV.ZZVIEW_STAGEU_CODE = _UID02107AV.ZZEventStage;
				}
			}
			_UID02107AV.Exceptions = oZZUID02107AE.Exceptions;
			#endregion
			}

		public override void OnDefault()
		{
			// Asks the business object for default values based on the current entity; on success
			// the transaction is committed before the view takes the result.
			UID02107AE oZZUID02107AE = _UID02107AM.Default(_UID02107AV.Entity);

			// no error had occured
			if (oZZUID02107AE.Exceptions.Count == 0)
			{
				// Commit comes before the view update, so a Commit that throws leaves the view's
				// entity and status unchanged.
				base.Trans.Commit();
				_UID02107AV.Entity = oZZUID02107AE;
				_UID02107AV.ZZVIEW_STATUS_CODE = _UID02107AV.ZZEventStatus;
				_UID02107AV.ZZVIEW_STAGEU_CODE = _UID02107AV.ZZEventStage;
			}
			_UID02107AV.Exceptions = oZZUID02107AE.Exceptions;
		}

		public override void OnUpdate()
		{
		    // The update result is traced with its status and each exception before the commit
		    // decision.
		    UID02107AE oZZUID02107AE = _UID02107AM.Update(_UID02107AV.Entity);
			ZZTrace.Debug(ZFILE_NAME,"...123456...DATA_STATUS_CODE2 " + oZZUID02107AE.DATA_STATUS_CODE);
			foreach(Dot.StreamObject.LogisticException oZZLogisticException in oZZUID02107AE.Exceptions)
			{
				ZZTrace.Debug(ZFILE_NAME,"...123456...Exceptions " + oZZLogisticException.Name + " - " + oZZLogisticException.Logistic + " - " + oZZLogisticException.Refx);
			}
			ZZTrace.Debug(ZFILE_NAME,"...123456...Count " + oZZUID02107AE.Exceptions.Count);

			// no error had occured
			if (oZZUID02107AE.Exceptions.Count == 0)
			{
				base.Trans.Commit();
				_UID02107AV.Entity = oZZUID02107AE;
				_UID02107AV.ZZVIEW_STATUS_CODE = _UID02107AV.ZZEventStatus;
				_UID02107AV.ZZVIEW_STAGEU_CODE = _UID02107AV.ZZEventStage;
			}
			_UID02107AV.Exceptions = oZZUID02107AE.Exceptions;
		}

		public override void OnAddNew()
		{
		    // Same flow as OnUpdate, with AddNew in place of Update.
		    UID02107AE oZZUID02107AE = _UID02107AM.AddNew(_UID02107AV.Entity);
			ZZTrace.Debug(ZFILE_NAME,"...123456...DATA_STATUS_CODE2 " + oZZUID02107AE.DATA_STATUS_CODE);
			foreach(Dot.StreamObject.LogisticException oZZLogisticException in oZZUID02107AE.Exceptions)
			{
				ZZTrace.Debug(ZFILE_NAME,"...123456...Exceptions " + oZZLogisticException.Name + " - " + oZZLogisticException.Logistic + " - " + oZZLogisticException.Refx);
			}
			ZZTrace.Debug(ZFILE_NAME,"...123456...Count " + oZZUID02107AE.Exceptions.Count);

			// no error had occured
			if (oZZUID02107AE.Exceptions.Count == 0)
			{
				base.Trans.Commit();
				_UID02107AV.Entity = oZZUID02107AE;
				_UID02107AV.ZZVIEW_STATUS_CODE = _UID02107AV.ZZEventStatus;
				_UID02107AV.ZZVIEW_STAGEU_CODE = _UID02107AV.ZZEventStage;
			}
			_UID02107AV.Exceptions = oZZUID02107AE.Exceptions;
		}

		public override void OnDelete()
		{
		    UID02107AE oZZUID02107AE = _UID02107AM.Delete(_UID02107AV.Entity);
			// no error had occured
			if (oZZUID02107AE.Exceptions.Count == 0)
			{
				base.Trans.Commit();
			   // Reloads the view through the retrieve path with code NEXT, which skips all
			   // preprocessing; if that result is not Verified, the deleted entity stays in the
			   // view.
			   OnRetrieve("NEXT");

				_UID02107AV.ZZVIEW_STATUS_CODE = _UID02107AV.ZZEventStatus;
				_UID02107AV.ZZVIEW_STAGEU_CODE = _UID02107AV.ZZEventStage;
			}
			// This replaces the exception list that OnRetrieve assigned, so the view shows the
			// delete's exceptions.
			_UID02107AV.Exceptions = oZZUID02107AE.Exceptions;	
		}

		public override void OnUserDef(string cAction_Code, string cDefined_Code)
		{
			_XEventArgs.UDEF_CODE = cDefined_Code;
			_XEventArgs.Events = cAction_Code;
			// The business object receives the action, the defined code, the current view status
			// and this panel's name as sender.
			_XEventArgs.STATUS_CODE = _UID02107AV.ZZVIEW_STATUS_CODE;
			_XEventArgs.Sender = "UID02107A";
			UID02107AE oZZUID02107AE = _UID02107AM.UserDefine(_XEventArgs,_UID02107AV.Entity);

			// no error had occured
			if (oZZUID02107AE.Exceptions.Count == 0)
			{
				// Unlike the other handlers that change data, no Commit is called here on success.
				_UID02107AV.Entity = oZZUID02107AE;
				_UID02107AV.ZZVIEW_STATUS_CODE = _UID02107AV.ZZEventStatus;
				_UID02107AV.ZZVIEW_STAGEU_CODE = _UID02107AV.ZZEventStage;

				ZZTrace.Debug(ZFILE_NAME, cAction_Code + "," + cDefined_Code);
			}
			_UID02107AV.Exceptions = oZZUID02107AE.Exceptions;
		}

		public override void Process()
		{
			try
			{
				// Initial Stream Object 
				base.Trans = new StreamContext(this.DbName);
				base.Trans.Writeable = true;
	
				// Initial Business Object
				_UID02107AM.Trans = base.Trans; 
				_UID02107AM.ZZLiveBlock = _UID02107AV.ZZLiveBlock;
				_UID02107AM.Initialize();
	
				// Call for Process
				base.Process();
				ZZTrace.Debug(ZFILE_NAME, "Process");
			}
			catch(LogisticException oZZLogisticException)
			{
				// Business errors go to the view as raised and the transaction is rolled back; a
				// failing rollback is only logged, so the first error is still the one reported.
				_UID02107AV.Exceptions.Add(oZZLogisticException);
				ZZTrace.Error(ZFILE_NAME, oZZLogisticException);
				try 
				{ 
					base.Trans.RollBack();
				} 
				catch(Exception oZZZException) 
				{
					ZZTrace.Error(ZFILE_NAME, oZZZException);
				}
			}
			catch(Exception oZZException)
			{
				// Unknown defined errors was logging here
				_UID02107AV.Exceptions.Add(new LogisticException(ZFILE_NAME, "SystemError", ""));
				// Other errors reach the view only as a generic SystemError entry, with the full
				// exception written to the trace log; here a failing rollback is ignored.
				ZZTrace.Error(ZFILE_NAME, oZZException);
				try 
				{ 
					base.Trans.RollBack();
				} 
				catch(Exception) 
				{						
				}
			}
			finally
			{
				// Release all resources invoked from Database
				base.Trans.Close();
				ZZTrace.Debug(ZFILE_NAME, "Finally");
			}	
		}

		public override void OnInit(System.Web.HttpContext objHttpContext)
		{
			// The view is filled from the request first, since DbName, event arguments, view
			// status and logon ID are then read from it; Process opens its context with this
			// DbName.
			_UID02107AV.OnInit(objHttpContext);
			base.DbName = _UID02107AV.DbName;
			base.DbName = _UID02107AV.DbName;
			base.ZZEventArgs = _UID02107AV.ZZEventArgs;
			base.ZZVIEW_STATUS_CODE = _UID02107AV.ZZVIEW_STATUS_CODE;

			_UID02107AM.ZZLOGON_ID = 	_UID02107AV.ZZLOGON_ID;
			_UID02107AV.setValue();
		}
		
		public override void Render(HtmlTextWriter objTextWriter)
		{
			_UID02107AV.getValue();
			_UID02107AV.Render(objTextWriter);			
		}
	}
}
