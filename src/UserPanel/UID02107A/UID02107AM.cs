/*
 * Maintains user records in the ZNUSERTM table. It validates and fills in defaults, searches,
 * steps through records, and creates, updates and deletes users. Initialize must run first: it
 * copies the live block, transaction and logon id from the BLogic base into the helper objects and
 * loads data access rights for ZNUSERTM, which later queries use to narrow their rows. Each public
 * operation first checks a document right for UID02107A; on refusal it adds an exception to the
 * entity and returns it rather than throwing. AddNew and Update run Verify, copy the 'Everyone'
 * template rows in ZNUSRDFM, ZNVARTBM and ZNCFGTBM to the user under role 'UXDefault', and then
 * save the user row. Delete removes those copies along with the user.
 */
using System;
using System.Web;
using System.Collections.Generic;
using Dot.StreamObject;

using Ixlelin.Entity;
using Ixlelin.Framework;
using Ixlelin.Framework.Business;
using Ixlelin.Framework.Util;

namespace Ixlelin.UserPanel
{
    /// <summary>
    /// Business object for screen UID02107A; every method takes and returns UID02107AE entities and
    /// reports errors through the entity's Exceptions list.
    /// </summary>
    public class UID02107AM : BLogic
    {
    	/// <summary>
    	/// Source tag passed to ZZTrace.Debug so trace lines from Retrieves can be told apart.
    	/// </summary>
    	private const String	ZFILE_NAME = "UID02107AM";	
		private const String	IXLELIN_EDITION = "MIN";
		/// <summary>
		/// Scratch objects shared by Verify, Retrieves, Update and Delete; each call assigns them
		/// anew before use, so they carry no meaning from one call to the next.
		/// </summary>
		private CriteriaRetrieve	objRetrieveEntity = null;
		private List<EntityObject>  objEntityContainer = null;
		private Condition			objCondition = null;
        /// <summary>
        /// Supplies the values used by Default; it looks them up under the UID_CODE set in the
        /// constructor.
        /// </summary>
        private ZZDefault		objDefault =  new ZZDefault();
		/// <summary>
		/// Its TABLE_NAME decides which table's rights the Access/Update/DeleteCondition calls
		/// apply; Verify switches it briefly and sets it back to ZNUSERTM.
		/// </summary>
		private ZZDataPermission		_DataPermission =  new ZZDataPermission();
        /// <summary>
        /// Answers the per-operation right checks (ACCESS, ADDNEW, UPDATE, DELETE) for the logon.
        /// </summary>
        private ZZDocsPermission		_DocsPermission =  new ZZDocsPermission();
        /// <summary>
        /// Read in Retrieves for the ZZOrderByAsc sort setting.
        /// </summary>
        private ZZSetting				_Setting =  new ZZSetting();
        /// <summary>
        /// Turns stored audit dates into display strings for the U-prefixed entity fields.
        /// </summary>
        private XConvert				_Convert = new XConvert();

		public UID02107AM()
		{
			// Set in the constructor so the defaults are tied to this screen before Initialize
			// runs.
			objDefault.UID_CODE = "UID02107A";
		}

        /// <summary>
        /// Doubles every single quote so the value can sit inside a quoted SQL literal, and turns
        /// null into an empty string. Example: O'Neil becomes O''Neil.
        /// </summary>
        private static String SqlLiteral(String sValue)
        {
            return sValue == null ? "" : sValue.Replace("'", "''");
        }

        /// <summary>
        /// The helpers get Trans and the logon only here, so the other methods rely on this having
        /// run after the base properties were set.
        /// </summary>
        public void Initialize()
        {
            objDefault.ZZLiveBlock = this.ZZLiveBlock;
            objDefault.Trans = this.Trans;
            objDefault.ZZLOGON_ID = this.ZZLOGON_ID;

            _Convert.ZZLiveBlock = this.ZZLiveBlock;
            _Convert.Trans = this.Trans;

			_DataPermission.ZZLiveBlock = this.ZZLiveBlock;
			_DataPermission.Trans = this.Trans;
			// TABLE_NAME must be set before DataAccessRight, because that call loads the rights
			// for the named table.
			_DataPermission.TABLE_NAME = "ZNUSERTM";
			_DataPermission.ZZLOGON_ID = this.ZZLOGON_ID;
            _DataPermission.DataAccessRight();

            _DocsPermission.ZZLiveBlock = this.ZZLiveBlock;
            _DocsPermission.Trans = this.Trans;
            
            _Setting.ZZLOGON_ID = this.ZZLOGON_ID;
            _Setting.Trans = this.Trans;
        }

        /// <summary>
        /// Checks one entity in place and returns the same object. Missing logon or name and an
        /// unknown company are added to Exceptions, so several problems can be collected in one
        /// pass. A logon that is an authorized agent throws instead.
        /// </summary>
        public UID02107AE Verify(UID02107AE _Entity)
        {
            // Trimming comes before the empty check, so a logon made only of spaces counts as
            // missing, and the trimmed value is what AddNew and Update later save.
            _Entity.LOGON_ID = _Entity.LOGON_ID.Trim();
			if( _Entity.LOGON_ID.IsNullOrEmpty() ) {
                _Entity.Exceptions.Add(new LogisticException("LOGON_ID",	"DataMiss", ""));
			};
			if( _Entity.USER_NAME01.IsNullOrEmpty() ) {
                _Entity.Exceptions.Add(new LogisticException("USER_NAME01",	"DataMiss", ""));
			};
			// The company is checked only when one is given; an empty company passes.
			if( !_Entity.COMP_CODE.IsNullOrEmpty() ) {
				objRetrieveEntity = new CriteriaRetrieve(typeof(ZNCOMPTMEntity));
				objRetrieveEntity.Top = 1;
				objCondition = objRetrieveEntity.NewCondition();
				objCondition.Equals("COMP_CODE", _Entity.COMP_CODE);
                
                // Switching to ZNCOMPTM makes the access condition apply company rights to this
                // lookup. Setting it back to ZNUSERTM keeps later calls on this object working
                // against the user table.
                _DataPermission.TABLE_NAME = "ZNCOMPTM";
                _DataPermission.AccessCondition(objCondition);
                _DataPermission.TABLE_NAME = "ZNUSERTM";

				objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
				if( objEntityContainer.Count == 0 ) {
	                _Entity.Exceptions.Add(new LogisticException("COMP_CODE",	"DataNotFd",  _Entity.COMP_CODE));
				}
				else {
					ZNCOMPTMEntity ecZNCOMPTM = (ZNCOMPTMEntity) objEntityContainer[0];
					// A row that comes back but is not Verified is reported the same way as no row
					// at all.
					if ( ecZNCOMPTM.Verified ) {
						// The stored code replaces the typed one, so the entity carries the
						// database's form of the company code.
						_Entity.COMP_CODE = ecZNCOMPTM.COMP_CODE;
					}
					else {
						_Entity.Exceptions.Add(new LogisticException("COMP_CODE",	"DataNotFd",  _Entity.COMP_CODE));
					}
				}
			}
			// The shared 'Everyone' logon is always saved as inactive, whatever the caller sent.
			if( _Entity.LOGON_ID == "Everyone" ) {
				_Entity.ACTIVE_BIT = false;
			}
            // Runs after the other checks. A match throws a LogisticException instead of adding to
            // Exceptions, so AddNew and Update stop before saving anything.
            QueryRows qrsAG = new QueryRows(Trans);
            qrsAG.CommandText = "SELECT * FROM ZNAGENTM WHERE AUTHORIZED_AGENT='" + SqlLiteral(_Entity.LOGON_ID) + "'";
            qrsAG.Open();
            if (!qrsAG.EOF)
            {
                throw new LogisticException("AUTHORIZED_AGENT", "DataExist", _Entity.LOGON_ID);
            }
            qrsAG.Close();
			return _Entity;
        }

