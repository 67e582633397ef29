/*
 * Carries one request of program UID02107A between the browser and UID02107AE. OnInit must run
 * first: it keeps the request, reads the posted control fields and the logon user, and attaches
 * the session's ZZPanels. setValue then copies the posted record fields into Entity, and getValue
 * writes the stage, view status and LOGON_ID into ZZPanels. Render writes Entity, the Exceptions
 * and the control fields back as one form. Its buttons and hidden inputs post the same field names
 * on the next request, so the values survive from one request to the next.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using Dot.StreamObject;
using Ixlelin.Framework;

namespace Ixlelin.UserPanel
{
	// the view of UID02107A: reads the request into the entity and renders one HTML form
	public class UID02107AV
	{
		/// <summary>
		/// Each entry must be a public string property of UID02107AE, because setValue and Render
		/// find it by reflection and Render casts its value to string. The order here is the order
		/// of the inputs and of the lookup options.
		/// </summary>
		private static readonly string[] TEXT_FIELDS = { "LOGON_ID", "USER_NAME01", "ALIAS_NAME", "ROLE_CODE", "COMP_CODE", "DEPT_CODE",
			"ACCESS_CODE1", "ACCESS_CODE4", "ACCESS_CODE2", "ACCESS_CODE5", "ACCESS_CODE3", "ACCESS_CODE6" };
		/// <summary>
		/// These are rendered read-only and setValue never reads them back, so they reach the page
		/// only from Entity.
		/// </summary>
		private static readonly string[] AUDIT_FIELDS = { "UZADD_DATE", "UZADD_USER", "UZCHG_DATE", "UZCHG_USER" };
		/// <summary>
		/// The entries come in pairs: the posted ZZEventArgs value, then the caption. Render reads
		/// BUTTONS[ii + 1], so the length must stay even; the 20 entries give 10 buttons.
		/// </summary>
		private static readonly string[] BUTTONS = { "RETRIEVE/FIRST", "First", "RETRIEVE/PREV", "Prev", "RETRIEVE/NEXT", "Next", "RETRIEVE/LAST", "Last",
			"RETRIEVE/LOOKUP", "Lookup", "RETRIEVE/CANCEL", "Cancel", "DEFAULT", "Default", "ADDNEW", "Add", "UPDATE", "Update", "DELETE", "Delete" };
		/// <summary>
		/// This is null until OnInit runs, and Posted, and so setValue, need it.
		/// </summary>
		private HttpRequest _Request;

		public UID02107AE Entity { get; set; } = new UID02107AE();
		public List<LogisticException> Exceptions { get; set; } = new List<LogisticException>();
		// the name of the connection string in web.config
		public string DbName { get; set; } = "IXLELIN";
		/// <summary>
		/// This is the event the clicked button posts, such as "RETRIEVE/NEXT".
		/// </summary>
		public string ZZEventArgs { get; set; }
		/// <summary>
		/// This comes back from the hidden input that Render fills with Entity.PK_DATA.
		/// </summary>
		public string ZZEventOpts { get; set; }
		public string ZZEventStatus { get; set; }
		public string ZZEventStage { get; set; }
		public string ZZVIEW_STATUS_CODE { get; set; }
		/// <summary>
		/// OnInit copies ZZEventStage into this, and Render writes it back as the hidden
		/// ZZEventStage, so the stage is carried from one post to the next.
		/// </summary>
		public string ZZVIEW_STAGEU_CODE { get; set; }
		public string ZZLookup { get; set; }
		public string ZZWebOption { get; set; }
		public string ZZLOGON_ID { get; set; }
		public object ZZLiveBlock { get; set; }
		public ZZPanels ZZPanels { get; set; }

		public void OnInit(HttpContext objHttpContext)
		{
			_Request = objHttpContext.Request;
			ZZLiveBlock = objHttpContext;
			// A request without REMOTE_USER gets the logon id "".
			ZZLOGON_ID = _Request.ServerVariables["REMOTE_USER"] ?? "";
			ZZEventArgs = Posted("ZZEventArgs");
			ZZEventOpts = Posted("ZZEventOpts");
			ZZEventStatus = Posted("ZZEventStatus");
			ZZEventStage = Posted("ZZEventStage");
			ZZVIEW_STATUS_CODE = Posted("ZZVIEW_STATUS_CODE");
			ZZVIEW_STAGEU_CODE = ZZEventStage;
			ZZLookup = Posted("ZZLookup");
			ZZWebOption = Posted("ZZWebOption");
			ZZPanels = objHttpContext.Session["ZZPanels"] as ZZPanels;
			// Only the first request of a session creates the panels, and later requests reuse the
			// stored object, so what getValue writes outlives the request.
			if (ZZPanels == null) objHttpContext.Session["ZZPanels"] = ZZPanels = new ZZPanels();
		}

		private string Posted(string name)
		{
			// The form wins over the query string. A name found in neither gives "", so no caller
			// ever sees null.
			return _Request.Form[name] ?? _Request.QueryString[name] ?? "";
		}

		// the posted fields into Entity
		public void setValue()
		{
			foreach (string name in TEXT_FIELDS)
			{
				typeof(UID02107AE).GetProperty(name).SetValue(Entity, Posted(name));
			}
			DateTime dValue;
			// Empty or unreadable text gives the default DateTime, which ToDate renders as "", so
			// a blank date stays blank across a post.
			Entity.ACTIVE_FM = DateTime.TryParse(Posted("ACTIVE_FM"), out dValue) ? dValue : new DateTime();
			Entity.ACTIVE_TO = DateTime.TryParse(Posted("ACTIVE_TO"), out dValue) ? dValue : new DateTime();
			// A browser posts a checkbox only when it is checked, so any non-empty value, such as
			// the "YES" that Render sets, counts as true.
			Entity.ACTIVE_BIT = Posted("ACTIVE_BIT") != "";
		}

		// keeps what ACTIVETAB brings back
		public void getValue()
		{
			// These are kept in the session's ZZPanels under the program code "UID02107A".
			ZZPanels["UID02107A", "stage"] = ZZVIEW_STAGEU_CODE;
			ZZPanels["UID02107A", "view_status"] = ZZVIEW_STATUS_CODE;
			ZZPanels["UID02107A", "XLOGON_ID"] = Entity.LOGON_ID;
		}

		public void Render(HtmlTextWriter objTextWriter)
		{
			objTextWriter.Write("<!DOCTYPE html>\n<html><head><title>UID02107A</title></head><body>\n<form method=\"post\" action=\"UID02107A.aspx\">\n");
			foreach (LogisticException oZZLogisticException in Exceptions)
			{
				// Each exception becomes one paragraph: its Name, Logistic and Refx, each encoded.
				objTextWriter.Write("<p class=\"exception\">" + Html(oZZLogisticException.Name) + " " + Html(oZZLogisticException.Logistic) + " " + Html(oZZLogisticException.Refx) + "</p>\n");
			}
			foreach (string name in TEXT_FIELDS)
			{
				Field(objTextWriter, name, "name=\"" + name + "\" value=\"" + Html((string)typeof(UID02107AE).GetProperty(name).GetValue(Entity)) + "\"");
			}
			Field(objTextWriter, "ACTIVE_FM", "name=\"ACTIVE_FM\" value=\"" + ToDate(Entity.ACTIVE_FM) + "\"");
			Field(objTextWriter, "ACTIVE_TO", "name=\"ACTIVE_TO\" value=\"" + ToDate(Entity.ACTIVE_TO) + "\"");
			// The checkbox posts "YES" only when it is checked, which matches how setValue reads
			// ACTIVE_BIT.
			Field(objTextWriter, "ACTIVE_BIT", "type=\"checkbox\" name=\"ACTIVE_BIT\" value=\"YES\"" + (Entity.ACTIVE_BIT ? " checked" : ""));
			foreach (string name in AUDIT_FIELDS)
			{
				Field(objTextWriter, name, "name=\"" + name + "\" value=\"" + Html((string)typeof(UID02107AE).GetProperty(name).GetValue(Entity)) + "\" readonly");
			}
			// The select offers each TEXT_FIELDS name and ZZLOOKUP_ANY_COLUMN, and the posted
			// ZZWebOption stays selected.
			objTextWriter.Write("<p><input name=\"ZZLookup\" value=\"" + Html(ZZLookup) + "\"> <select name=\"ZZWebOption\">");
			foreach (string name in TEXT_FIELDS)
			{
				Option(objTextWriter, name, name);
			}
			Option(objTextWriter, "ZZLOOKUP_ANY_COLUMN", "any column");
			objTextWriter.Write("</select></p>\n<p>");
			for (int ii = 0; ii < BUTTONS.Length; ii += 2)
			{
				// Each button submits the form with ZZEventArgs set to its value. For example,
				// Next posts ZZEventArgs=RETRIEVE/NEXT.
				objTextWriter.Write("<button name=\"ZZEventArgs\" value=\"" + BUTTONS[ii] + "\">" + BUTTONS[ii + 1] + "</button> ");
			}
			// ZZVIEW_STATUS_CODE is written twice, as ZZEventStatus and as ZZVIEW_STATUS_CODE, and
			// both are read back in OnInit.
			objTextWriter.Write("</p>\n<input type=\"hidden\" name=\"ZZEventOpts\" value=\"" + Html(Entity.PK_DATA) + "\">"
				+ "<input type=\"hidden\" name=\"ZZEventStatus\" value=\"" + Html(ZZVIEW_STATUS_CODE) + "\">"
				+ "<input type=\"hidden\" name=\"ZZEventStage\" value=\"" + Html(ZZVIEW_STAGEU_CODE) + "\">"
				+ "<input type=\"hidden\" name=\"ZZVIEW_STATUS_CODE\" value=\"" + Html(ZZVIEW_STATUS_CODE) + "\">\n</form></body></html>\n");
		}

		private static void Field(HtmlTextWriter objTextWriter, string label, string attributes)
		{
			// The callers build the attributes with their values already encoded; the label is
			// written as it comes.
			objTextWriter.Write("<p><label>" + label + " <input " + attributes + "></label></p>\n");
		}

		private void Option(HtmlTextWriter objTextWriter, string value, string text)
		{
			// The value and the text come only from TEXT_FIELDS and the fixed any-column entry,
			// and they are written without encoding.
			objTextWriter.Write("<option value=\"" + value + "\"" + (value == ZZWebOption ? " selected" : "") + ">" + text + "</option>");
		}

		private static string Html(string text)
		{
			return HttpUtility.HtmlAttributeEncode(text);
		}

		private static string ToDate(DateTime value)
		{
			// The time part is dropped: 31 Jan 2026 14:05 gives "2026-01-31". The default DateTime
			// gives "".
			return value == new DateTime() ? "" : value.ToString("yyyy-MM-dd");
		}
	}
}
