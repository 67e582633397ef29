/*
 * Tests drive the user maintenance page through Get, passing a logon and name=value form pairs in
 * which ZZEventArgs names the action. Each test reads message codes such as DataMiss or DataExist
 * from the returned HTML, then queries the tables with Value to prove that a refused action
 * changed nothing. Sql adds rows before a call, and Field reads one field back from a page. The
 * expectations assume the users admin, bob and carol exist beforehand.
 */
using Xunit;

namespace Ixlelin.Tests
{
	// the rules that the jobs rest on
	public class RuleTests : PageTest
	{
		[Fact]
		public void VerifyRefusesMissingFieldsAndAnUnknownCompany()
		{
			// LOGON_ID is only a space and still counts as missing, USER_NAME01 is absent, and
			// company C99 is not found, so one response carries all three errors.
			string html = Get("admin", "ZZEventArgs=ADDNEW", "LOGON_ID= ", "COMP_CODE=C99");
			Assert.Contains("LOGON_ID DataMiss", html);
			Assert.Contains("USER_NAME01 DataMiss", html);
			Assert.Contains("COMP_CODE DataNotFd C99", html);
			// Three rows means the failed checks stopped the insert.
			Assert.Equal("3", Value("SELECT COUNT(*) FROM ZNUSERTM"));
		}

		[Fact]
		public void AnAuthorizedAgentIsRefusedWithNothingSaved()
		{
			// Making bob an authorized agent of carol blocks any update of bob, so his name stays
			// Bob.
			Sql("INSERT INTO ZNAGENTM VALUES ('carol', 'bob')");
			Assert.Contains("AUTHORIZED_AGENT DataExist bob", Get("admin", "ZZEventArgs=UPDATE", "LOGON_ID=bob", "USER_NAME01=Robert"));
			Assert.Equal("Bob", Value("SELECT USER_NAME01 FROM ZNUSERTM WHERE LOGON_ID = 'bob'"));
		}

		[Fact]
		public void EveryoneIsNeverActive()
		{
			// ACTIVE_BIT=YES is posted, yet the stored bit comes back False.
			Get("admin", "ZZEventArgs=ADDNEW", "LOGON_ID=Everyone", "USER_NAME01=All", "ACTIVE_BIT=YES");
			Assert.Equal("False", Value("SELECT ACTIVE_BIT FROM ZNUSERTM WHERE LOGON_ID = 'Everyone'"));
		}

		[Fact]
		public void AddOfAnExistingUserIsRefused()
		{
			Assert.Contains("LOGON_ID DataExist bob", Get("admin", "ZZEventArgs=ADDNEW", "LOGON_ID=bob", "USER_NAME01=Other"));
			Assert.Equal("Bob", Value("SELECT USER_NAME01 FROM ZNUSERTM WHERE LOGON_ID = 'bob'"));
		}

		[Fact]
		public void UpdateAndDeleteOfAMissingUserAreRefused()
		{
			Assert.Contains("LOGON_ID DataNotFd", Get("admin", "ZZEventArgs=UPDATE", "LOGON_ID=nobody", "USER_NAME01=X"));
			Assert.Contains("LOGON_ID DataNotFd", Get("admin", "ZZEventArgs=DELETE", "LOGON_ID=nobody"));
			Assert.Null(Value("SELECT LOGON_ID FROM ZNUSERTM WHERE LOGON_ID = 'nobody'"));
		}

		[Fact]
		public void BrowseStopsAtTheEnds()
		{
			// In ascending order admin is first and carol last, so stepping past either end
			// reports DataBOF or DataEOF, and an empty table reports DataBlank.
			Assert.Contains("LOGON_ID DataBOF", Get("admin", "ZZEventArgs=RETRIEVE/PREV", "LOGON_ID=admin"));
			Assert.Contains("LOGON_ID DataEOF", Get("admin", "ZZEventArgs=RETRIEVE/NEXT", "LOGON_ID=carol"));
			Sql("DELETE FROM ZNUSERTM");
			Assert.Contains("LOGON_ID DataBlank", Get("admin", "ZZEventArgs=RETRIEVE/FIRST"));
		}

		[Fact]
		public void OrderByAscNoTurnsTheOrder()
		{
			// ZZOrderByAsc set to NO for admin reverses the walk: FIRST gives carol, NEXT after
			// carol gives bob, and LAST gives admin.
			Sql("INSERT INTO ZNCFGTBM (ROLE_CODE, LOGON_ID, VART_CODE, VART_VALUE) VALUES ('UXDefault', 'admin', 'ZZOrderByAsc', 'NO')");
			Assert.Equal("carol", Field(Get("admin", "ZZEventArgs=RETRIEVE/FIRST"), "LOGON_ID"));
			Assert.Equal("bob", Field(Get("admin", "ZZEventArgs=RETRIEVE/NEXT", "LOGON_ID=carol"), "LOGON_ID"));
			Assert.Equal("admin", Field(Get("admin", "ZZEventArgs=RETRIEVE/LAST"), "LOGON_ID"));
		}

