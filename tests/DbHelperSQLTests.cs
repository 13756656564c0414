/*
 * Checks DbHelperSQL paging, scalar reads and failure handling on a Paging table holding 1 to 5,
 * created once in Test001 by the static constructor.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using DBUtility;
using DBUtility.DBManager;
using Xunit;

namespace Tests
{
    public class DbHelperSQLTests
    {
        private static readonly DbHelperSQL db;

        static DbHelperSQLTests()
        {
            Databases.Sql("Test001", "CREATE TABLE Paging (N int)");
            for (int i = 1; i <= 5; i++)
            {
                Databases.Sql("Test001", "INSERT INTO Paging (N) VALUES (" + i + ")");
            }
            db = SQLDBManger.getDbHelper("Test001");
        }

        [Fact]
        public void Sql_table_pages_from_startIndex_for_pageLength_rows_only_when_asked()
        {
            // startIndex 3 skips three rows and pageLength 4 asks for four, but only 4 and 5
            // remain.
            Dictionary<string, object> paging = new Dictionary<string, object> { { "isNeedPaging", true }, { "startIndex", 3 }, { "pageLength", 4 } };
            DataTable page = db.Sql_table("SELECT N FROM Paging ORDER BY N", paging);
            Assert.Equal(new object[] { 4, 5 }, new[] { page.Rows[0][0], page.Rows[1][0] });
            Assert.Equal(2, page.Rows.Count);
            paging["isNeedPaging"] = false;
            // With isNeedPaging false the other keys are ignored and all five rows return.
            Assert.Equal(5, db.Sql_table("SELECT N FROM Paging", paging).Rows.Count);
        }

        [Fact]
        public void Scalars_and_failures()
        {
            Assert.Equal(5, (int)db.GetFirstCell("SELECT COUNT(*) FROM Paging"));
            // When no row matches, GetSingle gives null and sqltoname gives an empty string.
            Assert.Null(db.GetSingle("SELECT N FROM Paging WHERE N > 9"));
            Assert.Equal("", db.sqltoname("SELECT N FROM Paging WHERE N > 9", 0));
            Assert.True(db.Exists("SELECT COUNT(*) FROM Paging WHERE N = 2"));
            // Changes 5 to 50, which the later counts rely on.
            Assert.Equal(1, db.ExecuteSql("UPDATE Paging SET N = 50 WHERE N = @N", new SqlParameter("@N", 5), null));
            Assert.False(db.IsRunProcedure("PR_Missing", new IDataParameter[0]));
            // The second statement fails, so the batch returns 0 and the first update is rolled
            // back, leaving the 50 row in place.
            Assert.Equal(0, db.ExecuteSqlTran(new List<string> { "UPDATE Paging SET N = 60 WHERE N = 50", "UPDATE Missing SET N = 1" }));
            Assert.Equal(1, (int)db.GetFirstCell("SELECT COUNT(*) FROM Paging WHERE N = 50"));
        }
    }
}
