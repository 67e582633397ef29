/*
 * Tests the page from the outside. Get sends query fields as a given user signs in, Field reads an
 * input's value from the returned HTML, and Sql and Value set up or read the database directly.
 * PageTest reseeds the database and starts a new session before each test. Search calls UID02107AM
 * directly rather than through the page.
 */
using System.Data;
using System.Linq;
using Dot.StreamObject;
using Ixlelin.Framework.Business;
using Ixlelin.Framework.Util;
using Ixlelin.UserPanel;
using Xunit;

namespace Ixlelin.Tests
{
	// one test a job, from the page as a signed-in user starts it
	public class JobTests : PageTest
	{
		/// <summary>
		/// The tests expect the seeded order admin, bob, carol. NEXT from admin and PREV from carol
		/// both give bob, and CANCEL posted on carol shows admin.
		/// </summary>
		[Fact]
		public void Browse()
		{
			Assert.Equal("admin", Field(Get("admin", "ZZEventArgs=RETRIEVE/FIRST"), "LOGON_ID"));
			Assert.Equal("bob", Field(Get("admin", "ZZEventArgs=RETRIEVE/NEXT", "LOGON_ID=admin"), "LOGON_ID"));
			Assert.Equal("bob", Field(Get("admin", "ZZEventArgs=RETRIEVE/PREV", "LOGON_ID=carol"), "LOGON_ID"));
			Assert.Equal("carol", Field(Get("admin", "ZZEventArgs=RETRIEVE/LAST"), "LOGON_ID"));
			Assert.Equal("admin", Field(Get("admin", "ZZEventArgs=RETRIEVE/CANCEL", "LOGON_ID=carol"), "LOGON_ID"));
		}

		/// <summary>
		/// "Car*" matches USER_NAME01 "Carol". The column NOPE is not offered, and the test expects
		/// the page to show a UID02107AC SystemError text rather than fail.
		/// </summary>
		[Fact]
		public void LookupByColumn()
		{
			string html = Get("admin", "ZZEventArgs=RETRIEVE/LOOKUP", "ZZLookup=Car*", "ZZWebOption=USER_NAME01");
			Assert.Equal("carol", Field(html, "LOGON_ID"));
			Assert.Equal("Carol", Field(html, "USER_NAME01"));
			Assert.Contains("UID02107AC SystemError", Get("admin", "ZZEventArgs=RETRIEVE/LOOKUP", "ZZLookup=x", "ZZWebOption=NOPE"));
		}

		/// <summary>
		/// "D7*" matches carol's DEPT_CODE D77 and not bob's D10, so only the any-column search can
		/// find carol here.
		/// </summary>
		[Fact]
		public void LookupByAnyColumn()
		{
			Assert.Equal("carol", Field(Get("admin", "ZZEventArgs=RETRIEVE/LOOKUP", "ZZLookup=D7*", "ZZWebOption=ZZLOOKUP_ANY_COLUMN"), "LOGON_ID"));
		}

		/// <summary>
		/// ZZEventOpts carries the Base64 of "LOGON_ID=bob", the same form that Search writes into
		/// PK_DATA.
		/// </summary>
		[Fact]
		public void Pickup()
		{
			string html = Get("admin", "ZZEventArgs=RETRIEVE/PICKUP", "ZZEventOpts=" + ZZGeneral.Base64Encoder("LOGON_ID=bob"));
			Assert.Equal("bob", Field(html, "LOGON_ID"));
			Assert.Equal("C01", Field(html, "COMP_CODE"));
		}

		/// <summary>
		/// After a lookup of carol, ACTIVETAB brings back the record and the lookup text. The
		/// second lookup posts no ZZWebOption, yet LOGON_ID is expected to stay selected.
		/// </summary>
		[Fact]
		public void BackToTheTab()
		{
			Get("admin", "ZZEventArgs=RETRIEVE/LOOKUP", "ZZLookup=carol", "ZZWebOption=LOGON_ID");
			string html = Get("admin", "ZZEventArgs=RETRIEVE/ACTIVETAB");
			Assert.Equal("carol", Field(html, "LOGON_ID"));
			Assert.Equal("carol", Field(html, "ZZLookup"));
			Get("admin", "ZZEventArgs=RETRIEVE/LOOKUP", "ZZLookup=bob");
			Assert.Contains("<option value=\"LOGON_ID\" selected>", Get("admin", "ZZEventArgs=RETRIEVE/ACTIVETAB"));
		}