		[Fact]
		public void DataPermissionHidesAndGuardsRowsOutsideTheUsersCodes()
		{
			// clerk gets access code A, every row's security code becomes A except carol's B, and
			// clerk receives admin's document rights, so carol alone lies outside clerk's codes.
			Sql("INSERT INTO ZNUSERTM (LOGON_ID, USER_NAME01, ACCESS_CODE1) VALUES ('clerk', 'Clerk', 'A')",
				"UPDATE ZNUSERTM SET ZSECURITY_CODE1 = CASE WHEN LOGON_ID = 'carol' THEN 'B' ELSE 'A' END",
				"INSERT INTO ZNDOCSTM SELECT UID_CODE, 'clerk', RIGHT_CODE FROM ZNDOCSTM WHERE LOGON_ID = 'admin'");
			// LAST yields clerk, not carol, because carol is hidden from clerk.
			Assert.Equal("clerk", Field(Get("clerk", "ZZEventArgs=RETRIEVE/LAST"), "LOGON_ID"));
			Assert.Equal("", Field(Get("clerk", "ZZEventArgs=RETRIEVE/LOOKUP", "ZZLookup=carol", "ZZWebOption=LOGON_ID"), "LOGON_ID"));
			// A hidden row is reported as not found for update and delete alike, and carol's name
			// is unchanged.
			Assert.Contains("LOGON_ID DataNotFd", Get("clerk", "ZZEventArgs=UPDATE", "LOGON_ID=carol", "USER_NAME01=X"));
			Assert.Contains("LOGON_ID DataNotFd", Get("clerk", "ZZEventArgs=DELETE", "LOGON_ID=carol"));
			Assert.Equal("Carol", Value("SELECT USER_NAME01 FROM ZNUSERTM WHERE LOGON_ID = 'carol'"));
		}

		[Fact]
		public void EachRightIsRefusedWithoutItsGrant()
		{
			// Only bob holds a grant, and it is ACCESS alone, so carol is refused even reading and
			// searching, while bob can read but not add, update or delete.
			Sql("INSERT INTO ZNDOCSTM VALUES ('UID02107A', 'bob', 'ACCESS')");
			Assert.Contains("UID02107A NotAccessRight", Get("carol", "ZZEventArgs=RETRIEVE/FIRST"));
			Assert.Equal("NotAccessRight", JobTests.CallSearch("carol", "ZNUSERTM.COMP_CODE", "C01").Exceptions[0].Logistic);
			Assert.Equal("admin", Field(Get("bob", "ZZEventArgs=RETRIEVE/FIRST"), "LOGON_ID"));
			Assert.Contains("UID02107A NotAddnewRight", Get("bob", "ZZEventArgs=ADDNEW", "LOGON_ID=x", "USER_NAME01=X"));
			Assert.Contains("UID02107A NotUpdateRight", Get("bob", "ZZEventArgs=UPDATE", "LOGON_ID=carol", "USER_NAME01=X"));
			Assert.Contains("UID02107A NotDeleteRight", Get("bob", "ZZEventArgs=DELETE", "LOGON_ID=carol"));
			// Two rows other than bob remain, and the name Carol is untouched, so no write took
			// effect.
			Assert.Equal("2|Carol", Value("SELECT COUNT(*) || '|' || MAX(USER_NAME01) FROM ZNUSERTM WHERE LOGON_ID <> 'bob'"));
		}

		[Fact]
		public void UXDefaultRowsAreCopiedOnce()
		{
			// Everyone's UXDefault rows act as templates, but bob's own UID02107A default is kept
			// and Everyone's is not added beside it.
			Sql("INSERT INTO ZNUSRDFM (ROLE_CODE, LOGON_ID, UID_CODE, USRDF_DATA) VALUES ('UXDefault', 'Everyone', 'UID02107A', 'ACTIVE_BIT=YES'), ('UXDefault', 'bob', 'UID02107A', 'COMP_CODE=C01')",
				"INSERT INTO ZNVARTBM (ROLE_CODE, LOGON_ID, VART_CODE) VALUES ('UXDefault', 'Everyone', 'V1')",
				"INSERT INTO ZNCFGTBM (ROLE_CODE, LOGON_ID, VART_CODE, VART_CLASS_CODE) VALUES ('UXDefault', 'Everyone', 'ZZOrderByAsc', 'USR')");
			// The update runs twice, and the counts of one show that the copy is not repeated.
			Get("admin", "ZZEventArgs=UPDATE", "LOGON_ID=bob", "USER_NAME01=Bob");
			Get("admin", "ZZEventArgs=UPDATE", "LOGON_ID=bob", "USER_NAME01=Bob");
			Assert.Equal("COMP_CODE=C01", Value("SELECT string_agg(USRDF_DATA, ',') FROM ZNUSRDFM WHERE LOGON_ID = 'bob'"));
			Assert.Equal("1|1", Value("SELECT (SELECT COUNT(*) FROM ZNVARTBM WHERE LOGON_ID = 'bob') || '|' || (SELECT COUNT(*) FROM ZNCFGTBM WHERE LOGON_ID = 'bob')"));
		}
	}
}
