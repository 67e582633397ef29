// Dot.StreamObject replacement: one connection and one transaction on PostgreSQL (Npgsql),
// and the entity reads and writes built from the entities' AttributeMapping attributes.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Reflection;
using Npgsql;

namespace Dot.StreamObject
{
	public class StreamContext
	{
		private NpgsqlConnection _Connection;
		private NpgsqlTransaction _Transaction;
		public bool Writeable { get; set; }

		public StreamContext(string dbName)
		{
			_Connection = new NpgsqlConnection(ConfigurationManager.ConnectionStrings[dbName].ConnectionString);
			_Connection.Open();
			_Transaction = _Connection.BeginTransaction();
		}

		public void Commit()
		{
			_Transaction.Commit();
			_Transaction = _Connection.BeginTransaction();
		}

		public void RollBack()
		{
			_Transaction.Rollback();
			_Transaction = _Connection.BeginTransaction();
		}

		// what was not committed is rolled back
		public void Close()
		{
			_Connection.Close();
		}

		public int Execute(string sql)
		{
			return Write(Command(sql));
		}

		public void RetrieveEntity(EntityObject entity)
		{
			entity.Verified = false;
			Select(KeyCriteria(entity), () => entity);
		}

		public EntityObject RetrieveEntity(CriteriaRetrieve criteria)
		{
			return RetrieveEntitys(criteria).FirstOrDefault();
		}

		public List<EntityObject> RetrieveEntitys(CriteriaRetrieve criteria)
		{
			return Select(criteria, () => (EntityObject)Activator.CreateInstance(criteria.EntityType));
		}

		public List<T> RetrieveEntitys<T>(CriteriaRetrieve criteria) where T : EntityObject
		{
			return Select(criteria, () => (T)Activator.CreateInstance(criteria.EntityType));
		}

		// update where the entity was read, else insert
		public void SaveChanges(EntityObject entity)
		{
			PropertyInfo[] columns = Columns(entity.GetType());
			NpgsqlCommand cmd = Command("");
			if (entity.Verified)
			{
				cmd.CommandText = "UPDATE " + Map(columns[0]).TableName + " SET "
					+ string.Join(", ", columns.Select(p => Map(p).ColumnName + " = " + Parameter(cmd, p.GetValue(entity))))
					+ " WHERE " + KeyCriteria(entity).Where.ToSql(cmd);
			}
			else
			{
				cmd.CommandText = "INSERT INTO " + Map(columns[0]).TableName + " (" + string.Join(", ", columns.Select(p => Map(p).ColumnName))
					+ ") VALUES (" + string.Join(", ", columns.Select(p => Parameter(cmd, p.GetValue(entity)))) + ")";
			}
			Write(cmd);
			entity.Verified = true;
		}

		public void DeleteEntity(EntityObject entity)
		{
			NpgsqlCommand cmd = Command("");
			cmd.CommandText = "DELETE FROM " + Map(Columns(entity.GetType())[0]).TableName + " WHERE " + KeyCriteria(entity).Where.ToSql(cmd);
			Write(cmd);
		}

		internal NpgsqlCommand Command(string sql)
		{
			return new NpgsqlCommand(sql, _Connection, _Transaction);
		}

		internal static string Parameter(NpgsqlCommand cmd, object value)
		{
			string name = "@p" + cmd.Parameters.Count;
			cmd.Parameters.AddWithValue(name, value ?? DBNull.Value);
			return name;
		}

		private int Write(NpgsqlCommand cmd)
		{
			if (!Writeable) throw new InvalidOperationException("StreamContext is not writeable");
			return cmd.ExecuteNonQuery();
		}

		private static AttributeMapping Map(PropertyInfo property)
		{
			return (AttributeMapping)Attribute.GetCustomAttribute(property, typeof(AttributeMapping));
		}

		private static PropertyInfo[] Columns(Type entityType)
		{
			return entityType.GetProperties().Where(p => Map(p) != null).ToArray();
		}

