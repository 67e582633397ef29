/*
 * Holds one ZNUSERTM user row for the panel, with each user attribute carrying an AttributeMapping
 * that names its table and column. The controller moves it between the view and the business
 * object. Beside the row it carries the exception list and a DATA_STATUS_CODE that the controller
 * checks for "Verified" after a retrieval. It also carries activity and paging strings, a key
 * string built from LOGON_ID, security codes and audit strings. Fields start as empty strings,
 * false, default DateTime or the given number, so a new instance has no null string fields.
 */
using System;
using System.Collections.Generic;
using Dot.StreamObject;
using Ixlelin.Framework.Util;

namespace Ixlelin.UserPanel
{
	#region UID02107AE
	public class UID02107AE : EntityObject
	{
		#region Define Class Level Attributes

		#region <User Defined Attributes>
		// <User Defined Attributes>
		private string _LOGON_ID = "";
		/// <summary>
		/// USER_NAME01, ALIAS_NAME, ROLE_CODE, COMP_CODE and DEPT_CODE, like LOGON_ID, appear in
		/// the controller's any-column lookup list.
		/// </summary>
		private string _USER_NAME01 = "";
		private string _ALIAS_NAME = "";
		private string _ROLE_CODE = "";
		private string _COMP_CODE = "";
		private string _DEPT_CODE = ""; 
		private string _ACCESS_CODE1 = ""; 
		/// <summary>
		/// ACCESS_CODE fields are declared in the order 1, 4, 2, 5, 3, 6, and the controller's
		/// any-column lookup lists them in the same order.
		/// </summary>
		private string _ACCESS_CODE4 = "";
		private string _ACCESS_CODE2 = ""; 
		private string _ACCESS_CODE5 = ""; 
		private string _ACCESS_CODE3 = "";
		private string _ACCESS_CODE6 = "";
		/// <summary>
		/// new DateTime() is DateTime.MinValue, so an unset ACTIVE_FM or ACTIVE_TO reads as the
		/// smallest DateTime value.
		/// </summary>
		private DateTime _ACTIVE_FM = new DateTime();
		private DateTime _ACTIVE_TO = new DateTime();
		private bool _ACTIVE_BIT = false;

		/// <summary>
		/// LOGON_ID is the only key: PK_DATA is built from it alone, and the controller's PICKUP
		/// and ACTIVETAB paths fill only it before retrieval.
		/// </summary>
		[AttributeMapping(TableName = "ZNUSERTM", ColumnName = "LOGON_ID")]
		public string LOGON_ID
		{
			get{ return _LOGON_ID; }
			set{ _LOGON_ID = value; }
		}
		
		[AttributeMapping(TableName = "ZNUSERTM", ColumnName = "USER_NAME01")]
		public string USER_NAME01 
		{
			get{ return _USER_NAME01; }
			set{ _USER_NAME01 = value; }
		}
		
		[AttributeMapping(TableName = "ZNUSERTM", ColumnName = "ALIAS_NAME")]
		public string ALIAS_NAME 
		{
			get{ return _ALIAS_NAME; }
			set{ _ALIAS_NAME = value; }
		}
		
		[AttributeMapping(TableName = "ZNUSERTM", ColumnName = "ROLE_CODE")]
		public string ROLE_CODE 
		{
			get{ return _ROLE_CODE; }
			set{ _ROLE_CODE = value; }
		}
		
		[AttributeMapping(TableName = "ZNUSERTM", ColumnName = "COMP_CODE")]
		public string COMP_CODE 
		{
			get{ return _COMP_CODE; }
			set{ _COMP_CODE = value; }
		}
		
		[AttributeMapping(TableName = "ZNUSERTM", ColumnName = "DEPT_CODE")]
		public string DEPT_CODE 
		{
			get{ return _DEPT_CODE; }
			set{ _DEPT_CODE = value; }
		}

		[AttributeMapping(TableName = "ZNUSERTM", ColumnName = "ACCESS_CODE1")]
		public string ACCESS_CODE1 
		{
			get{ return _ACCESS_CODE1; }
			set{ _ACCESS_CODE1 = value; }
		}

