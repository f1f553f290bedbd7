// Stand-in for SQL Server: a small TDS server for this CRM's System.Data.SqlClient (Mono), which runs
// the T-SQL it receives on a local PostgreSQL through Npgsql, after Translator has rewritten it.
//   SqlServer serve --port 1433 --pg "<npgsql connection string>"   serves TDS on 127.0.0.1:port
//   SqlServer load --pg "<npgsql connection string>" a.sql b.sql     runs T-SQL files (batches split on GO)
using System.Net;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using Npgsql;

namespace SqlServerStandIn;

/// <summary>
/// Imitates SQL Server only as far as this CRM needs. Main requires a mode and --pg, prepares
/// PostgreSQL through Setup.Ensure (skipped once tds_columns exists) and loads the column catalog.
/// serve answers TDS only on the loopback address, with one background thread per client. load runs
/// T-SQL files split on GO lines, exits with 1 at the first database error, and after each file
/// moves identity sequences past the highest id. Statements are rewritten by Translator and run on
/// PostgreSQL, so behaviour is PostgreSQL's wherever Setup adds nothing.
/// </summary>
public static class Program
{
    public static int Main(string[] args)
    {
        string pg = null, mode = args.Length > 0 ? args[0] : "";
        int port = 1433;
        var files = new List<string>();
        for (int i = 1; i < args.Length; i++)
        {
            if (args[i] == "--pg" && i + 1 < args.Length) pg = args[++i];
            else if (args[i] == "--port" && i + 1 < args.Length) port = int.Parse(args[++i]);
            else files.Add(args[i]);
        }
        if (pg == null || (mode != "serve" && mode != "load"))
        {
            Console.Error.WriteLine("usage: SqlServer serve --port 1433 --pg <conn> | SqlServer load --pg <conn> file.sql...");
            return 2;
        }
        using (var c = new NpgsqlConnection(pg))
        {
            c.Open();
            Setup.Ensure(c);
            Catalog.Load(c);
        }
        return mode == "serve" ? Serve(port, pg) : Load(pg, files);
    }

    static int Serve(int port, string pg)
    {
        var listener = new TcpListener(IPAddress.Loopback, port);
        listener.Start();
        Console.WriteLine("SQL Server stand-in listening on 127.0.0.1:" + port);
        while (true)
        {
            var client = listener.AcceptTcpClient();
            new Thread(() => new TdsSession(client, pg).Run()) { IsBackground = true }.Start();
        }
    }

    static int Load(string pg, List<string> files)
    {
        using var c = new NpgsqlConnection(pg);
        c.Open();
        foreach (var f in files)
        {
            var batches = Regex.Split(File.ReadAllText(f), @"^\s*go\s*$", RegexOptions.Multiline | RegexOptions.IgnoreCase);
            for (int b = 0; b < batches.Length; b++)
            {
                string sql = batches[b];
                try
                {
                    foreach (var part in Translator.Split(batches[b], null))
                    {
                        var st = Translator.Statement(part);
                        if (st == null) continue;
                        sql = st.Sql;
                        Exec.Run(c, st, r => { long n = 0; while (r.Read()) n++; return n; });
                    }
                }
                catch (Exception e) when (e is PostgresException or TdsError or NpgsqlException)
                {
                    Console.Error.WriteLine(f + ": batch " + (b + 1) + ": " + Exec.Message(e) + "\n  in: " + sql.Trim());
                    return 1;
                }
            }
            // Rows loaded with explicit ids: identity columns go on after the highest id.
            using var cmd = new NpgsqlCommand(Setup.ResetIdentities, c);
            cmd.ExecuteNonQuery();
        }
        return 0;
    }
}

// Runs one translated statement and keeps the catalog of table columns up to date.
public static class Exec
{
    // Runs st; results(reader) consumes a result set and returns its row count. Returns the DONE count (-1: none).
    public static long Run(NpgsqlConnection c, Stmt st, Func<NpgsqlDataReader, long> results)
    {
        long count;
        using (var cmd = new NpgsqlCommand(st.Sql, c))
        using (var r = cmd.ExecuteReader())
        {
            count = r.FieldCount > 0 ? results(r) : -1;
            while (r.NextResult()) { }
            if (count < 0) count = r.RecordsAffected;
        }
        if (st.DropTable != null) Catalog.Dropped(c, st.DropTable);
        if (st.CreateTable != null) Catalog.Created(c, st.CreateTable, st.Columns);
        return count;
    }