        /// <summary>
        /// Verifies each entity in order. The returned list is new, but it holds the same entity
        /// objects, already changed in place.
        /// </summary>
        public	List<UID02107AE>	Verify( List<UID02107AE> _Entitys )
        {
			List<UID02107AE>	arUID02107AE = new List<UID02107AE>();
			foreach(UID02107AE _Entity in _Entitys) {
				arUID02107AE.Add( Verify(_Entity) );
			}

			return arUID02107AE;
        }

        /// <summary>
        /// Passes each field's current value and name to getDefault and stores the result back.
        /// Whether a filled-in value is kept is decided inside ZZDefault.
        /// </summary>
        public UID02107AE Default(UID02107AE _Entity)
        {
            _Entity.LOGON_ID = objDefault.getDefault("LOGON_ID", _Entity.LOGON_ID);
            _Entity.USER_NAME01 = objDefault.getDefault("USER_NAME01", _Entity.USER_NAME01);
            _Entity.ALIAS_NAME = objDefault.getDefault("ALIAS_NAME", _Entity.ALIAS_NAME);
            _Entity.ROLE_CODE = objDefault.getDefault("ROLE_CODE", _Entity.ROLE_CODE);
            _Entity.COMP_CODE = objDefault.getDefault("COMP_CODE", _Entity.COMP_CODE);
            _Entity.DEPT_CODE = objDefault.getDefault("DEPT_CODE", _Entity.DEPT_CODE);
            _Entity.ACCESS_CODE1 = objDefault.getDefault("ACCESS_CODE1", _Entity.ACCESS_CODE1);
            _Entity.ACCESS_CODE4 = objDefault.getDefault("ACCESS_CODE4", _Entity.ACCESS_CODE4);
            _Entity.ACCESS_CODE2 = objDefault.getDefault("ACCESS_CODE2", _Entity.ACCESS_CODE2);
            _Entity.ACCESS_CODE5 = objDefault.getDefault("ACCESS_CODE5", _Entity.ACCESS_CODE5);
            _Entity.ACCESS_CODE3 = objDefault.getDefault("ACCESS_CODE3", _Entity.ACCESS_CODE3);
            _Entity.ACCESS_CODE6 = objDefault.getDefault("ACCESS_CODE6", _Entity.ACCESS_CODE6);
            _Entity.ACTIVE_FM = objDefault.getDefault("ACTIVE_FM", _Entity.ACTIVE_FM);
            _Entity.ACTIVE_TO = objDefault.getDefault("ACTIVE_TO", _Entity.ACTIVE_TO);
            _Entity.ACTIVE_BIT = objDefault.getDefault("ACTIVE_BIT", _Entity.ACTIVE_BIT);

            return _Entity;
        }

        /// <summary>
        /// Applies the single-entity Default to each item in order and returns them in a new list.
        /// </summary>
        public List<UID02107AE> Default(List<UID02107AE> _Entitys)
        {
			List<UID02107AE>	arUID02107AE = new List<UID02107AE>();
			foreach(UID02107AE _Entity in _Entitys) {
				arUID02107AE.Add( Default(_Entity) );
			}

			return arUID02107AE;
        }