		[AttributeMapping(TableName = "ZNUSERTM", ColumnName = "ACCESS_CODE4")]
		public string ACCESS_CODE4 
		{
			get{ return _ACCESS_CODE4; }
			set{ _ACCESS_CODE4 = value; }
		}

		[AttributeMapping(TableName = "ZNUSERTM", ColumnName = "ACCESS_CODE2")]
		public string ACCESS_CODE2 
		{
			get{ return _ACCESS_CODE2; }
			set{ _ACCESS_CODE2 = value; }
		}

		[AttributeMapping(TableName = "ZNUSERTM", ColumnName = "ACCESS_CODE5")]
		public string ACCESS_CODE5 
		{
			get{ return _ACCESS_CODE5; }
			set{ _ACCESS_CODE5 = value; }
		}

		[AttributeMapping(TableName = "ZNUSERTM", ColumnName = "ACCESS_CODE3")]
		public string ACCESS_CODE3 
		{
			get{ return _ACCESS_CODE3; }
			set{ _ACCESS_CODE3 = value; }
		}

		[AttributeMapping(TableName = "ZNUSERTM", ColumnName = "ACCESS_CODE6")]
		public string ACCESS_CODE6 
		{
			get{ return _ACCESS_CODE6; }
			set{ _ACCESS_CODE6 = value; }
		}

		[AttributeMapping(TableName = "ZNUSERTM", ColumnName = "ACTIVE_FM")]
		public DateTime ACTIVE_FM
		{
			get{ return _ACTIVE_FM; }
			set{ _ACTIVE_FM = value; }
		}
		
		[AttributeMapping(TableName = "ZNUSERTM", ColumnName = "ACTIVE_TO")]
		public DateTime ACTIVE_TO
		{
			get{ return _ACTIVE_TO; }
			set{ _ACTIVE_TO = value; }
		}
		
		/// <summary>
		/// ACTIVE_BIT, ACTIVE_FM and ACTIVE_TO are mapped columns but are not in the controller's
		/// any-column lookup list.
		/// </summary>
		[AttributeMapping(TableName = "ZNUSERTM", ColumnName = "ACTIVE_BIT")]
		public bool ACTIVE_BIT
		{
			get{ return _ACTIVE_BIT; }
			set{ _ACTIVE_BIT = value; }
		}
		// ** End of User Defined Attributes ** 
		#endregion
	
		#region <System Defined Attributes>
		public List<LogisticException> Exceptions = new List<LogisticException>();
		//DATA_ATVT_CODE -- Data Activity Code: 資料框用頁面功能動作代碼
		private string _DATA_ATVT_CODE = "";
		
		//DATA_STATUS_CODE -- Data Status Code : 資料狀態代碼
		// Unproven   : 未驗證  - OnRetrieve Failed
		// Verified   : 已驗證  - OnRetrieve Succeed
		// Updated	  : 已變更  - OnUpdate
		// Queried    : 已查詢  - OnQuery            
		// AddNew	  : 已新增  - OnAddNew
		// Deleted    : 已刪除  - OnDelete
		private string _DATA_STATUS_CODE = "Unproven";
		
		//ATVT_CODE  -- Acitvity Code: 功能動作代碼
		private string _ATVT_CODE = "";
		
		//P_DATA  -- P Data: Base64傳遞過來的Paging相關設定的值
		private string _P_DATA = "";
		/// <summary>
		/// Starts as "Unproven"; the controller's OnRetrieve copies a result into the view only
		/// when this reads "Verified", while the other handlers decide by Exceptions.Count instead.
		/// </summary>
		public string DATA_STATUS_CODE
		{
			get{ return _DATA_STATUS_CODE; }
			set{ _DATA_STATUS_CODE = value; }
		}
		public string DATA_ATVT_CODE
		{
			get{ return _DATA_ATVT_CODE; }
			set{ _DATA_ATVT_CODE = value; }
		}
		public string ATVT_CODE
		{
			get{ return _ATVT_CODE; }
			set{ _ATVT_CODE = value; }
		}
		public string P_DATA
		{
			get{ return _P_DATA; }
			set{ _P_DATA = value; }
		}
		// ** End of System Defined Attributes ** 
		#endregion
	
