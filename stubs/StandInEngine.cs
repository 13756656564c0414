/*
 * Stand-in for SQL Server (not a real server): runs T-SQL text on a SQLite database. Batches split
 * on GO, statements on ';'. CREATE PROCEDURE / CREATE FUNCTION bodies are kept in the table
 * StandIn_Routines and run with the call's parameters bound; a function call is put in place as a
 * sub-query. Each statement that returns columns gives one result table; the count of changed rows is
 * -1 when no INSERT, UPDATE or DELETE ran, as SQL Server counts. @@IDENTITY is the last id given to a
 * row of a table with an IDENTITY column, NULL before any.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;

namespace SqlServerStandIn
{
    public sealed class StandInEngine
    {
        private readonly SQLiteConnection connection;
        private readonly SQLiteTransaction transaction;

        public StandInEngine(SQLiteConnection connection, SQLiteTransaction transaction)
        {
            this.connection = connection;
            this.transaction = transaction;
        }

        private static readonly Regex routineHead = new Regex(@"^\s*(?:--[^\n]*\n\s*)*CREATE\s+(PROC|PROCEDURE|FUNCTION)\s+(?:dbo\.)?\[?(\w+)\]?\s*\(?(.*?)\)?\s*(?:RETURNS\s+[\w()., ]+?\s+)?AS\s+(.*)$", RegexOptions.IgnoreCase | RegexOptions.Singleline);

        private static readonly Regex routineParam = new Regex(@"(@\w+)\s+[\w]+(?:\s*\([^)]*\))?(?:\s*=\s*('[^']*'|[\w.-]+))?", RegexOptions.IgnoreCase);

        public List<DataTable> Execute(string text, Dictionary<string, object> values, out int changes)
        {
            List<DataTable> results = new List<DataTable>();
            changes = -1;
            foreach (string batch in Regex.Split(text, @"^\s*GO\s*$", RegexOptions.Multiline | RegexOptions.IgnoreCase))
            {
                Match routine = routineHead.Match(batch);
                if (routine.Success)
                {
                    SaveRoutine(routine);
                    continue;
                }
                TSqlRewriter rewriter = new TSqlRewriter(Functions());
                foreach (string statement in TSqlRewriter.SplitStatements(batch))
                {
                    string sql = rewriter.Rewrite(statement);
                    if (sql.Trim().Length == 0)
                    {
                        continue;
                    }
                    sql = InsertColumns(sql);
                    int affected = 0;
                    DataTable table = Run(sql, values, ref affected);
                    if (Regex.IsMatch(sql, @"^\s*(INSERT|UPDATE|DELETE)\b", RegexOptions.IgnoreCase))
                    {
                        changes = Math.Max(changes, 0) + affected;
                    }
                    Match insert = Regex.Match(sql, @"^\s*INSERT\s+INTO\s+(\w+)", RegexOptions.IgnoreCase);
                    if (insert.Success && affected > 0 && Columns(insert.Groups[1].Value).Any(IsIdentity))
                    {
                        values["@StandIn_Identity"] = connection.LastInsertRowId;
                    }
                    if (table != null)
                    {
                        results.Add(table);
                    }
                }
            }
            return results;
        }

        /// <summary>INSERT INTO t VALUES/SELECT names t's columns but its IDENTITY one, which SQL Server skips.</summary>
        private string InsertColumns(string sql)
        {
            Match insert = Regex.Match(sql, @"^\s*INSERT\s+INTO\s+(\w+)\s+(?=VALUES\b|SELECT\b)", RegexOptions.IgnoreCase);
            if (!insert.Success)
            {
                return sql;
            }
            IEnumerable<string> columns = Columns(insert.Groups[1].Value).Where(c => !IsIdentity(c)).Select(c => "[" + c["name"] + "]");
            return sql.Substring(0, insert.Length) + "(" + string.Join(",", columns) + ") " + sql.Substring(insert.Length);
        }

        private IEnumerable<DataRow> Columns(string table)
        {
            int changes = 0;
            return Run("PRAGMA table_info(" + table + ")", null, ref changes).Rows.Cast<DataRow>();
        }

        /// <summary>An IDENTITY column, which the rewriter turns into SQLite's INTEGER PRIMARY KEY.</summary>
        private static bool IsIdentity(DataRow column)
        {
            return System.Convert.ToInt64(column["pk"]) == 1 && "INTEGER".Equals(column["type"] as string, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>Runs stored procedure <paramref name="name"/> with the given parameters.</summary>
        public List<DataTable> Call(string name, Dictionary<string, object> values, out int changes)
        {
            string[] routine = Routine(name.Replace("dbo.", "").Trim('[', ']'));
            if (routine == null)
            {
                throw new InvalidOperationException("Could not find stored procedure '" + name + "'.");
            }
            Dictionary<string, object> bound = Bind(routine[1], values);
            return Execute(routine[2], bound, out changes);
        }

        private static Dictionary<string, object> Bind(string declared, Dictionary<string, object> values)
        {
            Dictionary<string, object> bound = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
            foreach (Match m in routineParam.Matches(declared))
            {
                object value;
                if (!values.TryGetValue(m.Groups[1].Value, out value))
                {
                    // A parameter the caller leaves out gets its declared default, kept as text,
                    // or NULL when none is declared, and values for names the routine does not
                    // declare are dropped; SQL Server instead raises an error for a missing
                    // parameter that has no default and for an unknown one.
                    value = m.Groups[2].Success && !m.Groups[2].Value.Equals("NULL", StringComparison.OrdinalIgnoreCase) ? (object)m.Groups[2].Value.Trim('\'') : DBNull.Value;
                }
                bound[m.Groups[1].Value] = value;
            }
            return bound;
        }

        private void EnsureRoutineTable()
        {
            int changes = 0;
            Run("CREATE TABLE IF NOT EXISTS StandIn_Routines (Name TEXT PRIMARY KEY COLLATE NOCASE, Params TEXT, Body TEXT, Kind TEXT)", null, ref changes);
        }

        private void SaveRoutine(Match routine)
        {
            EnsureRoutineTable();
            string body = Regex.Replace(routine.Groups[4].Value.Trim(), @"^BEGIN\b(.*)\bEND;?$", "$1", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            int changes = 0;
            // INSERT OR REPLACE lets a second CREATE for the same name overwrite the first,
            // whereas SQL Server refuses to create an object whose name already exists.
            Run("INSERT OR REPLACE INTO StandIn_Routines (Name, Params, Body, Kind) VALUES (@n, @p, @b, @k)", new Dictionary<string, object>
            {
                { "@n", routine.Groups[2].Value }, { "@p", routine.Groups[3].Value }, { "@b", body }, { "@k", routine.Groups[1].Value.ToUpperInvariant() }
            }, ref changes);
        }

        private string[] Routine(string name)
        {
            EnsureRoutineTable();
            int changes = 0;
            DataTable table = Run("SELECT Name, Params, Body FROM StandIn_Routines WHERE Name = @n", new Dictionary<string, object> { { "@n", name } }, ref changes);
            return table.Rows.Count == 0 ? null : new[] { (string)table.Rows[0][0], (string)table.Rows[0][1], (string)table.Rows[0][2] };
        }

        /// <summary>The functions kept in StandIn_Routines: name, parameter names, returned expression.</summary>
        private Dictionary<string, Tuple<string[], string>> Functions()
        {
            Dictionary<string, Tuple<string[], string>> functions = new Dictionary<string, Tuple<string[], string>>(StringComparer.OrdinalIgnoreCase);
            int changes = 0;
            DataTable exists = Run("SELECT name FROM sqlite_master WHERE name = 'StandIn_Routines'", null, ref changes);
            if (exists.Rows.Count == 0)
            {
                return functions;
            }
            foreach (DataRow row in Run("SELECT Name, Params, Body FROM StandIn_Routines WHERE Kind = 'FUNCTION'", null, ref changes).Rows)
            {
                string[] names = routineParam.Matches((string)row[1]).Cast<Match>().Select(m => m.Groups[1].Value).ToArray();
                // Only the text after a leading RETURN is kept, and it is used as one expression,
                // whereas a SQL Server function may have a body of several statements.
                string body = Regex.Replace((string)row[2], @"^\s*RETURN\s*", "", RegexOptions.IgnoreCase).Trim().TrimEnd(';');
                functions[(string)row[0]] = Tuple.Create(names, body);
            }
            return functions;
        }

        private DataTable Run(string sql, Dictionary<string, object> values, ref int changes)
        {
            using (SQLiteCommand command = new SQLiteCommand(sql, connection, transaction))
            {
                if (values != null)
                {
                    foreach (Match m in Regex.Matches(sql, @"@\w+").Cast<Match>().GroupBy(m => m.Value.ToLowerInvariant()).Select(g => g.First()))
                    {
                        object value;
                        if (values.TryGetValue(m.Value, out value))
                        {
                            command.Parameters.AddWithValue(m.Value, Parameter(value));
                        }
                    }
                }
                using (SQLiteDataReader reader = command.ExecuteReader())
                {
                    DataTable table = reader.FieldCount > 0 ? Read(reader) : null;
                    changes += Math.Max(reader.RecordsAffected, 0);
                    return table;
                }
            }
        }

        private static object Parameter(object value)
        {
            if (value == null)
            {
                return DBNull.Value;
            }
            if (value is DateTime)
            {
                return ((DateTime)value).ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture);
            }
            if (value is decimal)
            {
                // A decimal goes to SQLite as a double, so digits beyond double precision are
                // lost, unlike SQL Server's exact decimal type.
                return (double)(decimal)value;
            }
            if (value is bool)
            {
                return (bool)value ? 1 : 0;
            }
            return value;
        }

        /// <summary>Reads a result into a table typed as SQL Server would type it.</summary>
        private static DataTable Read(SQLiteDataReader reader)
        {
            DataTable table = new DataTable();
            List<object[]> rows = new List<object[]>();
            while (reader.Read())
            {
                object[] row = new object[reader.FieldCount];
                for (int i = 0; i < reader.FieldCount; i++)
                {
                    row[i] = reader.IsDBNull(i) ? DBNull.Value : reader.GetValue(i);
                }
                rows.Add(row);
            }
            for (int i = 0; i < reader.FieldCount; i++)
            {
                string name = reader.GetName(i);
                string unique = name;
                for (int n = 1; table.Columns.Contains(unique); n++)
                {
                    // Duplicate column names get a number appended because a DataTable needs
                    // unique names. For example, a second Id becomes Id1, or Id2 if Id1 is taken.
                    // SQL Server hands back both columns named Id.
                    unique = name + n;
                }
                Type type = ColumnType(reader.GetDataTypeName(i), rows.Select(r => r[i]).Where(v => v != DBNull.Value).ToList());
                table.Columns.Add(unique, type);
                foreach (object[] row in rows)
                {
                    row[i] = Convert(row[i], type);
                }
            }
            foreach (object[] row in rows)
            {
                table.Rows.Add(row);
            }
            return table;
        }

        private static Type ColumnType(string declared, List<object> values)
        {
            string d = (declared ?? "").ToLowerInvariant();
            Type type;
            if (d.StartsWith("bigint")) type = typeof(long);
            else if (d.Contains("int")) type = typeof(int);
            else if (d.StartsWith("bit")) type = typeof(bool);
            else if (d.Contains("char") || d.Contains("text")) type = typeof(string);
            else if (d.StartsWith("numeric") || d.StartsWith("decimal") || d.Contains("money")) type = typeof(decimal);
            else if (d.StartsWith("float") || d.StartsWith("real")) type = typeof(double);
            else if (d.Contains("date") || d.Contains("time")) type = typeof(DateTime);
            else if (d.Contains("image") || d.Contains("binary") || d.Contains("blob")) type = typeof(byte[]);
            else if (values.Count == 0) type = typeof(string);
            else if (values.All(v => v is long)) type = values.All(v => (long)v >= int.MinValue && (long)v <= int.MaxValue) ? typeof(int) : typeof(long);
            else if (values.All(v => v is long || v is double)) type = typeof(decimal);
            else if (values.All(v => v is byte[])) type = typeof(byte[]);
            else type = typeof(string);
            foreach (object value in values)
            {
                try
                {
                    Convert(value, type);
                }
                catch (Exception)
                {
                    // A column whose values do not all convert to the chosen type is returned as
                    // text, whereas SQL Server keeps each column to its declared type.
                    return typeof(string);
                }
            }
            return type;
        }

        private static object Convert(object value, Type type)
        {
            if (value == DBNull.Value || value.GetType() == type)
            {
                return value;
            }
            if (type == typeof(string))
            {
                return value is double ? ((double)value).ToString("0.############", CultureInfo.InvariantCulture) : System.Convert.ToString(value, CultureInfo.InvariantCulture);
            }
            if (type == typeof(bool))
            {
                return System.Convert.ToInt64(value, CultureInfo.InvariantCulture) != 0;
            }
            if (type == typeof(DateTime))
            {
                return DateTime.Parse(System.Convert.ToString(value, CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
            }
            if (type == typeof(byte[]))
            {
                return (byte[])value;
            }
            return System.Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
        }
    }
}
