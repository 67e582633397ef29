using System.Collections.Generic;
using Dot.StreamObject;

namespace Ixlelin.Framework.Business
{
	// the event handed to a business object
	public class XEventArgs
	{
		public string UDEF_CODE { get; set; } = "";
		public string Events { get; set; } = "";
		public string STATUS_CODE { get; set; } = "";
		public string Sender { get; set; } = "";
		// rows at most
		public int Top { get; set; } = 1;
		public XEventData Data { get; private set; } = new XEventData();
	}

	// name to text; a name never set reads as null
	public class XEventData : Dictionary<string, string>
	{
		public new string this[string name]
		{
			get
			{
				string value;
				TryGetValue(name, out value);
				return value;
			}
			set { base[name] = value; }
		}
	}

	public class BLogic
	{
		public StreamContext Trans { get; set; }
		public object ZZLiveBlock { get; set; }
		public string ZZLOGON_ID { get; set; } = "";
	}
}
