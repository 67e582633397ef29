/*
 * Spliter parses a separated name=value text into an XEventData, optionally Base64-decoding each
 * part first. ZZGeneral wraps Base64 encoding and a null-or-empty test, and ZZTrace writes
 * timestamped lines to standard error.
 */
using System;
using System.Text;
using Ixlelin.Framework.Business;

namespace Ixlelin.Framework.Util
{
	// reads "name=value|name=value" (each part Base64 when DecodeBase64)
	public class Spliter
	{
		private string _Text;
		private XEventData _Values = new XEventData();
		public char Separator { get; set; } = '|';
		public char Separatorb { get; set; } = '=';
		public bool DecodeBase64 { get; set; }

		public Spliter(string text)
		{
			_Text = text ?? "";
		}

		/// <summary>
		/// Split must run before the indexer returns any value. A part with no '=', or one that
		/// starts with it, is skipped, and a later duplicate name overwrites an earlier one. A
		/// value keeps any further '=': "a=1|b=x=y" gives a as "1" and b as "x=y".
		/// </summary>
		public void Split()
		{
			foreach (string sPart in _Text.Split(Separator))
			{
				// With DecodeBase64 set, each part is decoded before it is split at '=', and a
				// part that isn't valid Base64 makes Convert throw a FormatException.
				string sPair = DecodeBase64 ? Encoding.UTF8.GetString(Convert.FromBase64String(sPart)) : sPart;
				int ii = sPair.IndexOf(Separatorb);
				if (ii > 0) _Values[sPair.Substring(0, ii)] = sPair.Substring(ii + 1);
			}
		}

		// null for a name not there
		public string this[string name]
		{
			get { return _Values[name]; }
		}
	}

	public static class ZZGeneral
	{
		public static string Base64Encoder(string text)
		{
			return Convert.ToBase64String(Encoding.UTF8.GetBytes(text));
		}

		public static bool IsNullOrEmpty(this string text)
		{
			return string.IsNullOrEmpty(text);
		}
	}

	// writes to the standard error, the host's log
	public static class ZZTrace
	{
		public static bool IXLELIN_DEBUG_LOG = false;

		public static void Debug(string file, string text)
		{
			// Nothing is written unless IXLELIN_DEBUG_LOG is true, whereas Error below always
			// writes.
			if (IXLELIN_DEBUG_LOG) Console.Error.WriteLine(DateTime.Now.ToString("s") + " " + file + " " + text);
		}

		public static void Error(string file, Exception exception)
		{
			Console.Error.WriteLine(DateTime.Now.ToString("s") + " " + file + " " + exception);
		}
	}
}
