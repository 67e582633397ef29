/*
 * Runs one web request through a page: ProcessRequest calls OnInit, then Process, then Render, and
 * finally flushes the writer onto the response. Process splits ZZEventArgs at '/' and calls the
 * matching virtual handler, which derived pages override.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using Dot.StreamObject;

namespace Ixlelin.Framework
{
	// the base of a page: the web host calls OnInit, Process and Render for each request
	public class BaseAction : IHttpHandler, IRequiresSessionState
	{
		/// <summary>
		/// Only these codes reach OnRetrieve. For example, RETRIEVE/FOO matches none of the other
		/// actions either and ends up as OnUserDef("RETRIEVE", "FOO").
		/// </summary>
		private static readonly string[] RETRIEVE_CODES = { "FIRST", "LAST", "NEXT", "PREV", "CANCEL", "LOOKUP", "PICKUP", "ACTIVETAB" };
		public StreamContext Trans { get; set; }
		public string DbName { get; set; }
		// the page's event: ACTION or ACTION/CODE, such as RETRIEVE/FIRST
		public string ZZEventArgs { get; set; }
		public string ZZVIEW_STATUS_CODE { get; set; }

		public virtual void OnInit(HttpContext objHttpContext) { }
		public virtual void Render(HtmlTextWriter objTextWriter) { }
		public virtual void OnRetrieve(string cDefined_Code) { }
		public virtual void OnDefault() { }
		public virtual void OnUpdate() { }
		public virtual void OnAddNew() { }
		public virtual void OnDelete() { }
		public virtual void OnUserDef(string cAction_Code, string cDefined_Code) { }

		public virtual void Process()
		{
			// A null or empty event splits into one empty action, so no handler runs. "A/B/C"
			// gives action A and code B, and C is dropped.
			string[] arEvent = (ZZEventArgs ?? "").Split('/');
			string cAction_Code = arEvent[0];
			string cDefined_Code = arEvent.Length > 1 ? arEvent[1] : "";
			if (cAction_Code == "RETRIEVE" && Array.IndexOf(RETRIEVE_CODES, cDefined_Code) >= 0) OnRetrieve(cDefined_Code);
			else if (cAction_Code == "ADDNEW") OnAddNew();
			else if (cAction_Code == "UPDATE") OnUpdate();
			else if (cAction_Code == "DELETE") OnDelete();
			else if (cAction_Code == "DEFAULT") OnDefault();
			else if (cAction_Code != "") OnUserDef(cAction_Code, cDefined_Code);
		}

		public bool IsReusable
		{
			// False tells the host not to reuse this instance, so per-request values such as
			// ZZEventArgs don't carry over into the next request.
			get { return false; }
		}

		public void ProcessRequest(HttpContext objHttpContext)
		{
			OnInit(objHttpContext);
			Process();
			HtmlTextWriter objTextWriter = new HtmlTextWriter(objHttpContext.Response.Output);
			Render(objTextWriter);
			objTextWriter.Flush();
		}
	}
}