    public static string Message(Exception e) => e is PostgresException p ? p.MessageText : e.Message;

    // A SQL Server error number for a PostgreSQL error.
    public static int Number(Exception e) => e switch
    {
        TdsError t => t.Number,
        PostgresException p => p.SqlState switch
        {
            "23505" => 2627, "23502" => 515, "42P01" => 208, "42703" => 207, "42601" => 102,
            "22P02" or "22007" or "22008" => 245, "22003" => 8115, "22001" => 8152, "22012" => 8134, _ => 50000
        },
        _ => 50000
    };
}

// Tables and columns as CREATE TABLE wrote them, kept in PostgreSQL (tds_columns) so that it outlives
// the process: the casing of names for SELECT *, and the column types for '' and text/number choices.
public static class Catalog
{
    public sealed record Column(string Name, string Cased, string Type);

    static Dictionary<string, List<Column>> tables = new();
    static readonly object gate = new();

    public static void Load(NpgsqlConnection c)
    {
        var t = new Dictionary<string, List<Column>>();
        using (var cmd = new NpgsqlCommand("select tbl, col, cased, typ from tds_columns order by tbl, ord", c))
        using (var r = cmd.ExecuteReader())
            while (r.Read())
            {
                if (!t.TryGetValue(r.GetString(0), out var l)) t[r.GetString(0)] = l = new List<Column>();
                l.Add(new Column(r.GetString(1), r.GetString(2), r.GetString(3)));
            }
        lock (gate) tables = t;
    }

    public static void Created(NpgsqlConnection c, string table, List<Column> cols)
    {
        using (var cmd = new NpgsqlCommand("delete from tds_columns where tbl = @t", c))
        {
            cmd.Parameters.AddWithValue("t", table);
            cmd.ExecuteNonQuery();
        }
        for (int i = 0; i < cols.Count; i++)
        {
            using var cmd = new NpgsqlCommand("insert into tds_columns values (@t, @c, @n, @y, @o)", c);
            cmd.Parameters.AddWithValue("t", table);
            cmd.Parameters.AddWithValue("c", cols[i].Name);
            cmd.Parameters.AddWithValue("n", cols[i].Cased);
            cmd.Parameters.AddWithValue("y", cols[i].Type);
            cmd.Parameters.AddWithValue("o", i);
            cmd.ExecuteNonQuery();
        }
        lock (gate) tables = new Dictionary<string, List<Column>>(tables) { [table] = cols };
    }

    public static void Dropped(NpgsqlConnection c, string table)
    {
        using (var cmd = new NpgsqlCommand("delete from tds_columns where tbl = @t", c))
        {
            cmd.Parameters.AddWithValue("t", table);
            cmd.ExecuteNonQuery();
        }
        lock (gate) { var t = new Dictionary<string, List<Column>>(tables); t.Remove(table); tables = t; }
    }

    public static bool IsTable(string name) => tables.ContainsKey(name);

    public static List<Column> Columns(string table) => tables.GetValueOrDefault(table);

    // The column of that name in the statement's tables first, else in any table.
    static Column Find(List<string> names, string col)
    {
        var t = tables;
        foreach (var n in names)
            if (t.TryGetValue(n, out var l) && l.Find(x => x.Name == col) is Column c) return c;
        foreach (var l in t.Values)
            if (l.Find(x => x.Name == col) is Column c) return c;
        return null;
    }

    public static string TypeOf(List<string> names, string col) => Find(names, col)?.Type;

    public static string Cased(List<string> names, string col) => Find(names, col)?.Cased;

    // n number, d date/time, s text, x other or unknown.
    public static char Category(string pgType) => pgType switch
    {
        null => 'x',
        _ when pgType.StartsWith("int") || pgType.StartsWith("bigint") || pgType.StartsWith("smallint")
            || pgType.StartsWith("numeric") || pgType.StartsWith("double") || pgType.StartsWith("real") => 'n',
        _ when pgType.StartsWith("timestamp") || pgType.StartsWith("date") || pgType.StartsWith("time") => 'd',
        _ when pgType.StartsWith("citext") || pgType.StartsWith("text") || pgType.StartsWith("varchar") => 's',
        _ => 'x'
    };
}