		/// <summary>
		/// Runs the stored query QID02107A with up to three filter pairs from the event data and
		/// loads the rows into a Wxf grid. Each grid row also gets a PK_DATA string built from its
		/// key columns.
		/// </summary>
		public	UID02107AE	Search(XEventArgs objEventArgs, UID02107AE _Entity)
		{
			if( !_DocsPermission.AccessRight("UID02107A", ZZLOGON_ID, "ACCESS") ) {
				_Entity.Exceptions.Add(new LogisticException("UID02107A", "NotAccessRight", ""));
				return _Entity;
			}

			ZZSQLStatement zzSQL = new ZZSQLStatement();
			zzSQL.Trans = Trans;
			zzSQL.UID_CODE = "UID02107A";
			zzSQL.ZZLiveBlock = ZZLiveBlock;
			// Restrict asks the statement builder for one row more than the caller's Top.
			zzSQL.Restrict = objEventArgs.Top + 1;
			zzSQL.Process("QID02107A");

            ZZQLite	zzQLite = zzSQL.oZZQLite;
			// Each T/V pair (T1/V1, T2/V2, T3/V3) becomes one where-clause term; how an empty pair
			// is treated is left to ZZQLite.
			zzQLite.AddXWhereClause("", objEventArgs.Data["T1"],  objEventArgs.Data["V1"]);
			zzQLite.AddXWhereClause("", objEventArgs.Data["T2"],  objEventArgs.Data["V2"]);
			zzQLite.AddXWhereClause("", objEventArgs.Data["T3"],  objEventArgs.Data["V3"]);
			zzQLite.Make();

			QueryRows qrsTable = new QueryRows(Trans);
			qrsTable.CommandText = zzQLite.SQLStatement;
			// The reader's row cap is fixed at 10, whatever objEventArgs.Top holds.
			qrsTable.Top = 10;
			qrsTable.Open();

			Wxf	aWxf = new Wxf();

			// Columns must be declared between XDeclareStart and XDeclareFinal before any row is
			// added, and in the same order as the attribute mappings.
			aWxf.XDeclareStart();
			foreach (AttributeMapping xAttribute in zzQLite.AttributeMappings)
			{
				aWxf.XDeclare(xAttribute);
			}
			aWxf.XDeclareFinal();

			ZZCOLUMN zzCL = new ZZCOLUMN();
			zzCL.Trans = Trans;

			String	sPK_DATA;
			object	xValue;
			int		ii;
			while (!qrsTable.EOF) {
				sPK_DATA = "";
				aWxf.AddNew();
				ii = 0;
				foreach (AttributeMapping xAttribute in zzQLite.AttributeMappings)
				{
					// Values are read by position, so the order of AttributeMappings must match
					// the column order of the statement that Make produced.
					xValue = qrsTable[ii];
					aWxf[xAttribute.Name] = xValue;
					// Loads the column's metadata so PK_COLUMN_BIT tells whether it belongs to the
					// primary key.
					zzCL.getDefault(xAttribute.TableName, xAttribute.ColumnName);
					if( zzCL.PK_COLUMN_BIT ) {
						if( sPK_DATA != "" ) sPK_DATA += "|";
						// Each key column becomes Base64 of "COLUMN=value", and the pieces are
						// joined with "|". Example: a single key LOGON_ID with value abc gives
						// Base64("LOGON_ID=abc"); two key columns give two encoded parts with a
						// "|" between them.
						sPK_DATA += ZZGeneral.Base64Encoder(xAttribute.ColumnName + "=" + xValue);
					}
					ii++;
				}
				aWxf.PK_DATA	= sPK_DATA;
				// Commits the row begun by AddNew into the grid before moving the reader on.
				aWxf.Update();
				
				qrsTable.MoveNext();
			}
			qrsTable.Close();

			_Entity.Wxf = aWxf;

			return	_Entity;
		}

