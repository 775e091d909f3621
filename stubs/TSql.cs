// SQL Server stand-in: runs the T-SQL of LINQ to SQL on SQLite.
using System.Data.Common;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;

public class TSqlFactory : DbProviderFactory
{
    public static readonly TSqlFactory Instance = new TSqlFactory();

    public override DbConnection CreateConnection()
    {
        return new TSqlConnection();
    }
}

public class TSqlConnection : SqliteConnection
{
    public override SqliteCommand CreateCommand()
    {
        return new TSqlCommand { Connection = this, Transaction = Transaction };
    }
}

public class TSqlCommand : SqliteCommand
{
    public override string CommandText
    {
        get { return base.CommandText; }
        // Only LEN( and a leading SELECT TOP (n) are translated; other T-SQL reaches SQLite
        // unchanged.
        set { base.CommandText = Regex.Replace(value.Replace("LEN(", "LENGTH("), @"^SELECT TOP \((\d+)\) (.*)$", "SELECT $2 LIMIT $1", RegexOptions.Singleline); }
    }
}
