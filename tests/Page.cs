/*
 * Runs the page inside an ASP.NET application domain. Page derives from MarshalByRefObject, so the
 * tests call it through a proxy across domains. Request builds a GET worker request from the query
 * and attaches the one kept session. It then calls UID02107AUI.ProcessRequest and returns the
 * written output. PageTest reseeds the database and the session before each test. Its helpers send
 * requests, pick input values out of the HTML, and run SQL directly. Parallel runs are switched
 * off because all tests share one database, one host and one session.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.Hosting;
using System.Web.SessionState;
using Dot.StreamObject;
using Ixlelin.UserPanel;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Ixlelin.Tests
{
	// The page in an ASP.NET application domain whose web root is tests/ (web.config, bin/), as
	// fastcgi-mono-server4 hosts it: each request goes to UID02107AUI.ProcessRequest, one session kept.
	public class Page : MarshalByRefObject
	{
		/// <summary>
		/// The same collection backs every request until NewSession, so what the page stores in the
		/// session carries from one Get to the next.
		/// </summary>
		private SessionStateItemCollection _Session = new SessionStateItemCollection();

		public static Page Open()
		{
			// CreateApplicationHost starts a new application domain rooted one folder above the
			// binaries and returns a proxy to a Page created there. It looks for the type's
			// assembly under that root's bin folder.
			return (Page)ApplicationHost.CreateApplicationHost(typeof(Page), "/", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ".."));
		}

		public void NewSession()
		{
			_Session = new SessionStateItemCollection();
		}

		public string Request(string logonId, string query)
		{
			Worker worker = new Worker(logonId, query);
			HttpContext context = new HttpContext(worker);
			// Each request gets a new container around the same _Session, with a 20-minute timeout
			// and in-process mode.
			SessionStateUtility.AddHttpSessionStateToContext(context, new HttpSessionStateContainer("test", _Session,
				new HttpStaticObjectsCollection(), 20, false, HttpCookieMode.UseCookies, SessionStateMode.InProc, false));
			// This lets code that reads HttpContext.Current during the request see this context.
			HttpContext.Current = context;
			new UID02107AUI().ProcessRequest(context);
			// Flushing pushes the buffered response through SendResponseFromMemory into Output;
			// before this, the text may still sit in the buffer.
			context.Response.Flush();
			return worker.Output.ToString();
		}

		private class Worker : HttpWorkerRequest
		{
			private string _LogonId, _Query;
			public StringBuilder Output = new StringBuilder();

			public Worker(string logonId, string query)
			{
				_LogonId = logonId;
				_Query = query;
			}

			/// <summary>
			/// Only REMOTE_USER is answered, which is where OnInit reads the logon id.
			/// </summary>
			public override string GetServerVariable(string name) { return name == "REMOTE_USER" ? _LogonId : null; }
			public override string GetUriPath() { return "/UID02107A.aspx"; }
			public override string GetFilePath() { return GetUriPath(); }
			public override string GetAppPath() { return "/"; }
			public override string GetAppPathTranslated() { return HttpRuntime.AppDomainAppPath; }
			public override string MapPath(string path) { return Path.Combine(HttpRuntime.AppDomainAppPath, path.TrimStart('/')); }
			public override string GetQueryString() { return _Query; }
			public override string GetRawUrl() { return GetUriPath() + "?" + _Query; }
			/// <summary>
			/// Every request is a GET, so the fields arrive only in the query string, which the
			/// page reads when a name is not in the form.
			/// </summary>
			public override string GetHttpVerbName() { return "GET"; }
			public override string GetHttpVersion() { return "HTTP/1.0"; }
			public override string GetRemoteAddress() { return "127.0.0.1"; }
			public override int GetRemotePort() { return 0; }
			public override string GetLocalAddress() { return "127.0.0.1"; }
			public override int GetLocalPort() { return 80; }
			public override void SendStatus(int code, string text) { }
			public override void SendKnownResponseHeader(int index, string value) { }
			public override void SendUnknownResponseHeader(string name, string value) { }
			/// <summary>
			/// Each chunk is decoded as UTF-8 on its own and appended.
			/// </summary>
			public override void SendResponseFromMemory(byte[] data, int length) { Output.Append(Encoding.UTF8.GetString(data, 0, length)); }
			public override void SendResponseFromFile(string filename, long offset, long length) { }
			public override void SendResponseFromFile(IntPtr handle, long offset, long length) { }
			public override void FlushResponse(bool finalFlush) { }
			public override void EndOfRequest() { }
		}
	}

	// Each test starts on the schema and seed of db/schema.sql, users bob (C01) and carol (C02), and a new session.
	public abstract class PageTest
	{
		/// <summary>
		/// This is static, so one application domain serves every test.
		/// </summary>
		private static readonly Page _Page = Page.Open();

		protected PageTest()
		{
			// xUnit creates a new test class instance for each test, so this runs before every
			// test. The path is two folders above the binaries.
			Sql(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../db/schema.sql")),
				"INSERT INTO ZNCOMPTM (COMP_CODE) VALUES ('C01'), ('C02')",
				"INSERT INTO ZNUSERTM (LOGON_ID, USER_NAME01, COMP_CODE, DEPT_CODE, ACTIVE_BIT) VALUES ('bob', 'Bob', 'C01', 'D10', true), ('carol', 'Carol', 'C02', 'D77', true)");
			_Page.NewSession();
		}

		// the page as logonId signs in, with the fields "name=value" given
		protected static string Get(string logonId, params string[] fields)
		{
			// Only the part after the first '=' is escaped. For example, "LOGON_ID= dave " becomes
			// "LOGON_ID=%20dave%20". A field without '=' gets its whole text escaped.
			return _Page.Request(logonId, string.Join("&", fields.Select(f => f.Substring(0, f.IndexOf('=') + 1) + Uri.EscapeDataString(f.Substring(f.IndexOf('=') + 1)))));
		}

		protected static string Field(string html, string name)
		{
			// The regex needs the name and value attributes next to each other in that order, as
			// Render writes them. No match gives "", and entities are decoded.
			return WebUtility.HtmlDecode(Regex.Match(html, "name=\"" + name + "\" value=\"([^\"]*)\"").Groups[1].Value);
		}

		protected static void Sql(params string[] statements)
		{
			StreamContext trans = new StreamContext("IXLELIN");
			// Execute writes through a check that throws unless the context is writeable.
			trans.Writeable = true;
			foreach (string sql in statements) trans.Execute(sql);
			// Close rolls back whatever is not committed, so the commit must come first.
			trans.Commit();
			trans.Close();
		}

		// the first column of the first row, null where there is none
		protected static string Value(string sql)
		{
			StreamContext trans = new StreamContext("IXLELIN");
			QueryRows rows = new QueryRows(trans);
			rows.CommandText = sql;
			rows.Open();
			// A SQL NULL in the first row converts to "", so null means only that there was no
			// row.
			string value = rows.EOF ? null : Convert.ToString(rows[0]);
			trans.Close();
			return value;
		}
	}
}