		/// <summary>
		/// Fetches one user according to the navigation mode in UDEF_CODE and copies the first
		/// match into the entity.
		/// </summary>
		public	UID02107AE	Retrieves(XEventArgs objEventArgs, UID02107AE _Entity)
		{
			if( !_DocsPermission.AccessRight("UID02107A", ZZLOGON_ID, "ACCESS") ) {
				_Entity.Exceptions.Add(new LogisticException("UID02107A", "NotAccessRight", ""));
				return _Entity;
			}

			List<UID02107AE>	arUID02107AE  = new List<UID02107AE>();

		    CriteriaRetrieve criteria = new CriteriaRetrieve(typeof(ZNUSERTMEntity));
			criteria.Top = objEventArgs.Top;
			objCondition = criteria.NewCondition();

			// The sort direction comes from the ZZOrderByAsc setting, with "YES" passed as its
			// default. LAST and PREV use the opposite direction so that the nearest row comes
			// first.
			Boolean	bOrderByAsc = _Setting.getBoolean("ZZOrderByAsc","YES");
			String	sLOOKUP_COLUMN_NAME, sLOOKUP_DATA, sLOOKUP_COLUMN;
			Condition objCondition2;
			switch( objEventArgs.UDEF_CODE ) {
				case "FIRST":
			        criteria.OrderBy("LOGON_ID", bOrderByAsc);
					break;
				case "LAST":
			        criteria.OrderBy("LOGON_ID", !bOrderByAsc);
					break;
				// Example with logons a, b, c in ascending order and current logon b: NEXT filters
				// on LOGON_ID > b ascending and returns c. PREV filters on LOGON_ID < b descending
				// and returns a.
				case "NEXT":
					// NEXT moves from P_DATA when it is filled in, and otherwise from the entity's
					// own LOGON_ID.
					if( _Entity.P_DATA == "" ) {
						if( bOrderByAsc ) {
							objCondition.GreaterThan("LOGON_ID", _Entity.LOGON_ID);
						}
						else {
							objCondition.LessThan("LOGON_ID", _Entity.LOGON_ID);
						}
					}
					else {
						if( bOrderByAsc ) {
							objCondition.GreaterThan("LOGON_ID", _Entity.P_DATA);
						}
						else {
							objCondition.LessThan("LOGON_ID", _Entity.P_DATA);
						}
					}
			        criteria.OrderBy("LOGON_ID", bOrderByAsc);
					break;
				case "PREV":
					if( bOrderByAsc ) {
						objCondition.LessThan("LOGON_ID", _Entity.LOGON_ID);
					}
				    else {
						objCondition.GreaterThan("LOGON_ID", _Entity.LOGON_ID);
					}
			        criteria.OrderBy("LOGON_ID", !bOrderByAsc);
					break;
				case "CANCEL":
			        criteria.OrderBy("LOGON_ID", bOrderByAsc);
					break;
				case "LOOKUP":
					ZZTrace.Debug(ZFILE_NAME, "...LOOKUP_COLUMN_NAME...["+objEventArgs.Data["LOOKUP_COLUMN_NAME"]);
					ZZTrace.Debug(ZFILE_NAME, "...LOOKUP_DATA...["+objEventArgs.Data["LOOKUP_DATA"]);

					sLOOKUP_COLUMN_NAME = objEventArgs.Data["LOOKUP_COLUMN_NAME"];
					sLOOKUP_DATA = objEventArgs.Data["LOOKUP_DATA"];
					
					// The added ";" means the split always yields a trailing empty element: "A;B"
					// becomes ["A","B",""], and a single name "A" becomes ["A",""]. Each element
					// is then handled by the loop.
					sLOOKUP_COLUMN_NAME += ";";
				    String[] arLOOKUP_COLUMN_NAMEs = sLOOKUP_COLUMN_NAME.Split(';');
					for( int jj=0; jj < arLOOKUP_COLUMN_NAMEs.Length; jj++ ){
						sLOOKUP_COLUMN = arLOOKUP_COLUMN_NAMEs[jj];
						// When the event carries more than one data entry, each column gets its
						// own nested condition under objCondition. Otherwise the expressions are
						// added to objCondition itself. How they combine is up to Condition.
						if( objEventArgs.Data.Count > 1 ) {
							objCondition2 = objCondition.NewCondition();
							objCondition2.Expression(sLOOKUP_COLUMN, sLOOKUP_DATA);
						}
						else {
							objCondition.Expression(sLOOKUP_COLUMN, sLOOKUP_DATA);
						}
					}
			        criteria.OrderBy("LOGON_ID", bOrderByAsc);
					break;
				case "ACTIVETAB":
					// ACTIVETAB and the default mode filter on the logon only when one is given;
					// with an empty logon they return the first row in sort order.
					if( _Entity.LOGON_ID != "" ) {
						objCondition.Equals("LOGON_ID", _Entity.LOGON_ID);
					}
			        criteria.OrderBy("LOGON_ID", bOrderByAsc);
					break;
				default:
					if( _Entity.LOGON_ID != "" ) {
						objCondition.Equals("LOGON_ID", _Entity.LOGON_ID);
					}
			        criteria.OrderBy("LOGON_ID", bOrderByAsc);
					break;
			}
            // The data-permission filter is added for every mode, so rows outside the logon's
            // rights never appear, even for FIRST or LAST.
            _DataPermission.AccessCondition(objCondition);

            List<ZNUSERTMEntity> arZNUSERTM = Trans.RetrieveEntitys<ZNUSERTMEntity>(criteria);
			
			ZZTrace.Debug(ZFILE_NAME, "...123456...[" + arZNUSERTM.Count);

			// With no rows: NEXT reports DataEOF, PREV reports DataBOF, and FIRST or LAST report
			// DataBlank. LOOKUP and ACTIVETAB return the entity unchanged with no exception.
			// CANCEL marks the entity Verified, and any other mode returns it unchanged.
			if( arZNUSERTM.Count == 0 && objEventArgs.UDEF_CODE == "NEXT" ) {
				_Entity.Exceptions.Add(new LogisticException("LOGON_ID", "DataEOF", "DataEOF"));
				return _Entity;
			}
			else if( arZNUSERTM.Count == 0 && objEventArgs.UDEF_CODE == "PREV" ) {
				_Entity.Exceptions.Add(new LogisticException("LOGON_ID", "DataBOF", "DataBOF"));
				return _Entity;
			}
			else if( arZNUSERTM.Count == 0 && (objEventArgs.UDEF_CODE == "FIRST" || objEventArgs.UDEF_CODE == "LAST") ) {
				_Entity.Exceptions.Add(new LogisticException("LOGON_ID", "DataBlank", "DataBlank"));
				return _Entity;
			}
			else if( arZNUSERTM.Count == 0 && objEventArgs.UDEF_CODE == "LOOKUP" ) {
			}
			else if( arZNUSERTM.Count == 0 && objEventArgs.UDEF_CODE == "ACTIVETAB" ) {
			}
			else if( arZNUSERTM.Count == 0 ) {
				if( objEventArgs.UDEF_CODE == "CANCEL" ) {
					_Entity.DATA_STATUS_CODE = "Verified";
				}
			}
			else {
				// Only the first row is used, even when Top allows more.
				ZNUSERTMEntity ecZNUSERTM = arZNUSERTM[0];

                // This sets a static flag on ZZTrace, so debug logging stays on after this call
                // returns.
                ZZTrace.IXLELIN_DEBUG_LOG = true;

				_Entity.LOGON_ID = ecZNUSERTM.LOGON_ID;
				_Entity.USER_NAME01 = ecZNUSERTM.USER_NAME01;
				_Entity.ALIAS_NAME = ecZNUSERTM.ALIAS_NAME;
				_Entity.ROLE_CODE = ecZNUSERTM.ROLE_CODE;
				_Entity.COMP_CODE = ecZNUSERTM.COMP_CODE;
				_Entity.DEPT_CODE = ecZNUSERTM.DEPT_CODE;
				_Entity.ACCESS_CODE1 = ecZNUSERTM.ACCESS_CODE1;
				_Entity.ACCESS_CODE4 = ecZNUSERTM.ACCESS_CODE4;
				_Entity.ACCESS_CODE2 = ecZNUSERTM.ACCESS_CODE2;
				_Entity.ACCESS_CODE5 = ecZNUSERTM.ACCESS_CODE5;
				_Entity.ACCESS_CODE3 = ecZNUSERTM.ACCESS_CODE3;
				_Entity.ACCESS_CODE6 = ecZNUSERTM.ACCESS_CODE6;
				_Entity.ACTIVE_FM = ecZNUSERTM.ACTIVE_FM;
				_Entity.ACTIVE_TO = ecZNUSERTM.ACTIVE_TO;
				_Entity.ACTIVE_BIT = ecZNUSERTM.ACTIVE_BIT;
				// Audit dates are passed through _Convert so the entity holds strings rather than
				// DateTime values.
				_Entity.UZADD_DATE = _Convert.ToDateTimeString(ecZNUSERTM.ZADD_DATE);
				_Entity.UZADD_USER = ecZNUSERTM.ZADD_USER;
				_Entity.UZCHG_DATE = _Convert.ToDateTimeString(ecZNUSERTM.ZCHG_DATE);
				_Entity.UZCHG_USER = ecZNUSERTM.ZCHG_USER;
				_Entity.USECURITY_CODE1 = ecZNUSERTM.ZSECURITY_CODE1;
				_Entity.USECURITY_CODE2 = ecZNUSERTM.ZSECURITY_CODE2;
				_Entity.USECURITY_CODE3 = ecZNUSERTM.ZSECURITY_CODE3;
				_Entity.USECURITY_CODE4 = ecZNUSERTM.ZSECURITY_CODE4;
				_Entity.USECURITY_CODE5 = ecZNUSERTM.ZSECURITY_CODE5;
				_Entity.USECURITY_CODE6 = ecZNUSERTM.ZSECURITY_CODE6;
				_Entity.DATA_STATUS_CODE = "Verified";
			}

			return	_Entity;
		}

