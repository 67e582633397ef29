// Dot.StreamObject replacement: a plain SQL query read in whole (QueryRows),
// and the result table of a search (Wxf).
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Npgsql;

namespace Dot.StreamObject
{
	public class QueryRows
	{
		private StreamContext _Trans;
		private List<object[]> _Rows = new List<object[]>();
		private string[] _Names;
		private int _Position;
		public string CommandText { get; set; }
		// rows at most; 0 for all
		public int Top { get; set; }

		public QueryRows(StreamContext trans)
		{
			_Trans = trans;
		}

		// reads the rows at once, so that the connection is free while they are walked
		public void Open()
		{
			_Rows.Clear();
			_Position = 0;
			using (NpgsqlDataReader reader = _Trans.Command(CommandText).ExecuteReader())
			{
				_Names = Enumerable.Range(0, reader.FieldCount).Select(reader.GetName).ToArray();
				while ((Top <= 0 || _Rows.Count < Top) && reader.Read())
				{
					object[] row = new object[reader.FieldCount];
					reader.GetValues(row);
					_Rows.Add(row);
				}
			}
		}

		public bool EOF
		{
			get { return _Position >= _Rows.Count; }
		}

		public void MoveNext()
		{
			_Position++;
		}

		public void Close()
		{
			_Rows.Clear();
		}

		public object this[int index]
		{
			get { return _Rows[_Position][index]; }
		}

		public string getValue(string column)
		{
			object value = _Rows[_Position][Array.FindIndex(_Names, name => string.Equals(name, column, StringComparison.OrdinalIgnoreCase))];
			return value is DBNull ? "" : Convert.ToString(value);
		}
	}

	public class Wxf
	{
		private DataRow _Row;
		// the rows kept: one column each declared attribute, and PK_DATA
		public DataTable Table { get; private set; } = new DataTable();

		public void XDeclareStart()
		{
			Table = new DataTable();
		}

		public void XDeclare(AttributeMapping attribute)
		{
			Table.Columns.Add(attribute.Name, typeof(object));
		}

		public void XDeclareFinal()
		{
			Table.Columns.Add("PK_DATA", typeof(string));
		}

		public void AddNew()
		{
			_Row = Table.NewRow();
		}

		public object this[string name]
		{
			set { _Row[name] = value; }
		}

		public string PK_DATA
		{
			set { _Row["PK_DATA"] = value; }
		}

		public void Update()
		{
			Table.Rows.Add(_Row);
		}
	}
}
