/*
 * Stand-in for SQL Server (not a real server): the T-SQL built-in functions that SQLite lacks,
 * registered with SQLite under their T-SQL names.
 */
using System;
using System.Data.SQLite;
using System.Globalization;

namespace SqlServerStandIn
{
    public static class StandInFunctions
    {
        private static bool registered;

        public static void Register()
        {
            if (registered)
            {
                return;
            }
            registered = true;
            foreach (Type type in typeof(StandInFunctions).GetNestedTypes())
            {
                SQLiteFunction.RegisterFunction(type);
            }
        }

        private static string Text(object value)
        {
            return value == null || value == DBNull.Value ? null : Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        internal static DateTime Date(object value)
        {
            return DateTime.Parse(Text(value), CultureInfo.InvariantCulture);
        }

        internal static string DateText(DateTime value)
        {
            return value.ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture);
        }

        [SQLiteFunction(Name = "GETDATE", Arguments = 0, FuncType = FunctionType.Scalar)]
        public class GetDate : SQLiteFunction
        {
            public override object Invoke(object[] args) { return DateText(DateTime.Now); }
        }

        [SQLiteFunction(Name = "NEWID", Arguments = 0, FuncType = FunctionType.Scalar)]
        public class NewId : SQLiteFunction
        {
            /// <summary>
            /// Gives the id as upper-case text, where SQL Server's NEWID gives a uniqueidentifier
            /// value.
            /// </summary>
            public override object Invoke(object[] args) { return Guid.NewGuid().ToString().ToUpperInvariant(); }
        }

        [SQLiteFunction(Name = "LEN", Arguments = 1, FuncType = FunctionType.Scalar)]
        public class Len : SQLiteFunction
        {
            public override object Invoke(object[] args) { string s = Text(args[0]); return s == null ? (object)DBNull.Value : s.TrimEnd(' ').Length; }
        }

        [SQLiteFunction(Name = "TSQL_LEFT", Arguments = 2, FuncType = FunctionType.Scalar)]
        public class Left : SQLiteFunction
        {
            public override object Invoke(object[] args)
            {
                string s = Text(args[0]);
                int n = Convert.ToInt32(args[1]);
                return s == null ? (object)DBNull.Value : s.Substring(0, Math.Min(n, s.Length));
            }
        }

        [SQLiteFunction(Name = "TSQL_RIGHT", Arguments = 2, FuncType = FunctionType.Scalar)]
        public class Right : SQLiteFunction
        {
            public override object Invoke(object[] args)
            {
                string s = Text(args[0]);
                int n = Convert.ToInt32(args[1]);
                return s == null ? (object)DBNull.Value : s.Substring(Math.Max(0, s.Length - n));
            }
        }

        /// <summary>
        /// Only the two-argument form is registered, so SQL Server's optional start position is not
        /// taken, and the match always ignores case whatever the collation.
        /// </summary>
        [SQLiteFunction(Name = "CHARINDEX", Arguments = 2, FuncType = FunctionType.Scalar)]
        public class CharIndex : SQLiteFunction
        {
            public override object Invoke(object[] args)
            {
                string find = Text(args[0]), s = Text(args[1]);
                return s == null || find == null ? (object)DBNull.Value : s.IndexOf(find, StringComparison.OrdinalIgnoreCase) + 1;
            }
        }