		/// <summary>
		/// Creates a user. It checks the right, verifies, rejects an existing logon, stamps the
		/// audit fields and security codes, copies the template rows, and saves the user row last.
		/// </summary>
		public	UID02107AE	AddNew(UID02107AE _Entity)
		{
			if( !_DocsPermission.AccessRight("UID02107A", ZZLOGON_ID, "ADDNEW") ) {
				_Entity.Exceptions.Add(new LogisticException("UID02107A", "NotAddnewRight", ""));
				return _Entity;
			}

            // ATVT_CODE is set before Verify so the entity records the activity while it is
            // checked.
            _Entity.ATVT_CODE = "ADDNEW";
			_Entity	= Verify(_Entity);

			if ( _Entity.Exceptions.Count > 0 ) {
				return _Entity;
			}

			ZNUSERTMEntity ecZNUSERTM = new ZNUSERTMEntity();
			ZZHDKeyLib zzKeyLib = new ZZHDKeyLib();
			zzKeyLib.Trans = Trans;

			ecZNUSERTM.LOGON_ID = _Entity.LOGON_ID;
			// Looks up by the primary key LOGON_ID; if the row comes back Verified, the logon is
			// already taken.
			Trans.RetrieveEntity(ecZNUSERTM);
			if( ecZNUSERTM.Verified ) {	
                _Entity.Exceptions.Add(new LogisticException("LOGON_ID", "DataExist", _Entity.LOGON_ID));
				return _Entity;
			};
			ecZNUSERTM.ZADD_DATE = DateTime.Now;
			ecZNUSERTM.ZADD_USER = ZZLOGON_ID;

            // DataAccessRight
            _DataPermission.TABLE_NAME = "ZNUSERTM";
            // Reloads the rights for ZNUSERTM so the ACCESS_AUTH values read below belong to the
            // user table.
            _DataPermission.DataAccessRight();
			
			// The new row's security codes and right are taken from the creating logon's access
			// rights, not from the entity.
			ecZNUSERTM.ZSECURITY_CODE1 = _DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE1");
			ecZNUSERTM.ZSECURITY_CODE2 = _DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE2");
			ecZNUSERTM.ZSECURITY_CODE3 = _DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE3");
			ecZNUSERTM.ZSECURITY_CODE4 = _DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE4");
			ecZNUSERTM.ZSECURITY_CODE5 = _DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE5");
			ecZNUSERTM.ZSECURITY_CODE6 = _DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE6");
			ecZNUSERTM.ZSECURITY_RIGHT = _DataPermission.ACCESS_AUTH.getInteger("SECURITY_RIGHT");

			_Entity.UZADD_DATE = _Convert.ToDateTimeString(ecZNUSERTM.ZADD_DATE);
			_Entity.UZADD_USER = ecZNUSERTM.ZADD_USER;
			// The change stamp is not set on a new row, so the UZCHG fields get whatever a fresh
			// ZNUSERTMEntity holds.
			_Entity.UZCHG_DATE = _Convert.ToDateTimeString(ecZNUSERTM.ZCHG_DATE);
			_Entity.UZCHG_USER = ecZNUSERTM.ZCHG_USER;
			_Entity.USECURITY_CODE1 = ecZNUSERTM.ZSECURITY_CODE1;
			_Entity.USECURITY_CODE2 = ecZNUSERTM.ZSECURITY_CODE2;
			_Entity.USECURITY_CODE3 = ecZNUSERTM.ZSECURITY_CODE3;
			_Entity.USECURITY_CODE4 = ecZNUSERTM.ZSECURITY_CODE4;
			_Entity.USECURITY_CODE5 = ecZNUSERTM.ZSECURITY_CODE5;
			_Entity.USECURITY_CODE6 = ecZNUSERTM.ZSECURITY_CODE6;

			// 'Everyone' is the template source, so nothing is copied onto itself.
			if( _Entity.LOGON_ID == "Everyone" ) {
			}
			else {
				QueryRows qrsUXDefault = new QueryRows(Trans);
				// Selects the 'Everyone' UXDefault rows whose UID_CODE this logon does not yet
				// have. Each row is checked again by key before saving, and every copy starts with
				// ACTIVE_BIT false.
				qrsUXDefault.CommandText = "SELECT * FROM ZNUSRDFM WHERE ROLE_CODE='UXDefault' AND LOGON_ID='Everyone' AND "
						+ "UID_CODE NOT IN (SELECT UID_CODE FROM ZNUSRDFM WHERE ROLE_CODE='UXDefault' AND LOGON_ID='" + SqlLiteral(_Entity.LOGON_ID) + "')";
				qrsUXDefault.Open();
				while (!qrsUXDefault.EOF) {
					ZNUSRDFMEntity ecZNUSRDFM = new ZNUSRDFMEntity();
					ecZNUSRDFM.ROLE_CODE = "UXDefault";
					ecZNUSRDFM.LOGON_ID = _Entity.LOGON_ID;
					ecZNUSRDFM.UID_CODE = qrsUXDefault.getValue("UID_CODE");

					Trans.RetrieveEntity(ecZNUSRDFM);
					if( !ecZNUSRDFM.Verified ) {
						ecZNUSRDFM.ROLE_CODE = "UXDefault";
						ecZNUSRDFM.LOGON_ID = _Entity.LOGON_ID;
						ecZNUSRDFM.UID_CODE = qrsUXDefault.getValue("UID_CODE");
						ecZNUSRDFM.USRDF_CODE = qrsUXDefault.getValue("USRDF_CODE");
						ecZNUSRDFM.USRDF_DATA = qrsUXDefault.getValue("USRDF_DATA");
						ecZNUSRDFM.USRDF_NAME01 = qrsUXDefault.getValue("USRDF_NAME01");
						ecZNUSRDFM.USRDF_NAME02 = qrsUXDefault.getValue("USRDF_NAME02");
						ecZNUSRDFM.ACTIVE_BIT = false;
						Trans.SaveChanges(ecZNUSRDFM);
					}
					qrsUXDefault.MoveNext();
				}
	    		qrsUXDefault.Close();
			
				QueryRows qrsUXDefault2 = new QueryRows(Trans);
				// Same copy pattern for ZNVARTBM, keyed by VART_CODE.
				qrsUXDefault2.CommandText = "SELECT * FROM ZNVARTBM WHERE ROLE_CODE='UXDefault' AND LOGON_ID='Everyone' AND "
						+ "VART_CODE NOT IN (SELECT VART_CODE FROM ZNVARTBM WHERE ROLE_CODE='UXDefault' AND LOGON_ID='" + SqlLiteral(_Entity.LOGON_ID) + "')";
				qrsUXDefault2.Open();
				while (!qrsUXDefault2.EOF) {
					ZNVARTBMEntity ecZNVARTBM = new ZNVARTBMEntity();
					ecZNVARTBM.ROLE_CODE = "UXDefault";
					ecZNVARTBM.LOGON_ID = _Entity.LOGON_ID;
					ecZNVARTBM.VART_CODE = qrsUXDefault2.getValue("VART_CODE");

					Trans.RetrieveEntity(ecZNVARTBM);
					if( !ecZNVARTBM.Verified ) {
						ecZNVARTBM.ROLE_CODE = "UXDefault";
						ecZNVARTBM.LOGON_ID = _Entity.LOGON_ID;
						ecZNVARTBM.VART_CODE = qrsUXDefault2.getValue("VART_CODE");
						ecZNVARTBM.VART_VALUE = qrsUXDefault2.getValue("VART_VALUE");
						ecZNVARTBM.VART_NAME01 = qrsUXDefault2.getValue("VART_NAME01");
						ecZNVARTBM.VART_NAME02 = qrsUXDefault2.getValue("VART_NAME02");
						ecZNVARTBM.ACTIVE_BIT = false;
						Trans.SaveChanges(ecZNVARTBM);
					}
					qrsUXDefault2.MoveNext();
				}
	    		qrsUXDefault2.Close();
			
				QueryRows qrsUXDefault3 = new QueryRows(Trans);
				// The outer query picks the 'Everyone' rows of class USR. The inner query excludes
				// VART_CODEs the logon already has under role UXDefault, which is the role the
				// copies are saved with.
				qrsUXDefault3.CommandText = "SELECT * FROM ZNCFGTBM WHERE VART_CLASS_CODE='USR' AND LOGON_ID='Everyone' AND "
						+ "VART_CODE NOT IN (SELECT VART_CODE FROM ZNCFGTBM WHERE ROLE_CODE='UXDefault' AND LOGON_ID='" + SqlLiteral(_Entity.LOGON_ID) + "')";
				qrsUXDefault3.Open();
				while (!qrsUXDefault3.EOF) {
					ZNCFGTBMEntity ecZNCFGTBM = new ZNCFGTBMEntity();
					ecZNCFGTBM.ROLE_CODE = "UXDefault";
					ecZNCFGTBM.LOGON_ID = _Entity.LOGON_ID;
					ecZNCFGTBM.VART_CODE = qrsUXDefault3.getValue("VART_CODE");

					Trans.RetrieveEntity(ecZNCFGTBM);
					if( !ecZNCFGTBM.Verified ) {
						ecZNCFGTBM.ROLE_CODE = "UXDefault";
						ecZNCFGTBM.LOGON_ID = _Entity.LOGON_ID;
						ecZNCFGTBM.VART_CODE = qrsUXDefault3.getValue("VART_CODE");
						ecZNCFGTBM.VART_VALUE = qrsUXDefault3.getValue("VART_VALUE");
						ecZNCFGTBM.VART_NAME01 = qrsUXDefault3.getValue("VART_NAME01");
						ecZNCFGTBM.VART_NAME02 = qrsUXDefault3.getValue("VART_NAME02");
                        ecZNCFGTBM.VART_CLASS_CODE = qrsUXDefault3.getValue("VART_CLASS_CODE");
                        ecZNCFGTBM.VART_TP_CODE = qrsUXDefault3.getValue("VART_TP_CODE");
						ecZNCFGTBM.ACTIVE_BIT = false;
						Trans.SaveChanges(ecZNCFGTBM);
					}
					qrsUXDefault3.MoveNext();
				}
	    		qrsUXDefault3.Close();
			}

            // The user row is saved only after the template copies, inside the same Trans.
            ecZNUSERTM.LOGON_ID = _Entity.LOGON_ID;
			ecZNUSERTM.USER_NAME01 = _Entity.USER_NAME01;
			ecZNUSERTM.ALIAS_NAME = _Entity.ALIAS_NAME;
			ecZNUSERTM.ROLE_CODE = _Entity.ROLE_CODE;
			ecZNUSERTM.COMP_CODE = _Entity.COMP_CODE;
			ecZNUSERTM.DEPT_CODE = _Entity.DEPT_CODE;
			ecZNUSERTM.ACCESS_CODE1 = _Entity.ACCESS_CODE1;
			ecZNUSERTM.ACCESS_CODE4 = _Entity.ACCESS_CODE4;
			ecZNUSERTM.ACCESS_CODE2 = _Entity.ACCESS_CODE2;
			ecZNUSERTM.ACCESS_CODE5 = _Entity.ACCESS_CODE5;
			ecZNUSERTM.ACCESS_CODE3 = _Entity.ACCESS_CODE3;
			ecZNUSERTM.ACCESS_CODE6 = _Entity.ACCESS_CODE6;
			ecZNUSERTM.ACTIVE_FM = _Entity.ACTIVE_FM;
			ecZNUSERTM.ACTIVE_TO = _Entity.ACTIVE_TO;
			ecZNUSERTM.ACTIVE_BIT = _Entity.ACTIVE_BIT;
			Trans.SaveChanges(ecZNUSERTM);

			_Entity.DATA_STATUS_CODE = "Verified";

			return	_Entity;
		}

