/*
 * ZZPanels stores text under a key made of the panel and name joined by a dot, and reads a pair
 * never set as an empty string rather than null. getVContexts returns the same value as the
 * two-part indexer.
 */
using System.Collections.Generic;

namespace Ixlelin.Framework
{
	public class ZZCaptions
	{
	}

	// the panels' contexts, kept in the session across requests
	public class ZZPanels
	{
		private Dictionary<string, string> _Contexts = new Dictionary<string, string>();

		public string this[string panel, string name]
		{
			get
			{
				string value;
				return _Contexts.TryGetValue(panel + "." + name, out value) ? value : "";
			}
			set { _Contexts[panel + "." + name] = value; }
		}

		public string getVContexts(string panel, string name)
		{
			return this[panel, name];
		}
	}
}

namespace Ixlelin.Framework.UI
{
	public class WebLookup
	{
	}

	public class WebOption
	{
	}

	public class WebCellsPanel
	{
		public string VIEW_STATUS { get; set; }
	}
}