		/// <summary>
		/// DEFAULT is expected to fill COMP_CODE, ACTIVE_FM and ACTIVE_BIT from admin's defaults
		/// row for UID02107A, while the posted USER_NAME01 stays.
		/// </summary>
		[Fact]
		public void Default()
		{
			Sql("INSERT INTO ZNUSRDFM (ROLE_CODE, LOGON_ID, UID_CODE, USRDF_DATA) VALUES ('UXDefault', 'admin', 'UID02107A', 'COMP_CODE=C02|ACTIVE_FM=2026-01-31|ACTIVE_BIT=YES')");
			string html = Get("admin", "ZZEventArgs=DEFAULT", "USER_NAME01=New");
			Assert.Equal("C02", Field(html, "COMP_CODE"));
			Assert.Equal("2026-01-31", Field(html, "ACTIVE_FM"));
			Assert.Equal("New", Field(html, "USER_NAME01"));
			Assert.Contains("value=\"YES\" checked", html);
		}

		/// <summary>
		/// The rows of LOGON_ID 'Everyone' in ZNUSRDFM, ZNVARTBM and ZNCFGTBM are expected to be
		/// copied to the new user. The ZNUSRDFM copy has ACTIVE_BIT false even though the source
		/// row has true. " dave " is expected to be stored as 'dave' and to get admin's
		/// ACCESS_CODE1 'A' as ZSECURITY_CODE1.
		/// </summary>
		[Fact]
		public void Add()
		{
			Sql("UPDATE ZNUSERTM SET ACCESS_CODE1 = 'A' WHERE LOGON_ID = 'admin'", "UPDATE ZNCOMPTM SET ZSECURITY_CODE1 = 'A'",
				"INSERT INTO ZNUSRDFM VALUES ('UXDefault', 'Everyone', 'UID02107A', 'D', 'ACTIVE_BIT=YES', 'n1', 'n2', true)",
				"INSERT INTO ZNVARTBM VALUES ('UXDefault', 'Everyone', 'V1', '1', 'n1', 'n2', true)",
				"INSERT INTO ZNCFGTBM VALUES ('UXDefault', 'Everyone', 'ZZOrderByAsc', 'YES', 'n1', 'n2', 'USR', 'B', true)");
			string html = Get("admin", "ZZEventArgs=ADDNEW", "LOGON_ID= dave ", "USER_NAME01=Dave", "COMP_CODE=C01", "ACTIVE_BIT=YES");
			Assert.DoesNotContain("class=\"exception\"", html);
			Assert.Equal("admin", Field(html, "UZADD_USER"));
			Assert.Equal("Dave|C01|true|admin|A", Value("SELECT USER_NAME01 || '|' || COMP_CODE || '|' || ACTIVE_BIT || '|' || ZADD_USER || '|' || ZSECURITY_CODE1 FROM ZNUSERTM WHERE LOGON_ID = 'dave'"));
			Assert.Equal("ACTIVE_BIT=YES|false", Value("SELECT USRDF_DATA || '|' || ACTIVE_BIT FROM ZNUSRDFM WHERE LOGON_ID = 'dave' AND ROLE_CODE = 'UXDefault'"));
			Assert.Equal("1", Value("SELECT VART_VALUE FROM ZNVARTBM WHERE LOGON_ID = 'dave' AND ROLE_CODE = 'UXDefault'"));
			Assert.Equal("YES|USR", Value("SELECT VART_VALUE || '|' || VART_CLASS_CODE FROM ZNCFGTBM WHERE LOGON_ID = 'dave' AND ROLE_CODE = 'UXDefault'"));
		}

