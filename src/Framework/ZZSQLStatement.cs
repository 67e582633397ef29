/*
 * ZZSQLStatement reads a query code's column list from ZNQRYTBM into a fresh ZZQLite, whose Make
 * turns those columns and any added where clauses into one SELECT text. ZZCOLUMN asks the
 * PostgreSQL catalog whether a column is in its table's primary key and caches each answer per
 * instance.
 */
using System.Collections.Generic;
using System.Linq;
using Dot.StreamObject;
using Ixlelin.Framework.Util;

namespace Ixlelin.Framework
{
	// a query of ZNQRYTBM: its columns in SEQ_NO order
	public class ZZSQLStatement
	{
		public StreamContext Trans { get; set; }
		public string UID_CODE { get; set; }
		public object ZZLiveBlock { get; set; }
		// rows at most
		public int Restrict { get; set; }
		public ZZQLite oZZQLite { get; private set; }

		public void Process(string queryCode)
		{
			// Restrict is copied here, so it must be set before Process is called. Each call
			// replaces oZZQLite, which drops any where clauses added to the earlier one.
			oZZQLite = new ZZQLite { Restrict = Restrict };
			QueryRows qrsQuery = new QueryRows(Trans);
			// Single quotes in the query code are doubled so that the value stays inside its SQL
			// literal.
			qrsQuery.CommandText = "SELECT TABLE_NAME, COLUMN_NAME FROM ZNQRYTBM WHERE QUERY_CODE='" + queryCode.Replace("'", "''") + "' ORDER BY SEQ_NO";
			qrsQuery.Open();
			while (!qrsQuery.EOF)
			{
				string sColumn = qrsQuery.getValue("COLUMN_NAME");
				// Name is also set to the column name, and the rows' SEQ_NO order becomes the
				// order of the select list.
				oZZQLite.AttributeMappings.Add(new AttributeMapping { Name = sColumn, TableName = qrsQuery.getValue("TABLE_NAME"), ColumnName = sColumn });
				qrsQuery.MoveNext();
			}
			qrsQuery.Close();
		}
	}

	public class ZZQLite
	{
		private List<string> _Where = new List<string>();
		public int Restrict { get; set; }
		public List<AttributeMapping> AttributeMappings { get; private set; } = new List<AttributeMapping>();
		public string SQLStatement { get; private set; }

		// column = value; nothing where either is empty
		public void AddXWhereClause(string _, string column, string value)
		{
			// Single quotes in the value are doubled, so it's becomes 'it''s'.
			if (!column.IsNullOrEmpty() && !value.IsNullOrEmpty()) _Where.Add(column + " = '" + value.Replace("'", "''") + "'");
		}

		public void Make()
		{
			// Example: mappings A.X, A.Y and B.Z, with Restrict 10 and one clause, give SELECT
			// A.X, A.Y, B.Z FROM A, B WHERE ... LIMIT 10. Each table is listed once in FROM.
			SQLStatement = "SELECT " + string.Join(", ", AttributeMappings.Select(x => x.TableName + "." + x.ColumnName))
				+ " FROM " + string.Join(", ", AttributeMappings.Select(x => x.TableName).Distinct())
				+ (_Where.Count == 0 ? "" : " WHERE " + string.Join(" AND ", _Where))
				+ (Restrict > 0 ? " LIMIT " + Restrict : "");
		}
	}

	// the database's description of a column
	public class ZZCOLUMN
	{
		private Dictionary<string, bool> _PK_COLUMN_BITs = new Dictionary<string, bool>();
		public StreamContext Trans { get; set; }
		// the column is in the table's primary key
		public bool PK_COLUMN_BIT { get; private set; }

		// each column is looked up once
		public void getDefault(string table, string column)
		{
			bool bPK_COLUMN;
			// The cache key is the table and column exactly as passed, so the same column written
			// in another letter case is queried again.
			if (_PK_COLUMN_BITs.TryGetValue(table + "." + column, out bPK_COLUMN))
			{
				PK_COLUMN_BIT = bPK_COLUMN;
				return;
			}
			QueryRows qrsKey = new QueryRows(Trans);
			// The ::regclass cast resolves the table name, and PostgreSQL raises an error for a
			// table it can't find. lower() compares the column in lower case, and any returned row
			// means the column is in the primary key.
			qrsKey.CommandText = "SELECT a.attname FROM pg_index i JOIN pg_attribute a ON a.attrelid = i.indrelid AND a.attnum = ANY(i.indkey)"
				+ " WHERE i.indisprimary AND i.indrelid = '" + table.Replace("'", "''") + "'::regclass AND a.attname = lower('" + column.Replace("'", "''") + "')";
			qrsKey.Open();
			// The answer is cached here, so a later call for the same pair skips the query.
			PK_COLUMN_BIT = _PK_COLUMN_BITs[table + "." + column] = !qrsKey.EOF;
			qrsKey.Close();
		}
	}
}
