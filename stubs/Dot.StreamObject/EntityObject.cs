// Dot.StreamObject replacement: entity base, column mapping and the rule exception,
// written from what the Ixlelin pages call.
using System;

namespace Dot.StreamObject
{
	public class EntityObject
	{
		// true once the row was read from (or written to) the database
		public bool Verified { get; set; }
	}

	[AttributeUsage(AttributeTargets.Property)]
	public class AttributeMapping : Attribute
	{
		public string Name { get; set; }
		public string TableName { get; set; }
		public string ColumnName { get; set; }
		// the column is part of the table's key
		public bool PrimaryKey { get; set; }
	}

	public class LogisticException : Exception
	{
		public string Name { get; private set; }
		public string Logistic { get; private set; }
		public string Refx { get; private set; }

		public LogisticException(string name, string logistic, string refx) : base(name + " " + logistic + " " + refx)
		{
			Name = name;
			Logistic = logistic;
			Refx = refx;
		}
	}
}