		private static CriteriaRetrieve KeyCriteria(EntityObject entity)
		{
			CriteriaRetrieve criteria = new CriteriaRetrieve(entity.GetType());
			Condition condition = criteria.NewCondition();
			foreach (PropertyInfo p in Columns(entity.GetType()).Where(p => Map(p).PrimaryKey))
			{
				condition.Equals(Map(p).ColumnName, p.GetValue(entity));
			}
			return criteria;
		}

		// each row read into the entity that create gives
		private List<T> Select<T>(CriteriaRetrieve criteria, Func<T> create) where T : EntityObject
		{
			PropertyInfo[] columns = Columns(criteria.EntityType);
			NpgsqlCommand cmd = Command("");
			cmd.CommandText = "SELECT " + string.Join(", ", columns.Select(p => Map(p).ColumnName)) + " FROM " + Map(columns[0]).TableName + criteria.ToSql(cmd);
			List<T> arEntitys = new List<T>();
			using (NpgsqlDataReader reader = cmd.ExecuteReader())
			{
				while (reader.Read())
				{
					T entity = create();
					for (int ii = 0; ii < columns.Length; ii++)
					{
						Type type = columns[ii].PropertyType;
						columns[ii].SetValue(entity, !reader.IsDBNull(ii) ? reader.GetValue(ii) : type == typeof(string) ? "" : Activator.CreateInstance(type));
					}
					entity.Verified = true;
					arEntitys.Add(entity);
				}
			}
			return arEntitys;
		}
	}

	public class CriteriaRetrieve
	{
		private List<string> _OrderBy = new List<string>();
		internal Type EntityType;
		internal Condition Where = new Condition();
		// rows at most; 0 for all
		public int Top { get; set; }

		public CriteriaRetrieve(Type entityType)
		{
			EntityType = entityType;
		}

		public Condition NewCondition()
		{
			return Where = new Condition();
		}

		public void OrderBy(string column, bool ascending)
		{
			_OrderBy.Add(column + (ascending ? " ASC" : " DESC"));
		}

		internal string ToSql(NpgsqlCommand cmd)
		{
			string where = Where.ToSql(cmd);
			return (where == "" ? "" : " WHERE " + where)
				+ (_OrderBy.Count == 0 ? "" : " ORDER BY " + string.Join(", ", _OrderBy))
				+ (Top > 0 ? " LIMIT " + Top : "");
		}
	}

	// Its own terms are AND'ed; its sub-conditions are OR'ed together and AND'ed with its terms.
	public class Condition
	{
		private List<string> _Terms = new List<string>();
		private List<object> _Values = new List<object>();
		private List<Condition> _Conditions = new List<Condition>();

		public void Equals(string column, object value)
		{
			Add(column, " = ", value);
		}

		public void GreaterThan(string column, object value)
		{
			Add(column, " > ", value);
		}

		public void LessThan(string column, object value)
		{
			Add(column, " < ", value);
		}

		// the lookup match: '*' stands for any characters
		public void Expression(string column, string text)
		{
			Add(column, " LIKE ", text.Replace('*', '%'));
		}

		public Condition NewCondition()
		{
			Condition condition = new Condition();
			_Conditions.Add(condition);
			return condition;
		}

		// an empty column name adds nothing
		private void Add(string column, string op, object value)
		{
			if (column == "") return;
			_Terms.Add(column + op);
			_Values.Add(value);
		}

		internal string ToSql(NpgsqlCommand cmd)
		{
			List<string> arParts = _Terms.Select((term, ii) => term + StreamContext.Parameter(cmd, _Values[ii])).ToList();
			string any = string.Join(" OR ", _Conditions.Select(c => c.ToSql(cmd)).Where(s => s != ""));
			if (any != "") arParts.Add("(" + any + ")");
			return string.Join(" AND ", arParts);
		}
	}
}