		/// <summary>
		/// Updates an existing user. Verify runs even when the logon is empty, so every problem is
		/// collected before the method returns.
		/// </summary>
		public	UID02107AE	Update(UID02107AE _Entity)
		{
			if( !_DocsPermission.AccessRight("UID02107A", ZZLOGON_ID, "UPDATE") ) {
				_Entity.Exceptions.Add(new LogisticException("UID02107A", "NotUpdateRight", ""));
				return _Entity;
			}

			_Entity.ATVT_CODE = "UPDATE";

			if( _Entity.LOGON_ID == "" ) {
	            _Entity.Exceptions.Add(new LogisticException("LOGON_ID", "DataMiss", ""));
			}
			_Entity		= Verify(_Entity);

			if ( _Entity.Exceptions.Count > 0 ) {
				return _Entity;
			}

			objRetrieveEntity = new CriteriaRetrieve(typeof(ZNUSERTMEntity));
			objCondition = objRetrieveEntity.NewCondition();
			objCondition.Equals("LOGON_ID", _Entity.LOGON_ID);

            // UpdateCondition limits the lookup to rows this logon may change. A row outside those
            // rights comes back null and is reported as DataNotFd, the same as a missing row.
            _DataPermission.UpdateCondition(objCondition);

			EntityObject enuZNUSERTM = Trans.RetrieveEntity(objRetrieveEntity);
			if( enuZNUSERTM != null ) {
				ZNUSERTMEntity ecZNUSERTM = (ZNUSERTMEntity) enuZNUSERTM;
				if( ecZNUSERTM.Verified ) {
					// Only the change stamp is written; the ZADD fields keep their stored values.
					ecZNUSERTM.ZCHG_DATE = DateTime.Now;
					ecZNUSERTM.ZCHG_USER = ZZLOGON_ID;

                    // The same template copy as AddNew. Any template row added since the user was
                    // created is copied on the next update, and rows the user already has are left
                    // untouched.
                    if (_Entity.LOGON_ID == "Everyone")
                    {
                    }
                    else
                    {
                        QueryRows qrsUXDefault = new QueryRows(Trans);
                        qrsUXDefault.CommandText = "SELECT * FROM ZNUSRDFM WHERE ROLE_CODE='UXDefault' AND LOGON_ID='Everyone' AND "
                                + "UID_CODE NOT IN (SELECT UID_CODE FROM ZNUSRDFM WHERE ROLE_CODE='UXDefault' AND LOGON_ID='" + SqlLiteral(_Entity.LOGON_ID) + "')";
                        qrsUXDefault.Open();
                        while (!qrsUXDefault.EOF)
                        {
                            ZNUSRDFMEntity ecZNUSRDFM = new ZNUSRDFMEntity();
                            ecZNUSRDFM.ROLE_CODE = "UXDefault";
                            ecZNUSRDFM.LOGON_ID = _Entity.LOGON_ID;
                            ecZNUSRDFM.UID_CODE = qrsUXDefault.getValue("UID_CODE");

                            Trans.RetrieveEntity(ecZNUSRDFM);
                            if (!ecZNUSRDFM.Verified)
                            {
                                ecZNUSRDFM.ROLE_CODE = "UXDefault";
                                ecZNUSRDFM.LOGON_ID = _Entity.LOGON_ID;
                                ecZNUSRDFM.UID_CODE = qrsUXDefault.getValue("UID_CODE");
                                ecZNUSRDFM.USRDF_CODE = qrsUXDefault.getValue("USRDF_CODE");
                                ecZNUSRDFM.USRDF_DATA = qrsUXDefault.getValue("USRDF_DATA");
                                ecZNUSRDFM.USRDF_NAME01 = qrsUXDefault.getValue("USRDF_NAME01");
                                ecZNUSRDFM.USRDF_NAME02 = qrsUXDefault.getValue("USRDF_NAME02");
                                ecZNUSRDFM.ACTIVE_BIT = false;
                                Trans.SaveChanges(ecZNUSRDFM);
                            }
                            qrsUXDefault.MoveNext();
                        }
                        qrsUXDefault.Close();

                        QueryRows qrsUXDefault2 = new QueryRows(Trans);
                        qrsUXDefault2.CommandText = "SELECT * FROM ZNVARTBM WHERE ROLE_CODE='UXDefault' AND LOGON_ID='Everyone' AND "
                                + "VART_CODE NOT IN (SELECT VART_CODE FROM ZNVARTBM WHERE ROLE_CODE='UXDefault' AND LOGON_ID='" + SqlLiteral(_Entity.LOGON_ID) + "')";
                        qrsUXDefault2.Open();
                        while (!qrsUXDefault2.EOF)
                        {
                            ZNVARTBMEntity ecZNVARTBM = new ZNVARTBMEntity();
                            ecZNVARTBM.ROLE_CODE = "UXDefault";
                            ecZNVARTBM.LOGON_ID = _Entity.LOGON_ID;
                            ecZNVARTBM.VART_CODE = qrsUXDefault2.getValue("VART_CODE");

                            Trans.RetrieveEntity(ecZNVARTBM);
                            if (!ecZNVARTBM.Verified)
                            {
                                ecZNVARTBM.ROLE_CODE = "UXDefault";
                                ecZNVARTBM.LOGON_ID = _Entity.LOGON_ID;
                                ecZNVARTBM.VART_CODE = qrsUXDefault2.getValue("VART_CODE");
                                ecZNVARTBM.VART_VALUE = qrsUXDefault2.getValue("VART_VALUE");
                                ecZNVARTBM.VART_NAME01 = qrsUXDefault2.getValue("VART_NAME01");
                                ecZNVARTBM.VART_NAME02 = qrsUXDefault2.getValue("VART_NAME02");
                                ecZNVARTBM.ACTIVE_BIT = false;
                                Trans.SaveChanges(ecZNVARTBM);
                            }
                            qrsUXDefault2.MoveNext();
                        }
                        qrsUXDefault2.Close();

                        QueryRows qrsUXDefault3 = new QueryRows(Trans);
                        qrsUXDefault3.CommandText = "SELECT * FROM ZNCFGTBM WHERE VART_CLASS_CODE='USR' AND LOGON_ID='Everyone' AND "
                                + "VART_CODE NOT IN (SELECT VART_CODE FROM ZNCFGTBM WHERE ROLE_CODE='UXDefault' AND LOGON_ID='" + SqlLiteral(_Entity.LOGON_ID) + "')";
                        qrsUXDefault3.Open();
                        while (!qrsUXDefault3.EOF)
                        {
                            ZNCFGTBMEntity ecZNCFGTBM = new ZNCFGTBMEntity();
                            ecZNCFGTBM.ROLE_CODE = "UXDefault";
                            ecZNCFGTBM.LOGON_ID = _Entity.LOGON_ID;
                            ecZNCFGTBM.VART_CODE = qrsUXDefault3.getValue("VART_CODE");

                            Trans.RetrieveEntity(ecZNCFGTBM);
                            if (!ecZNCFGTBM.Verified)
                            {
                                ecZNCFGTBM.ROLE_CODE = "UXDefault";
                                ecZNCFGTBM.LOGON_ID = _Entity.LOGON_ID;
                                ecZNCFGTBM.VART_CODE = qrsUXDefault3.getValue("VART_CODE");
                                ecZNCFGTBM.VART_VALUE = qrsUXDefault3.getValue("VART_VALUE");
                                ecZNCFGTBM.VART_NAME01 = qrsUXDefault3.getValue("VART_NAME01");
                                ecZNCFGTBM.VART_NAME02 = qrsUXDefault3.getValue("VART_NAME02");
                                ecZNCFGTBM.VART_CLASS_CODE = qrsUXDefault3.getValue("VART_CLASS_CODE");
                                ecZNCFGTBM.VART_TP_CODE = qrsUXDefault3.getValue("VART_TP_CODE");
                                ecZNCFGTBM.ACTIVE_BIT = false;
                                Trans.SaveChanges(ecZNCFGTBM);
                            }
                            qrsUXDefault3.MoveNext();
                        }
                        qrsUXDefault3.Close();
                    }

                    ecZNUSERTM.LOGON_ID = _Entity.LOGON_ID;
                    ecZNUSERTM.USER_NAME01 = _Entity.USER_NAME01;
					ecZNUSERTM.ALIAS_NAME = _Entity.ALIAS_NAME;
					ecZNUSERTM.ROLE_CODE = _Entity.ROLE_CODE;
					ecZNUSERTM.COMP_CODE = _Entity.COMP_CODE;
					ecZNUSERTM.DEPT_CODE = _Entity.DEPT_CODE;
					ecZNUSERTM.ACCESS_CODE1 = _Entity.ACCESS_CODE1;
					ecZNUSERTM.ACCESS_CODE4 = _Entity.ACCESS_CODE4;
					ecZNUSERTM.ACCESS_CODE2 = _Entity.ACCESS_CODE2;
					ecZNUSERTM.ACCESS_CODE5 = _Entity.ACCESS_CODE5;
					ecZNUSERTM.ACCESS_CODE3 = _Entity.ACCESS_CODE3;
					ecZNUSERTM.ACCESS_CODE6 = _Entity.ACCESS_CODE6;
					ecZNUSERTM.ACTIVE_FM = _Entity.ACTIVE_FM;
					ecZNUSERTM.ACTIVE_TO = _Entity.ACTIVE_TO;
					ecZNUSERTM.ACTIVE_BIT = _Entity.ACTIVE_BIT;
					Trans.SaveChanges(ecZNUSERTM);
                    // The U-prefixed fields are filled from the saved row, so the caller sees the
                    // stamps that were just written.
                    _Entity.UZADD_DATE = _Convert.ToDateTimeString(ecZNUSERTM.ZADD_DATE);
                    _Entity.UZADD_USER = ecZNUSERTM.ZADD_USER;
                    _Entity.UZCHG_DATE = _Convert.ToDateTimeString(ecZNUSERTM.ZCHG_DATE);
                    _Entity.UZCHG_USER = ecZNUSERTM.ZCHG_USER;
                    _Entity.USECURITY_CODE1 = ecZNUSERTM.ZSECURITY_CODE1;
                    _Entity.USECURITY_CODE2 = ecZNUSERTM.ZSECURITY_CODE2;
                    _Entity.USECURITY_CODE3 = ecZNUSERTM.ZSECURITY_CODE3;
                    _Entity.USECURITY_CODE4 = ecZNUSERTM.ZSECURITY_CODE4;
                    _Entity.USECURITY_CODE5 = ecZNUSERTM.ZSECURITY_CODE5;
                    _Entity.USECURITY_CODE6 = ecZNUSERTM.ZSECURITY_CODE6;

					_Entity.DATA_STATUS_CODE = "Verified";
				}
				else {
	                _Entity.Exceptions.Add(new LogisticException("LOGON_ID", "DataNotFd", ""));
				}
			}
			else {
                _Entity.Exceptions.Add(new LogisticException("LOGON_ID", "DataNotFd", ""));
			}

			return	_Entity;
		}

