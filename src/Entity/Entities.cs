/*
 * Maps rows of six tables onto typed classes. Each class derives from EntityObject and holds only
 * properties, and every property carries an AttributeMapping naming its table and column. The key
 * columns are flagged with PrimaryKey: two tables have a one-column key, and the other four have
 * three-column keys, each of which includes LOGON_ID, the column that alone keys ZNUSERTM.
 */
using System;
using Dot.StreamObject;

namespace Ixlelin.Entity
{
	/// <summary>
	/// One row of ZNUSERTM. Each of its 26 attributes repeats the table name, so renaming the table
	/// means editing every one of them. ROLE_CODE, COMP_CODE and DEPT_CODE are plain columns here,
	/// with no key flag.
	/// </summary>
	public class ZNUSERTMEntity : EntityObject
	{
		/// <summary>
		/// This is the sole key column of the class, so a row is identified by LOGON_ID alone.
		/// </summary>
		[AttributeMapping(TableName = "ZNUSERTM", ColumnName = "LOGON_ID", PrimaryKey = true)]
		public string LOGON_ID { get; set; }
		[AttributeMapping(TableName = "ZNUSERTM", ColumnName = "USER_NAME01")]
		public string USER_NAME01 { get; set; }
		[AttributeMapping(TableName = "ZNUSERTM", ColumnName = "ALIAS_NAME")]
		public string ALIAS_NAME { get; set; }
		[AttributeMapping(TableName = "ZNUSERTM", ColumnName = "ROLE_CODE")]
		public string ROLE_CODE { get; set; }
		[AttributeMapping(TableName = "ZNUSERTM", ColumnName = "COMP_CODE")]
		public string COMP_CODE { get; set; }
		[AttributeMapping(TableName = "ZNUSERTM", ColumnName = "DEPT_CODE")]
		public string DEPT_CODE { get; set; }
		/// <summary>
		/// ACCESS_CODE1 to ACCESS_CODE6 are six separate columns, each mapped on its own. The set
		/// can't be walked as a list, and adding a seventh code needs a new property with its own
		/// attribute.
		/// </summary>
		[AttributeMapping(TableName = "ZNUSERTM", ColumnName = "ACCESS_CODE1")]
		public string ACCESS_CODE1 { get; set; }
		[AttributeMapping(TableName = "ZNUSERTM", ColumnName = "ACCESS_CODE2")]
		public string ACCESS_CODE2 { get; set; }
		[AttributeMapping(TableName = "ZNUSERTM", ColumnName = "ACCESS_CODE3")]
		public string ACCESS_CODE3 { get; set; }
		[AttributeMapping(TableName = "ZNUSERTM", ColumnName = "ACCESS_CODE4")]
		public string ACCESS_CODE4 { get; set; }
		[AttributeMapping(TableName = "ZNUSERTM", ColumnName = "ACCESS_CODE5")]
		public string ACCESS_CODE5 { get; set; }
		[AttributeMapping(TableName = "ZNUSERTM", ColumnName = "ACCESS_CODE6")]
		public string ACCESS_CODE6 { get; set; }
		/// <summary>
		/// ACTIVE_FM, ACTIVE_TO and the other DateTime properties are value types, so they can't
		/// hold null, and one never set reads as DateTime.MinValue.
		/// </summary>
		[AttributeMapping(TableName = "ZNUSERTM", ColumnName = "ACTIVE_FM")]
		public DateTime ACTIVE_FM { get; set; }
		[AttributeMapping(TableName = "ZNUSERTM", ColumnName = "ACTIVE_TO")]
		public DateTime ACTIVE_TO { get; set; }
		/// <summary>
		/// Likewise a bool: an unset ACTIVE_BIT reads as false, with no separate state for an
		/// unknown value.
		/// </summary>
		[AttributeMapping(TableName = "ZNUSERTM", ColumnName = "ACTIVE_BIT")]
		public bool ACTIVE_BIT { get; set; }
		/// <summary>
		/// The ZADD_* and ZCHG_* pairs are ordinary mapped columns, and nothing in the class fills
		/// them, so the code that saves a row must set them itself.
		/// </summary>
		[AttributeMapping(TableName = "ZNUSERTM", ColumnName = "ZADD_DATE")]
		public DateTime ZADD_DATE { get; set; }
		[AttributeMapping(TableName = "ZNUSERTM", ColumnName = "ZADD_USER")]
		public string ZADD_USER { get; set; }
		[AttributeMapping(TableName = "ZNUSERTM", ColumnName = "ZCHG_DATE")]
		public DateTime ZCHG_DATE { get; set; }
		[AttributeMapping(TableName = "ZNUSERTM", ColumnName = "ZCHG_USER")]
		public string ZCHG_USER { get; set; }
		/// <summary>
		/// ZSECURITY_CODE1 to ZSECURITY_CODE6 follow the same one-property-per-column pattern as
		/// the ACCESS_CODE set.
		/// </summary>
		[AttributeMapping(TableName = "ZNUSERTM", ColumnName = "ZSECURITY_CODE1")]
		public string ZSECURITY_CODE1 { get; set; }
		[AttributeMapping(TableName = "ZNUSERTM", ColumnName = "ZSECURITY_CODE2")]
		public string ZSECURITY_CODE2 { get; set; }
		[AttributeMapping(TableName = "ZNUSERTM", ColumnName = "ZSECURITY_CODE3")]
		public string ZSECURITY_CODE3 { get; set; }
		[AttributeMapping(TableName = "ZNUSERTM", ColumnName = "ZSECURITY_CODE4")]
		public string ZSECURITY_CODE4 { get; set; }
		[AttributeMapping(TableName = "ZNUSERTM", ColumnName = "ZSECURITY_CODE5")]
		public string ZSECURITY_CODE5 { get; set; }
		[AttributeMapping(TableName = "ZNUSERTM", ColumnName = "ZSECURITY_CODE6")]
		public string ZSECURITY_CODE6 { get; set; }
		/// <summary>
		/// An int, so an unset value reads as 0.
		/// </summary>
		[AttributeMapping(TableName = "ZNUSERTM", ColumnName = "ZSECURITY_RIGHT")]
		public int ZSECURITY_RIGHT { get; set; }
	}

