/*
 * Stand-in for SQL Server (not a real server): rewrites one T-SQL statement into SQLite, only as far
 * as the project's own statements need: N'' literals, dbo. prefixes, TOP, DELETE without FROM,
 * STRING_AGG, name = expr select items, + beside a string literal, UPDATE ... FROM the same table,
 * CAST to a date or a decimal, CONVERT and date parts (functions of StandInFunctions), @@IDENTITY,
 * #temp tables, sysobjects, calls of stored functions, text columns that compare case aside, and
 * decimal columns that keep their fractions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace SqlServerStandIn
{
    public sealed class TSqlRewriter
    {
        private readonly Dictionary<string, Tuple<string[], string>> functions;
        private List<string> literals;

        public TSqlRewriter(Dictionary<string, Tuple<string[], string>> functions)
        {
            this.functions = functions;
        }

        private static readonly Regex statementStart = new Regex(@"\G(INSERT|UPDATE|DELETE|DROP)\b", RegexOptions.IgnoreCase);

        /// <summary>Splits on ';' outside literals and brackets, and before an INSERT, UPDATE, DELETE or DROP
        /// that starts a statement without a ';' before it, as T-SQL allows.</summary>
        public static List<string> SplitStatements(string text)
        {
            List<string> statements = new List<string>();
            StringBuilder current = new StringBuilder();
            bool quoted = false;
            int depth = 0;
            for (int i = 0; i < text.Length; i++)
            {
                char c = text[i];
                if (c == '\'')
                {
                    quoted = !quoted;
                }
                if (!quoted)
                {
                    depth += c == '(' ? 1 : c == ')' ? -1 : 0;
                }
                bool starts = !quoted && depth == 0 && (i == 0 || !(char.IsLetterOrDigit(text[i - 1]) || text[i - 1] == '_' || text[i - 1] == '.'))
                    && statementStart.IsMatch(text, i) && current.ToString().Trim().Length > 0;
                if ((c == ';' && !quoted) || starts)
                {
                    statements.Add(current.ToString());
                    current.Clear();
                    if (c == ';')
                    {
                        continue;
                    }
                }
                current.Append(c);
            }
            statements.Add(current.ToString());
            return statements.Where(s => s.Trim().Length > 0).ToList();
        }

        private static string Sub(string input, string pattern, string replacement)
        {
            return Regex.Replace(input, pattern, replacement, RegexOptions.IgnoreCase);
        }

        public string Rewrite(string statement)
        {
            literals = new List<string>();
            // Literals are set aside while the rest is rewritten.
            string sql = Regex.Replace(statement, @"N?'((?:[^']|'')*)'", m =>
            {
                literals.Add("'" + m.Groups[1].Value + "'");
                return "\u0001" + (literals.Count - 1) + "\u0002";
            });
            sql = Regex.Replace(sql, @"--[^\r\n]*", "");
            sql = Sub(sql, @"\bdbo\.", "");
            sql = Sub(sql, @"\bWITH\s*\(\s*NOLOCK\s*\)", "");
            sql = Sub(sql, @"@@IDENTITY|SCOPE_IDENTITY\(\s*\)", "@StandIn_Identity");
            sql = Sub(sql, @"\bISNULL\s*\(", "IFNULL(");
            sql = Sub(sql, @"\bSTRING_AGG\s*\(", "group_concat(");
            sql = Sub(sql, @"\bSUBSTRING\s*\(", "SUBSTR(");
            sql = Sub(sql, @"\b(LEFT|RIGHT)\s*\(", "TSQL_$1(");
            sql = Sub(sql, @"\b(DATEADD|DATEDIFF|DATEPART|DATENAME)\s*\(\s*(\w+)\s*,", "$1('$2',");
            sql = Sub(sql, @"\bCONVERT\s*\(\s*(\w+(?:\s*\([^)]*\))?)\s*,", "CONVERT('$1',");
            sql = Sub(sql, @"\bDELETE\s+(?!FROM\b)(\w+)", "DELETE FROM $1");
            sql = Sub(sql, @"\bUPDATE\s+(\w+)(\s+SET\s+[^(]*?)\s+FROM\s+\1\s+WHERE\b", "UPDATE $1$2 WHERE");
            sql = Sub(sql, @"\bCAST\s*\(\s*([\w.]+)\s+AS\s+(datetime|date)\s*\)", "CONVERT('$2',$1)");
            // Precision is dropped here: 1234.567 cast to decimal(5,2) becomes ROUND(1234.567, 2),
            // the REAL 1234.57. SQL Server instead raises an overflow error for a value with more
            // than five digits, and it returns an exact decimal.
            sql = Sub(sql, @"\bCAST\s*\(\s*([\w.]+)\s+AS\s+(?:decimal|numeric)\s*\(\s*\d+\s*,\s*(\d+)\s*\)\s*\)", "ROUND(CAST($1 AS REAL), $2)");
            sql = Sub(sql, @"\bSELECT\s+(.*?)\bINTO\s+#(\w+)\s+FROM\b", "CREATE TEMP TABLE $2 AS SELECT $1 FROM");
            // Inside CREATE TABLE, NOCASE folds only ASCII letters, while SQL Server's
            // case-insensitive collations fold other letters as well. REAL columns hold binary
            // floating-point values, so sums of decimal columns can differ in the last places from
            // SQL Server's exact decimal arithmetic.
            if (Regex.IsMatch(sql, @"^\s*CREATE\s+TABLE\b", RegexOptions.IgnoreCase))
            {
                // Text compares as SQL Server's default collation does: case aside.
                sql = Sub(sql, @"\[?\b(n?varchar|n?char|ntext|text)\b\]?(\s*\(\s*(\d+|max)\s*\))?", "$0 COLLATE NOCASE");
                // Decimals divide as SQL Server's do, keeping the fraction: the type takes REAL affinity.
                sql = Sub(sql, @"\b(numeric|decimal)\b(?=\s*\()", "$1 REAL");
            }
            sql = Sub(sql, @"\bCREATE\s+TABLE\s+#", "CREATE TEMP TABLE ");
            sql = Sub(sql, @"\bDROP\s+TABLE\s+#(\w+)", "DROP TABLE IF EXISTS temp.$1");
            sql = Sub(sql, @"#(\w+)", "$1");
            // Every sqlite_master entry that is not a table gets xtype 'V' here, indexes and
            // triggers included, whereas SQL Server's sysobjects gives triggers an xtype of their
            // own.
            sql = Sub(sql, @"\bsysobjects\b", "(SELECT name COLLATE NOCASE AS name, CASE type WHEN 'table' THEN 'U' ELSE 'V' END xtype, rowid id FROM sqlite_master)");
            sql = Sub(sql, @"\b(\d+)(?=(ORDER|GROUP|UNION|AND|OR)\b)", "$1 ");
            sql = Sub(sql, @"\bPRIMARY\s+KEY\s+(?=IDENTITY\b)", "");
            sql = Sub(sql, @"\bIDENTITY\s*\(\s*\d+\s*,\s*\d+\s*\)(\s+NOT\s+NULL)?(\s+PRIMARY\s+KEY)?", "PRIMARY KEY AUTOINCREMENT");
            sql = Sub(sql, @"\bint\s+PRIMARY KEY AUTOINCREMENT", "INTEGER PRIMARY KEY AUTOINCREMENT");
            sql = Regex.Replace(sql, @"(\u0002|\)|\w)\s*\+\s*(?=\u0001)|(?<=\u0002)\s*\+", m => m.Value.Replace("+", "||"));
            // ORDER BY an outer column after a derived table orders by a constant: SQLite refuses it, so it goes.
            sql = Regex.Replace(sql, @"\)\s*(\w+)\s+ORDER\s+BY\s+(\w+)\.\w+(?=\s*\))", m => m.Groups[1].Value.Equals(m.Groups[2].Value, StringComparison.OrdinalIgnoreCase) ? m.Value : ")" + m.Groups[1].Value, RegexOptions.IgnoreCase);
            sql = InlineFunctions(sql);
            sql = SelectItems(sql);
            sql = Top(sql);
            return Regex.Replace(sql, "\u0001(\\d+)\u0002", m => literals[int.Parse(m.Groups[1].Value)]);
        }

        /// <summary>Index of the parenthesis closing the one opened before <paramref name="start"/>.</summary>
        private static int Close(string sql, int start)
        {
            int depth = 1;
            for (int i = start; i < sql.Length; i++)
            {
                if (sql[i] == '(') depth++;
                if (sql[i] == ')' && --depth == 0) return i;
            }
            return sql.Length;
        }

        private static List<string> SplitTop(string text, char separator)
        {
            List<string> parts = new List<string>();
            int depth = 0, start = 0;
            for (int i = 0; i < text.Length; i++)
            {
                if (text[i] == '(') depth++;
                else if (text[i] == ')') depth--;
                else if (text[i] == separator && depth == 0)
                {
                    parts.Add(text.Substring(start, i - start));
                    start = i + 1;
                }
            }
            parts.Add(text.Substring(start));
            return parts;
        }

        private string InlineFunctions(string sql)
        {
            foreach (KeyValuePair<string, Tuple<string[], string>> function in functions)
            {
                Match m;
                while ((m = Regex.Match(sql, @"\b" + function.Key + @"\s*\(", RegexOptions.IgnoreCase)).Success)
                {
                    int end = Close(sql, m.Index + m.Length);
                    List<string> args = SplitTop(sql.Substring(m.Index + m.Length, end - m.Index - m.Length), ',');
                    string body = new TSqlRewriter(new Dictionary<string, Tuple<string[], string>>()).Rewrite(function.Value.Item2);
                    for (int i = 0; i < function.Value.Item1.Length && i < args.Count; i++)
                    {
                        body = Regex.Replace(body, Regex.Escape(function.Value.Item1[i]) + @"\b", "(" + args[i] + ")", RegexOptions.IgnoreCase);
                    }
                    literals.Add("(" + body + ")");
                    sql = sql.Substring(0, m.Index) + "\u0001" + (literals.Count - 1) + "\u0002" + sql.Substring(end + 1);
                }
            }
            return sql;
        }

        /// <summary>name = expr in a select list becomes expr AS name.</summary>
        private static string SelectItems(string sql)
        {
            return Regex.Replace(sql, @"\bSELECT\s+(DISTINCT\s+)?(TOP\s*\(?\s*\d+\s*\)?\s+)?(.*?)(?=\bFROM\b|$)", m =>
            {
                if (Regex.IsMatch(m.Groups[3].Value, @"^\s*@\w+\s*="))
                {
                    return m.Value;
                }
                IEnumerable<string> items = SplitTop(m.Groups[3].Value, ',').Select(item =>
                {
                    Match named = Regex.Match(item, @"^(\s*)(\[?\w+\]?)\s*=(?!=)\s*(.+?)(\s*)$", RegexOptions.Singleline);
                    return named.Success ? named.Groups[1].Value + named.Groups[3].Value + " AS " + named.Groups[2].Value + named.Groups[4].Value : item;
                });
                return "SELECT " + m.Groups[1].Value + m.Groups[2].Value + string.Join(",", items);
            }, RegexOptions.IgnoreCase | RegexOptions.Singleline);
        }

        /// <summary>SELECT TOP n ... becomes SELECT ... LIMIT n at the end of that select.</summary>
        private static string Top(string sql)
        {
            Match m;
            // PERCENT is matched and then dropped, so TOP 10 PERCENT returns ten rows here, where
            // SQL Server returns ten percent of the rows.
            while ((m = Regex.Match(sql, @"\bTOP\s*\(?\s*(\d+)\s*\)?(\s+PERCENT)?", RegexOptions.IgnoreCase)).Success)
            {
                int depth = 0, end = sql.Length;
                for (int i = m.Index; i < sql.Length; i++)
                {
                    if (sql[i] == '(') depth++;
                    if (sql[i] == ')' && --depth < 0) { end = i; break; }
                    if (depth == 0 && Regex.IsMatch(sql.Substring(i), @"^\bUNION\b", RegexOptions.IgnoreCase) && i > 0 && !char.IsLetterOrDigit(sql[i - 1])) { end = i; break; }
                }
                sql = sql.Substring(0, m.Index) + sql.Substring(m.Index + m.Length, end - m.Index - m.Length) + " LIMIT " + m.Groups[1].Value + " " + sql.Substring(end);
            }
            return sql;
        }
    }
}