// What the database needs once: citext, the catalog table, and SQL Server's functions and loose comparisons.
public static class Setup
{
    public static void Ensure(NpgsqlConnection c)
    {
        using var check = new NpgsqlCommand("select to_regclass('tds_columns') is null", c);
        if (!(bool)check.ExecuteScalar()) return;
        using var tx = c.BeginTransaction();
        using var cmd = new NpgsqlCommand(Sql, c, tx);
        cmd.ExecuteNonQuery();
        tx.Commit();
        c.ReloadTypes();
    }

    /// <summary>
    /// Varchar-to-int comparisons convert through numeric here, so '1.5' = 1 is simply false,
    /// whereas SQL Server raises a conversion error for '1.5'.
    /// </summary>
    const string Sql = """
        create extension if not exists citext;
        create table tds_columns (tbl text, col text, cased text, typ text, ord int, primary key (tbl, col));
        -- SQL Server's + between strings
        create operator + (leftarg = text, rightarg = text, function = textcat);
        -- a varchar compared with an int, as SQL Server converts it ('' is 0)
        create function tds_num(text) returns numeric language sql immutable
            as $$ select case when trim($1) = '' then 0 else trim($1)::numeric end $$;
        create function tds_eq(text, int) returns boolean language sql immutable as 'select tds_num($1) = $2';
        create function tds_eq(int, text) returns boolean language sql immutable as 'select $1 = tds_num($2)';
        create function tds_ne(text, int) returns boolean language sql immutable as 'select tds_num($1) <> $2';
        create function tds_ne(int, text) returns boolean language sql immutable as 'select $1 <> tds_num($2)';
        create operator = (leftarg = text, rightarg = int, function = tds_eq, commutator = =, negator = <>);
        create operator = (leftarg = int, rightarg = text, function = tds_eq, commutator = =, negator = <>);
        create operator <> (leftarg = text, rightarg = int, function = tds_ne, commutator = <>, negator = =);
        create operator <> (leftarg = int, rightarg = text, function = tds_ne, commutator = <>, negator = =);
        create function year(timestamp) returns int language sql immutable as 'select extract(year from $1)::int';
        create function month(timestamp) returns int language sql immutable as 'select extract(month from $1)::int';
        create function day(timestamp) returns int language sql immutable as 'select extract(day from $1)::int';
        -- datediff: the number of unit boundaries between a and b
        create function datediff(u text, a timestamp, b timestamp) returns int language sql immutable as $$
            select (case u
                when 'yy' then extract(year from b) - extract(year from a)
                when 'qq' then extract(year from b) * 4 + extract(quarter from b) - extract(year from a) * 4 - extract(quarter from a)
                when 'mm' then extract(year from b) * 12 + extract(month from b) - extract(year from a) * 12 - extract(month from a)
                when 'wk' then ((b::date - extract(dow from b)::int) - (a::date - extract(dow from a)::int)) / 7
                when 'dd' then b::date - a::date
                when 'hh' then extract(epoch from date_trunc('hour', b) - date_trunc('hour', a)) / 3600
                when 'mi' then extract(epoch from date_trunc('minute', b) - date_trunc('minute', a)) / 60
                else extract(epoch from date_trunc('second', b) - date_trunc('second', a)) end)::int $$;
        create function dateadd(u text, n numeric, d timestamp) returns timestamp language sql immutable as $$
            select d + n * case u when 'yy' then interval '1 year' when 'qq' then interval '3 months'
                when 'mm' then interval '1 month' when 'wk' then interval '7 days' when 'dd' then interval '1 day'
                when 'hh' then interval '1 hour' when 'mi' then interval '1 minute' else interval '1 second' end $$;
        """;

    public const string ResetIdentities = """
        do $$ declare r record; begin
            for r in select table_name t, column_name c from information_schema.columns
                     where table_schema = 'public' and is_identity = 'YES' loop
                execute format('select setval(pg_get_serial_sequence(%L, %L), coalesce((select max(%I) from %I), 0) + 1, false)',
                               r.t, r.c, r.c, r.t);
            end loop;
        end $$
        """;
}