	/// <summary>
	/// Carries only the COMP_CODE key of ZNCOMPTM, so a row read through this class yields nothing
	/// but that code.
	/// </summary>
	public class ZNCOMPTMEntity : EntityObject
	{
		[AttributeMapping(TableName = "ZNCOMPTM", ColumnName = "COMP_CODE", PrimaryKey = true)]
		public string COMP_CODE { get; set; }
	}

	/// <summary>
	/// A row is identified by ROLE_CODE, LOGON_ID and UID_CODE together, so two rows may share any
	/// one or two of them. USRDF_CODE is not part of the key.
	/// </summary>
	public class ZNUSRDFMEntity : EntityObject
	{
		[AttributeMapping(TableName = "ZNUSRDFM", ColumnName = "ROLE_CODE", PrimaryKey = true)]
		public string ROLE_CODE { get; set; }
		[AttributeMapping(TableName = "ZNUSRDFM", ColumnName = "LOGON_ID", PrimaryKey = true)]
		public string LOGON_ID { get; set; }
		[AttributeMapping(TableName = "ZNUSRDFM", ColumnName = "UID_CODE", PrimaryKey = true)]
		public string UID_CODE { get; set; }
		[AttributeMapping(TableName = "ZNUSRDFM", ColumnName = "USRDF_CODE")]
		public string USRDF_CODE { get; set; }
		[AttributeMapping(TableName = "ZNUSRDFM", ColumnName = "USRDF_DATA")]
		public string USRDF_DATA { get; set; }
		[AttributeMapping(TableName = "ZNUSRDFM", ColumnName = "USRDF_NAME01")]
		public string USRDF_NAME01 { get; set; }
		[AttributeMapping(TableName = "ZNUSRDFM", ColumnName = "USRDF_NAME02")]
		public string USRDF_NAME02 { get; set; }
		[AttributeMapping(TableName = "ZNUSRDFM", ColumnName = "ACTIVE_BIT")]
		public bool ACTIVE_BIT { get; set; }
	}

