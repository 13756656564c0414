/*
 * Stand-in for SQL Server (not a real server): creates a database file when it is missing.
 * Usage: SqlServerStandIn.exe create FOLDER DATABASE SCRIPT...  (each script is run in order)
 */
using System;
using System.IO;

namespace SqlServerStandIn
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length < 3 || args[0] != "create")
            {
                Console.Error.WriteLine("usage: SqlServerStandIn.exe create FOLDER DATABASE SCRIPT...");
                return 2;
            }
            string[] scripts = new string[args.Length - 3];
            Array.Copy(args, 3, scripts, 0, scripts.Length);
            Console.WriteLine(Create(args[1], args[2], scripts) ? "created " + args[2] : args[2] + " is there");
            return 0;
        }

        /// <summary>Creates database <paramref name="name"/> in <paramref name="folder"/> from the scripts, unless it exists.</summary>
        public static bool Create(string folder, string name, params string[] scripts)
        {
            string file = StandInConnection.FileOf(folder, name);
            if (File.Exists(file))
            {
                return false;
            }
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            System.Data.SQLite.SQLiteConnection.CreateFile(file);
            using (StandInConnection connection = new StandInConnection { ConnectionString = "Data Source=" + folder + ";Initial Catalog=" + name })
            {
                connection.Open();
                foreach (string script in scripts)
                {
                    using (var command = connection.CreateCommand())
                    {
                        command.CommandText = File.ReadAllText(script);
                        command.ExecuteNonQuery();
                    }
                }
            }
            return true;
        }
    }
}