		/// <summary>
		/// Every user and company gets ZSECURITY_CODE1 'A', the same code that admin gets as
		/// ACCESS_CODE1.
		/// </summary>
		[Fact]
		public void Update()
		{
			Sql("UPDATE ZNUSERTM SET ACCESS_CODE1 = 'A' WHERE LOGON_ID = 'admin'", "UPDATE ZNUSERTM SET ZSECURITY_CODE1 = 'A'", "UPDATE ZNCOMPTM SET ZSECURITY_CODE1 = 'A'");
			string html = Get("admin", "ZZEventArgs=UPDATE", "LOGON_ID=bob", "USER_NAME01=Robert", "COMP_CODE=C02");
			Assert.DoesNotContain("class=\"exception\"", html);
			Assert.Equal("admin", Field(html, "UZCHG_USER"));
			Assert.Equal("Robert|C02|admin", Value("SELECT USER_NAME01 || '|' || COMP_CODE || '|' || ZCHG_USER FROM ZNUSERTM WHERE LOGON_ID = 'bob'"));
		}

		/// <summary>
		/// bob gets a row in each of the three per-user tables. After the delete, all of them and
		/// his ZNUSERTM row are expected to be gone, and the page moves on to carol.
		/// </summary>
		[Fact]
		public void Delete()
		{
			Sql("INSERT INTO ZNUSRDFM (ROLE_CODE, LOGON_ID, UID_CODE) VALUES ('UXDefault', 'bob', 'UID02107A')",
				"INSERT INTO ZNVARTBM (ROLE_CODE, LOGON_ID, VART_CODE) VALUES ('UXDefault', 'bob', 'V1')",
				"INSERT INTO ZNCFGTBM (ROLE_CODE, LOGON_ID, VART_CODE) VALUES ('UXDefault', 'bob', 'ZZOrderByAsc')");
			string html = Get("admin", "ZZEventArgs=DELETE", "LOGON_ID=bob", "USER_NAME01=Bob");
			Assert.Equal("carol", Field(html, "LOGON_ID"));
			Assert.Null(Value("SELECT LOGON_ID FROM ZNUSERTM WHERE LOGON_ID = 'bob'"));
			Assert.Equal("0", Value("SELECT (SELECT COUNT(*) FROM ZNUSRDFM WHERE LOGON_ID = 'bob') + (SELECT COUNT(*) FROM ZNVARTBM WHERE LOGON_ID = 'bob') + (SELECT COUNT(*) FROM ZNCFGTBM WHERE LOGON_ID = 'bob')"));
		}

		/// <summary>
		/// An event the page has no action for is expected to render the posted values back and
		/// write nothing to the database.
		/// </summary>
		[Fact]
		public void UserDefinedAction()
		{
			string html = Get("admin", "ZZEventArgs=PRINT/LABEL", "LOGON_ID=bob", "USER_NAME01=Changed");
			Assert.Equal("Changed", Field(html, "USER_NAME01"));
			Assert.Equal("Bob", Value("SELECT USER_NAME01 FROM ZNUSERTM WHERE LOGON_ID = 'bob'"));
		}

		/// <summary>
		/// The 12 added users plus bob make 13 rows in C01; Top = 10 caps the result at 10.
		/// </summary>
		[Fact]
		public void Search()
		{
			Sql("INSERT INTO ZNUSERTM (LOGON_ID, USER_NAME01, COMP_CODE) SELECT 'u' || n, 'U', 'C01' FROM generate_series(1, 12) n");
			UID02107AE entity = CallSearch("admin", "ZNUSERTM.COMP_CODE", "C01");
			DataRow[] rows = entity.Wxf.Table.Select();
			Assert.Equal(10, rows.Length);
			Assert.All(rows, row => Assert.Equal("C01", row["COMP_CODE"]));
			Assert.All(rows, row => Assert.Equal(ZZGeneral.Base64Encoder("LOGON_ID=" + row["LOGON_ID"]), row["PK_DATA"]));
		}

		// UID02107AM.Search, called as its callers do, with T1/V1 and no T2/V2
		internal static UID02107AE CallSearch(string logonId, string column, string value)
		{
			// This context is never made writeable.
			StreamContext trans = new StreamContext("IXLELIN");
			UID02107AM objUID02107AM = new UID02107AM { Trans = trans, ZZLOGON_ID = logonId };
			objUID02107AM.Initialize();
			XEventArgs objEventArgs = new XEventArgs { Top = 10 };
			objEventArgs.Data["T1"] = column;
			objEventArgs.Data["V1"] = value;
			UID02107AE entity = objUID02107AM.Search(objEventArgs, new UID02107AE());
			// Nothing is committed, so closing rolls back any write.
			trans.Close();
			return entity;
		}
	}
}