	/// <summary>
	/// Keyed on ROLE_CODE, LOGON_ID and VART_CODE together, so the same VART_CODE can appear once
	/// for each role and logon pair.
	/// </summary>
	public class ZNVARTBMEntity : EntityObject
	{
		[AttributeMapping(TableName = "ZNVARTBM", ColumnName = "ROLE_CODE", PrimaryKey = true)]
		public string ROLE_CODE { get; set; }
		[AttributeMapping(TableName = "ZNVARTBM", ColumnName = "LOGON_ID", PrimaryKey = true)]
		public string LOGON_ID { get; set; }
		[AttributeMapping(TableName = "ZNVARTBM", ColumnName = "VART_CODE", PrimaryKey = true)]
		public string VART_CODE { get; set; }
		[AttributeMapping(TableName = "ZNVARTBM", ColumnName = "VART_VALUE")]
		public string VART_VALUE { get; set; }
		[AttributeMapping(TableName = "ZNVARTBM", ColumnName = "VART_NAME01")]
		public string VART_NAME01 { get; set; }
		[AttributeMapping(TableName = "ZNVARTBM", ColumnName = "VART_NAME02")]
		public string VART_NAME02 { get; set; }
		[AttributeMapping(TableName = "ZNVARTBM", ColumnName = "ACTIVE_BIT")]
		public bool ACTIVE_BIT { get; set; }
	}

	/// <summary>
	/// Has the same key and the same first six columns as ZNVARTBMEntity, plus VART_CLASS_CODE and
	/// VART_TP_CODE. The two are separate types sharing nothing beyond EntityObject, so a change to
	/// one's shape isn't carried to the other.
	/// </summary>
	public class ZNCFGTBMEntity : EntityObject
	{
		[AttributeMapping(TableName = "ZNCFGTBM", ColumnName = "ROLE_CODE", PrimaryKey = true)]
		public string ROLE_CODE { get; set; }
		[AttributeMapping(TableName = "ZNCFGTBM", ColumnName = "LOGON_ID", PrimaryKey = true)]
		public string LOGON_ID { get; set; }
		[AttributeMapping(TableName = "ZNCFGTBM", ColumnName = "VART_CODE", PrimaryKey = true)]
		public string VART_CODE { get; set; }
		[AttributeMapping(TableName = "ZNCFGTBM", ColumnName = "VART_VALUE")]
		public string VART_VALUE { get; set; }
		[AttributeMapping(TableName = "ZNCFGTBM", ColumnName = "VART_NAME01")]
		public string VART_NAME01 { get; set; }
		[AttributeMapping(TableName = "ZNCFGTBM", ColumnName = "VART_NAME02")]
		public string VART_NAME02 { get; set; }
		[AttributeMapping(TableName = "ZNCFGTBM", ColumnName = "VART_CLASS_CODE")]
		public string VART_CLASS_CODE { get; set; }
		[AttributeMapping(TableName = "ZNCFGTBM", ColumnName = "VART_TP_CODE")]
		public string VART_TP_CODE { get; set; }
		[AttributeMapping(TableName = "ZNCFGTBM", ColumnName = "ACTIVE_BIT")]
		public bool ACTIVE_BIT { get; set; }
	}

	/// <summary>
	/// All three columns form the key, so a row holds nothing beyond its key and its presence is
	/// its only content.
	/// </summary>
	public class ZNDOCSTMEntity : EntityObject
	{
		[AttributeMapping(TableName = "ZNDOCSTM", ColumnName = "UID_CODE", PrimaryKey = true)]
		public string UID_CODE { get; set; }
		[AttributeMapping(TableName = "ZNDOCSTM", ColumnName = "LOGON_ID", PrimaryKey = true)]
		public string LOGON_ID { get; set; }
		[AttributeMapping(TableName = "ZNDOCSTM", ColumnName = "RIGHT_CODE", PrimaryKey = true)]
		public string RIGHT_CODE { get; set; }
	}
}
