using System;
using Dot.StreamObject;
using Ixlelin.Entity;
using Ixlelin.Framework.Business;
using Ixlelin.Framework.Util;

namespace Ixlelin.Framework
{
	/// <summary>
	/// Formats dates for display; takes the same ZZLiveBlock and Trans as the other helpers.
	/// </summary>
	public class XConvert
	{
		public object ZZLiveBlock { get; set; }
		public StreamContext Trans { get; set; }

		// "" for a date never set
		public string ToDateTimeString(DateTime value)
		{
			// HH is the 24-hour clock, so 3 pm shows as 15, not 03.
			return value == new DateTime() ? "" : value.ToString("yyyy/MM/dd HH:mm:ss");
		}
	}

	// the defaults that the logon user keeps for the program UID_CODE:
	// USRDF_DATA "name=value|..." of the user's ZNUSRDFM row with ROLE_CODE 'UXDefault'
	public class ZZDefault
	{
		private Spliter _Defaults;
		public string UID_CODE { get; set; }
		public object ZZLiveBlock { get; set; }
		public StreamContext Trans { get; set; }
		public string ZZLOGON_ID { get; set; }

		// the row is read once
		private string Find(string name)
		{
			// The row is read on the first lookup of any name and kept for the life of this
			// object, so later changes to it are not seen here.
			if (_Defaults == null)
			{
				ZNUSRDFMEntity ecZNUSRDFM = new ZNUSRDFMEntity { ROLE_CODE = "UXDefault", LOGON_ID = ZZLOGON_ID, UID_CODE = UID_CODE };
				Trans.RetrieveEntity(ecZNUSRDFM);
				_Defaults = new Spliter(ecZNUSRDFM.USRDF_DATA);
				_Defaults.Split();
			}
			return _Defaults[name];
		}

		public string getDefault(string name, string value)
		{
			string sDefault = Find(name);
			// A stored empty value counts as unset, so a default can never clear a field to "".
			return sDefault.IsNullOrEmpty() ? value : sDefault;
		}

		public DateTime getDefault(string name, DateTime value)
		{
			DateTime dDefault;
			// Missing or unparsable text keeps the caller's value. Parsing follows the current
			// culture.
			return DateTime.TryParse(Find(name), out dDefault) ? dDefault : value;
		}

		public bool getDefault(string name, bool value)
		{
			string sDefault = Find(name);
			// Any stored value other than "YES", such as "yes" or "Y", gives false rather than the
			// caller's value.
			return sDefault.IsNullOrEmpty() ? value : sDefault == "YES";
		}
	}

	// the logon user's settings: ZNCFGTBM rows with ROLE_CODE 'UXDefault'
	public class ZZSetting
	{
		public string ZZLOGON_ID { get; set; }
		public StreamContext Trans { get; set; }

		public bool getBoolean(string name, string defaultValue)
		{
			ZNCFGTBMEntity ecZNCFGTBM = new ZNCFGTBMEntity { ROLE_CODE = "UXDefault", LOGON_ID = ZZLOGON_ID, VART_CODE = name };
			Trans.RetrieveEntity(ecZNCFGTBM);
			// With no row, the caller's default goes through the same "YES" test, so defaultValue
			// "NO" gives false.
			return (ecZNCFGTBM.Verified ? ecZNCFGTBM.VART_VALUE : defaultValue) == "YES";
		}
	}

	// the logon user's security codes (ACCESS_CODEn of the ZNUSERTM row); a row is within
	// reach when each code that is set equals the row's ZSECURITY_CODEn in the table TABLE_NAME
	public class ZZDataPermission
	{
		public object ZZLiveBlock { get; set; }
		public StreamContext Trans { get; set; }
		public string TABLE_NAME { get; set; }
		public string ZZLOGON_ID { get; set; }
		public ZZAccessAuth ACCESS_AUTH { get; private set; } = new ZZAccessAuth();

		public void DataAccessRight()
		{
			ZNUSERTMEntity ecZNUSERTM = new ZNUSERTMEntity { LOGON_ID = ZZLOGON_ID };
			Trans.RetrieveEntity(ecZNUSERTM);
			// A new object replaces the old one, so no code from an earlier call is kept.
			ACCESS_AUTH = new ZZAccessAuth();
			ACCESS_AUTH["SECURITY_CODE1"] = ecZNUSERTM.ACCESS_CODE1;
			ACCESS_AUTH["SECURITY_CODE2"] = ecZNUSERTM.ACCESS_CODE2;
			ACCESS_AUTH["SECURITY_CODE3"] = ecZNUSERTM.ACCESS_CODE3;
			ACCESS_AUTH["SECURITY_CODE4"] = ecZNUSERTM.ACCESS_CODE4;
			ACCESS_AUTH["SECURITY_CODE5"] = ecZNUSERTM.ACCESS_CODE5;
			ACCESS_AUTH["SECURITY_CODE6"] = ecZNUSERTM.ACCESS_CODE6;
			ACCESS_AUTH["SECURITY_RIGHT"] = ecZNUSERTM.ZSECURITY_RIGHT.ToString();
		}

		public void AccessCondition(Condition objCondition)
		{
			for (int ii = 1; ii <= 6; ii++)
			{
				string sCode = ACCESS_AUTH.getValue("SECURITY_CODE" + ii);
				// A code left empty adds no condition, so a user with all six codes empty is not
				// limited by them.
				if (!sCode.IsNullOrEmpty()) objCondition.Equals(TABLE_NAME + ".ZSECURITY_CODE" + ii, sCode);
			}
		}

		public void UpdateCondition(Condition objCondition)
		{
			AccessCondition(objCondition);
		}

		public void DeleteCondition(Condition objCondition)
		{
			AccessCondition(objCondition);
		}
	}

	public class ZZAccessAuth : XEventData
	{
		public string getValue(string name)
		{
			return this[name];
		}

		public int getInteger(string name)
		{
			int value;
			// A missing or non-numeric value gives 0.
			int.TryParse(getValue(name), out value);
			return value;
		}
	}

	// the rights of ZNDOCSTM: a row for each program, user and right granted
	public class ZZDocsPermission
	{
		public object ZZLiveBlock { get; set; }
		public StreamContext Trans { get; set; }

		public bool AccessRight(string uid, string logonId, string right)
		{
			ZNDOCSTMEntity ecZNDOCSTM = new ZNDOCSTMEntity { UID_CODE = uid, LOGON_ID = logonId, RIGHT_CODE = right };
			Trans.RetrieveEntity(ecZNDOCSTM);
			return ecZNDOCSTM.Verified;
		}
	}

	public class ZZHDKeyLib
	{
		public StreamContext Trans { get; set; }
	}
}