        /// <summary>CONVERT(type, value[, style]); the rewriter passes the type as text.</summary>
        public class ConvertBase : SQLiteFunction
        {
            public override object Invoke(object[] args)
            {
                string type = Text(args[0]).ToLowerInvariant().Replace(" ", "");
                if (args[1] == null || args[1] == DBNull.Value)
                {
                    return DBNull.Value;
                }
                int style = args.Length > 2 && args[2] != DBNull.Value ? Convert.ToInt32(args[2]) : 0;
                if (type.Contains("char"))
                {
                    string s = Text(args[1]);
                    DateTime date;
                    if (style != 0 && DateTime.TryParse(s, CultureInfo.InvariantCulture, DateTimeStyles.None, out date))
                    {
                        s = style == 1 ? date.ToString("MM/dd/yy", CultureInfo.InvariantCulture)
                            : style == 108 ? date.ToString("HH:mm:ss", CultureInfo.InvariantCulture)
                            : style == 112 ? date.ToString("yyyyMMdd", CultureInfo.InvariantCulture)
                            : style == 120 ? date.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture)
                            : style == 121 ? DateText(date) : date.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
                    }
                    int open = type.IndexOf('(');
                    int length;
                    // Without a length in the type no cut is made here, whereas SQL Server's
                    // CONVERT cuts to 30 characters.
                    if (open > 0 && int.TryParse(type.Substring(open + 1).TrimEnd(')'), out length) && s.Length > length)
                    {
                        s = s.Substring(0, length);
                    }
                    return s;
                }
                if (type.Contains("date"))
                {
                    return DateText(Date(args[1]));
                }
                if (type.Contains("int") || type.StartsWith("bit"))
                {
                    // Convert.ToInt64 rounds halves to even, so 1.5 gives 2 and 2.5 gives 2, and
                    // bit keeps any integer such as 5. SQL Server truncates a numeric value, so
                    // 1.5 gives 1, and makes every nonzero bit 1.
                    return Convert.ToInt64(Convert.ToDecimal(Text(args[1]), CultureInfo.InvariantCulture));
                }
                return Convert.ToDouble(Text(args[1]), CultureInfo.InvariantCulture);
            }
        }

        [SQLiteFunction(Name = "CONVERT", Arguments = 2, FuncType = FunctionType.Scalar)]
        public class Convert2 : ConvertBase { }

        [SQLiteFunction(Name = "CONVERT", Arguments = 3, FuncType = FunctionType.Scalar)]
        public class Convert3 : ConvertBase { }

        [SQLiteFunction(Name = "DATEADD", Arguments = 3, FuncType = FunctionType.Scalar)]
        public class DateAdd : SQLiteFunction
        {
            public override object Invoke(object[] args)
            {
                DateTime date = Date(args[2]);
                int n = Convert.ToInt32(args[1]);
                switch (Text(args[0]).ToLowerInvariant())
                {
                    case "year": case "yy": case "yyyy": return DateText(date.AddYears(n));
                    case "month": case "mm": case "m": return DateText(date.AddMonths(n));
                    case "week": case "wk": case "ww": return DateText(date.AddDays(7 * n));
                    case "hour": case "hh": return DateText(date.AddHours(n));
                    case "minute": case "mi": case "n": return DateText(date.AddMinutes(n));
                    case "second": case "ss": case "s": return DateText(date.AddSeconds(n));
                    // Units not listed above, such as quarter or millisecond, add days here,
                    // unlike SQL Server.
                    default: return DateText(date.AddDays(n));
                }
            }
        }

        [SQLiteFunction(Name = "DATEDIFF", Arguments = 3, FuncType = FunctionType.Scalar)]
        public class DateDiff : SQLiteFunction
        {
            public override object Invoke(object[] args)
            {
                DateTime from = Date(args[1]), to = Date(args[2]);
                switch (Text(args[0]).ToLowerInvariant())
                {
                    case "year": case "yy": case "yyyy": return to.Year - from.Year;
                    case "month": case "mm": case "m": return (to.Year - from.Year) * 12 + to.Month - from.Month;
                    case "hour": case "hh": return Boundaries(from, to, TimeSpan.TicksPerHour);
                    case "minute": case "mi": case "n": return Boundaries(from, to, TimeSpan.TicksPerMinute);
                    case "second": case "ss": case "s": return Boundaries(from, to, TimeSpan.TicksPerSecond);
                    // Week, quarter and other unlisted units count day boundaries here, unlike SQL
                    // Server.
                    default: return Boundaries(from, to, TimeSpan.TicksPerDay);
                }
            }

            /// <summary>How many boundaries of a unit lie between two times, as SQL Server counts DATEDIFF.</summary>
            private static long Boundaries(DateTime from, DateTime to, long unit)
            {
                return to.Ticks / unit - from.Ticks / unit;
            }
        }
    }
}