		/// <summary>
		/// Deletes a user and the user's UXDefault copies. Verify is not run here; only the right,
		/// an empty logon and existence are checked.
		/// </summary>
		public	UID02107AE	Delete(UID02107AE _Entity)
		{
			if( !_DocsPermission.AccessRight("UID02107A", ZZLOGON_ID, "DELETE") ) {
				_Entity.Exceptions.Add(new LogisticException("UID02107A", "NotDeleteRight", ""));
				return _Entity;
			}

			_Entity.ATVT_CODE = "DELETE";

			if( _Entity.LOGON_ID == "" ) {
                _Entity.Exceptions.Add(new LogisticException("LOGON_ID", "DataMiss", ""));
				return _Entity;
			}
			
			objRetrieveEntity = new CriteriaRetrieve(typeof(ZNUSERTMEntity));
			objCondition = objRetrieveEntity.NewCondition();
			objCondition.Equals("LOGON_ID", _Entity.LOGON_ID);

            // DeleteCondition limits the lookup to rows this logon may delete; anything outside
            // those rights is reported as DataNotFd.
            _DataPermission.DeleteCondition(objCondition);

			EntityObject enuZNUSERTM = Trans.RetrieveEntity(objRetrieveEntity);
			if( enuZNUSERTM != null ) {
				if( enuZNUSERTM.Verified ) {
					Trans.DeleteEntity(enuZNUSERTM);
					// These statements remove every UXDefault row for the logon. For 'Everyone'
					// they also match the template rows in ZNUSRDFM and ZNVARTBM that AddNew and
					// Update copy from.
					Trans.Execute("DELETE FROM ZNCFGTBM WHERE ROLE_CODE='UXDefault' AND LOGON_ID='" + SqlLiteral(_Entity.LOGON_ID) + "'");
					Trans.Execute("DELETE FROM ZNVARTBM WHERE ROLE_CODE='UXDefault' AND LOGON_ID='" + SqlLiteral(_Entity.LOGON_ID) + "'");
					Trans.Execute("DELETE FROM ZNUSRDFM WHERE ROLE_CODE='UXDefault' AND LOGON_ID='" + SqlLiteral(_Entity.LOGON_ID) + "'");
				}
				else {
	                _Entity.Exceptions.Add(new LogisticException("LOGON_ID", "DataNotFd", ""));
					return	_Entity;
				}
			}
			else {
                _Entity.Exceptions.Add(new LogisticException("LOGON_ID", "DataNotFd", ""));
			}
            return _Entity;

        }

#region <<User Define Area>>

        /// <summary>
        /// Extension point for screen-specific events; it currently returns the entity unchanged.
        /// </summary>
        public UID02107AE UserDefine(XEventArgs objEventArgs, UID02107AE _Entity)
        {
            return _Entity;
        }

#endregion
	}
}