		#region <Wxf Utility>
		//Dot.StreamObject.Wxf -- Wxf Utility
		private Dot.StreamObject.Wxf _Wxf = new Dot.StreamObject.Wxf();
		/// <summary>
		/// Each entity starts with its own Wxf instance, and the setter can replace it.
		/// </summary>
		public Dot.StreamObject.Wxf Wxf
		{
			get{ return _Wxf; }
			set{ _Wxf = value; }
		}
		#endregion
		
		#region <PK_DATA>
		//PK_DATA -- PK_DATA: 產生此資料的PK_DATA (Base64) - Combines all KEY attributes
		public string PK_DATA
		{
			// Encodes the text "LOGON_ID=" followed by the key, e.g. LOGON_ID "u01" gives the
			// Base64 of "LOGON_ID=u01". It is rebuilt on each read, so it follows the current
			// LOGON_ID.
			get
			{ return ZZGeneral.Base64Encoder("LOGON_ID=" + LOGON_ID); }
				
		}
		#endregion
			
		#region <安全性相關>
		/// <summary>
		/// The six security codes carry no AttributeMapping, unlike the ZNUSERTM fields above, and
		/// start empty.
		/// </summary>
		private string _USECURITY_CODE1 = ""; 
		private string _USECURITY_CODE2 = ""; 
		private string _USECURITY_CODE3 = ""; 
		private string _USECURITY_CODE4 = ""; 
		private string _USECURITY_CODE5 = ""; 
		private string _USECURITY_CODE6 = ""; 
		/// <summary>
		/// USECURITY_RIGHT stays 50 unless something sets it.
		/// </summary>
		private int _USECURITY_RIGHT = 50;
		public string USECURITY_CODE1
		{
			get{ return _USECURITY_CODE1; }
			set{ _USECURITY_CODE1 = value; }
		}
		public string USECURITY_CODE2
		{
			get{ return _USECURITY_CODE2; }
			set{ _USECURITY_CODE2 = value; }
		}
		public string USECURITY_CODE3
		{
			get{ return _USECURITY_CODE3; }
			set{ _USECURITY_CODE3 = value; }
		}
		public string USECURITY_CODE4
		{
			get{ return _USECURITY_CODE4; }
			set{ _USECURITY_CODE4 = value; }
		}
		public string USECURITY_CODE5
		{
			get{ return _USECURITY_CODE5; }
			set{ _USECURITY_CODE5 = value; }
		}
		public string USECURITY_CODE6
		{
			get{ return _USECURITY_CODE6; }
			set{ _USECURITY_CODE6 = value; }
		}
		public int USECURITY_RIGHT
		{
			get{ return _USECURITY_RIGHT; }
			set{ _USECURITY_RIGHT = value; }
		}
		#endregion

		#region <Last Created Audit Information>
		/// <summary>
		/// Audit dates are kept as strings, not as DateTime like ACTIVE_FM, and like the audit
		/// users they carry no AttributeMapping.
		/// </summary>
		private string _UZADD_DATE = ""; 
		private string _UZADD_USER = ""; 
		public string UZADD_DATE
		{
			get{ return _UZADD_DATE; }
			set{ _UZADD_DATE = value; }
		}
		public string UZADD_USER
		{
			get{ return _UZADD_USER; }
			set{ _UZADD_USER = value; }
		}		
		#endregion
		
		#region <Last Modified Audit Information>
		private string _UZCHG_DATE = ""; 
		private string _UZCHG_USER = ""; 
		public string UZCHG_DATE
		{
			get{ return _UZCHG_DATE; }
			set{ _UZCHG_DATE = value; }
		}
		public string UZCHG_USER
		{
			get{ return _UZCHG_USER; }
			set{ _UZCHG_USER = value; }
		}		
		#endregion

		#endregion
	}
	#endregion
}
