// Stand-in for SQL Server: rewrites the T-SQL that this CRM sends into PostgreSQL.
// Covers only what the code sends: [names], TOP n, N'..', getdate(), datediff/dateadd, isnull, len,
// charindex, round, convert/cast, OUTPUT INSERTED, @@IDENTITY/SCOPE_IDENTITY(), CREATE TABLE with
// SQL Server types and IDENTITY, IF EXISTS/OBJECT_ID ... DROP TABLE, SET options (ignored),
// and '' written to or compared with number/date columns (0 / 1900-01-01, as SQL Server converts it).
// year(), month(), day(), datediff(), dateadd() and the text '+' operator are functions and operators
// that Setup.Sql creates in PostgreSQL.
using System.Text;

namespace SqlServerStandIn;

// One token. K: w word, q [quoted] name, s string, n number, p @parameter, o symbol, r raw PostgreSQL text.
public sealed class Tok
{
    public char K;
    public string T;
    public Tok(char k, string t) { K = k; T = t; }
    public bool Is(string s) => (K == 'w' || K == 'o') && string.Equals(T, s, StringComparison.OrdinalIgnoreCase);
    public bool Name => K == 'w' || K == 'q';
    public string Low => T.ToLowerInvariant();
    public bool Blank => K == 's' && T.Trim().Length == 0;
}

// One translated statement.
public sealed class Stmt
{
    public string Sql;
    public byte Cmd;                                              // TDS CurCmd of its DONE token
    public Dictionary<string, string> Names = new();              // lower-case name -> casing the query wrote
    public List<string> Tables = new();                           // known tables the statement names
    public string CreateTable, DropTable;                         // catalog changes once it has run
    public List<Catalog.Column> Columns;
}

public static class Translator
{
    static readonly HashSet<string> Reserved = new(StringComparer.OrdinalIgnoreCase) {
        "all", "analyse", "analyze", "and", "any", "array", "as", "asc", "both", "case", "cast", "check", "collate",
        "column", "constraint", "create", "current_date", "current_time", "current_timestamp", "current_user",
        "default", "desc", "distinct", "do", "else", "end", "except", "false", "fetch", "for", "foreign", "from",
        "grant", "group", "having", "in", "initially", "intersect", "into", "lateral", "leading", "limit",
        "localtime", "localtimestamp", "not", "null", "offset", "on", "only", "or", "order", "placing", "primary",
        "references", "returning", "select", "session_user", "some", "symmetric", "table", "then", "to",
        "trailing", "true", "union", "unique", "user", "using", "variadic", "when", "where", "window", "with" };

    // ---- tokens ----

    public static List<Tok> Tokenize(string s, Dictionary<string, Tok> pars)
    {
        var r = new List<Tok>();
        int i = 0, n = s.Length;
        while (i < n)
        {
            char c = s[i];
            if (char.IsWhiteSpace(c)) { i++; continue; }
            if (c == '-' && i + 1 < n && s[i + 1] == '-') { while (i < n && s[i] != '\n') i++; continue; }
            if (c == '/' && i + 1 < n && s[i + 1] == '*')
            {
                int e = s.IndexOf("*/", i + 2, StringComparison.Ordinal);
                i = e < 0 ? n : e + 2;
                continue;
            }
            if ((c == 'N' || c == 'n') && i + 1 < n && s[i + 1] == '\'') { i++; c = '\''; }
            if (c == '\'' || c == '[' || c == '"')
            {
                char close = c == '[' ? ']' : c;
                var sb = new StringBuilder();
                i++;
                while (true)
                {
                    if (i >= n) throw new TdsError(105, "Unclosed quotation mark after the character string '" + sb + "'.");
                    if (s[i] == close)
                    {
                        if (i + 1 < n && s[i + 1] == close) { sb.Append(close); i += 2; continue; }
                        i++;
                        break;
                    }
                    sb.Append(s[i++]);
                }
                // SQL Server ignores trailing blanks of a delimited name: [qp_crm_HeTong ] is qp_crm_HeTong.
                r.Add(new Tok(c == '\'' ? 's' : 'q', c == '\'' ? sb.ToString() : sb.ToString().TrimEnd()));
                continue;
            }
            if (char.IsDigit(c) || (c == '.' && i + 1 < n && char.IsDigit(s[i + 1])))
            {
                int b = i;
                while (i < n && (char.IsDigit(s[i]) || s[i] == '.')) i++;
                if (i < n && (s[i] == 'e' || s[i] == 'E') && i + 1 < n && (char.IsDigit(s[i + 1]) || s[i + 1] == '-' || s[i + 1] == '+'))
                {
                    i += 2;
                    while (i < n && char.IsDigit(s[i])) i++;
                }
                r.Add(new Tok('n', s.Substring(b, i - b)));
                continue;
            }
            if (char.IsLetter(c) || c == '_' || c == '#' || c == '@')
            {
                int b = i;
                i++;
                if (c == '@' && i < n && s[i] == '@') i++;
                while (i < n && (char.IsLetterOrDigit(s[i]) || s[i] == '_' || s[i] == '#' || s[i] == '$')) i++;
                string w = s.Substring(b, i - b);
                if (c == '@' && !w.StartsWith("@@"))
                {
                    if (pars == null || !pars.TryGetValue(w.Substring(1).ToLowerInvariant(), out var v))
                        throw new TdsError(137, "Must declare the scalar variable \"" + w + "\".");
                    r.Add(v);
                }
                else r.Add(new Tok('w', w));
                continue;
            }
            string two = i + 1 < n ? s.Substring(i, 2) : "";
            if (two is "<>" or "!=" or "<=" or ">=" or "||" or "::") { r.Add(new Tok('o', two)); i += 2; continue; }
            r.Add(new Tok('o', c.ToString()));
            i++;
        }
        return r;
    }

    static string Render(Tok k) => k.K switch
    {
        's' => "'" + k.T.Replace("'", "''") + "'",
        'q' => IsPlain(k.T) && !Reserved.Contains(k.T) ? k.T : "\"" + k.T.ToLowerInvariant().Replace("\"", "\"\"") + "\"",
        'w' when k.Is("@@identity") => "lastval()",
        _ => k.T
    };

    static bool IsPlain(string s) =>
        s.Length > 0 && (char.IsLetter(s[0]) || s[0] == '_') && s.All(ch => char.IsLetterOrDigit(ch) || ch == '_');

    static string Join(IEnumerable<Tok> t) => string.Join(" ", t.Select(Render));

    static Tok R(string s) => new Tok('r', s);

    // Index of the ")" matching the "(" at i.
    static int Match(List<Tok> t, int i)
    {
        int d = 0;
        for (int j = i; j < t.Count; j++)
        {
            if (t[j].Is("(")) d++;
            else if (t[j].Is(")") && --d == 0) return j;
        }
        throw new TdsError(102, "Incorrect syntax: unbalanced parentheses.");
    }

    // The comma-separated pieces between t[from] and t[to - 1], at the top level.
    static List<List<Tok>> Split(List<Tok> t, int from, int to)
    {
        var r = new List<List<Tok>> { new() };
        int d = 0;
        for (int j = from; j < to; j++)
        {
            if (t[j].Is("(")) d++;
            else if (t[j].Is(")")) d--;
            if (d == 0 && t[j].Is(",")) { r.Add(new()); continue; }
            r[^1].Add(t[j]);
        }
        if (r.Count == 1 && r[0].Count == 0) r.Clear();
        return r;
    }

    // ---- statements ----

    // A batch's statements, as tokens; Statement() translates each just before it runs, so that it sees
    // the tables that the batch's earlier statements created.
    public static List<List<Tok>> Split(string sql, Dictionary<string, Tok> pars)
    {
        var all = Tokenize(sql, pars);
        var list = new List<List<Tok>>();
        var cur = new List<Tok>();
        int depth = 0;
        foreach (var k in all.Append(new Tok('o', ";")))
        {
            if (k.Is("(")) depth++;
            else if (k.Is(")")) depth--;
            if (k.Is(";") || depth == 0 && cur.Count > 0 && Starts(cur, k))
            {
                if (cur.Count > 0) list.Add(cur);
                cur = new List<Tok>();
                if (k.Is(";")) continue;
            }
            cur.Add(k);
        }
        return list;
    }

    // T-SQL needs no ';' between statements: does k (at the top level) begin a new one after cur?
    static bool Starts(List<Tok> cur, Tok k)
    {
        if (k.K != 'w') return false;
        var first = cur[0];
        switch (k.Low)
        {
            case "insert": case "delete": case "create": case "alter": case "declare": case "use": case "truncate":
                return true;
            case "update":
                return !cur[^1].Is("for");
            case "drop":
                return !first.Is("if");
            case "if":
                return !first.Is("if") || cur.Any(x => x.Is("drop"));
            case "set":
                return !first.Is("update");
            case "select":
                var prev = cur[^1];
                return !(prev.Is("union") || prev.Is("all") || prev.Is("except") || prev.Is("intersect") || prev.Is("exists")
                         || first.Is("insert") && !cur.Any(x => x.Is("values")) || first.Is("if") && !cur.Any(x => x.Is("drop")));
            default:
                return false;
        }
    }

    // One statement translated, or null for one that PostgreSQL does without (SET options, USE).
    public static Stmt Statement(List<Tok> t)
    {
        for (int j = t.Count - 2; j >= 0; j--)
            if (t[j].Name && t[j].Low == "dbo" && t[j + 1].Is(".")) t.RemoveRange(j, 2);
        string first = t[0].Low;
        if (first == "set" && t.Count >= 4 && t[1].Is("identity_insert") && t[^1].Is("off")
            && Catalog.Columns(t[^2].Low)?.Find(c => c.Type.EndsWith(" identity")) is { } id)
        {
            // explicit ids were inserted: the identity goes on after the highest
            string tb = Render(t[^2]), col = Render(new Tok('q', id.Name));
            return new Stmt
            {
                Sql = "do $$ begin perform setval(pg_get_serial_sequence('" + tb + "', '" + col + "'), coalesce((select max("
                      + col + ") from " + tb + "), 0) + 1, false); end $$"
            };
        }
        if (first is "set" or "use" || (first == "go" && t.Count == 1)) return null;
        var st = new Stmt();
        st.Tables = t.Where(k => k.Name && Catalog.IsTable(k.Low)).Select(k => k.Low).Distinct().ToList();
        st.Cmd = first switch { "select" => 0xC1, "insert" => 0xC3, "delete" => 0xC4, "update" => 0xC5, _ => 0 };
        if (first == "if")
        {
            // IF EXISTS (...) DROP TABLE x / IF OBJECT_ID('x') IS NOT NULL DROP TABLE x
            int d = t.FindIndex(k => k.Is("drop"));
            if (d < 0 || d + 2 >= t.Count || !t[d + 1].Is("table"))
                throw new TdsError(102, "The SQL Server stand-in supports IF only before DROP TABLE.");
            // The IF condition is never evaluated: the table is dropped whenever it exists,
            // whatever the condition says, while SQL Server runs the DROP only when the condition
            // holds.
            st.DropTable = t[^1].Low;
            st.Sql = "drop table if exists " + Render(t[^1]);
            return st;
        }
        if (first == "drop" && t.Count > 2 && t[1].Is("table")) st.DropTable = t[^1].Low;
        t.RemoveAll(k => k.Is("clustered") || k.Is("nonclustered"));
        if (first == "create" && t.Count > 3 && t[1].Is("table")) return CreateTable(t, st);
        if (t.Count > 2 && first is "insert" or "delete" && !t[1].Is("into") && !t[1].Is("from"))
            t.Insert(1, new Tok('w', first == "insert" ? "into" : "from"));
        if (t.Count > 3 && first == "insert") AddColumnList(t);
        FixBlanks(t, st.Tables);
        NameCasings(t, st.Names);
        if (first == "select") OrderByIdentity(t);
        st.Sql = Join(Rw(t));
        return st;
    }

    // Column names in the select list (and OUTPUT list) as the query wrote them.
    static void NameCasings(List<Tok> t, Dictionary<string, string> names)
    {
        int s = t.FindIndex(k => k.Is("select") || k.Is("output"));
        if (s < 0) return;
        int d = 0;
        for (int j = s + 1; j < t.Count; j++)
        {
            if (t[j].Is("(")) d++;
            else if (t[j].Is(")")) d--;
            else if (d == 0 && (t[j].Is("from") || t[j].Is("values"))) break;
            else if (t[j].Name) names.TryAdd(t[j].Low, t[j].T);
        }
    }

    // SQL Server returns a one-table SELECT without ORDER BY in the order of its clustered primary key
    // (the identity column); PostgreSQL in the order rows were last written. Make that order explicit.
    static void OrderByIdentity(List<Tok> t)
    {
        int d = 0, from = -1;
        for (int j = 1; j < t.Count; j++)
        {
            if (t[j].Is("(")) d++;
            else if (t[j].Is(")")) d--;
            else if (d > 0) continue;
            else if (from < 0 && (t[j].Is("distinct") || t[j].Is("into")
                     || j + 1 < t.Count && t[j + 1].Is("(") && t[j].Low is "count" or "sum" or "max" or "min" or "avg")) return;
            else if (from < 0 && t[j].Is("from")) from = j;
            else if (from > 0 && (t[j].Is("join") || t[j].Is(",") || t[j].Is("order") || t[j].Is("group")
                     || t[j].Is("union") || t[j].Is("having") || t[j].Is("for"))) return;
        }
        if (from < 0 || from + 1 >= t.Count || !t[from + 1].Name) return;
        int n = from + 1;
        while (n + 2 < t.Count && t[n + 1].Is(".")) n += 2;
        var id = Catalog.Columns(t[n].Low)?.Find(c => c.Type.EndsWith(" identity"));
        if (id == null) return;
        var alias = t[n];
        if (n + 1 < t.Count && t[n + 1].Is("as")) alias = t[n + 2];
        else if (n + 1 < t.Count && t[n + 1].Name && !t[n + 1].Is("where") && !t[n + 1].Is("with")) alias = t[n + 1];
        t.AddRange(new[] { new Tok('w', "order"), new Tok('w', "by"), alias, new Tok('o', "."), new Tok('q', id.Name) });
    }

    // '' set into or compared with a number or date column, as SQL Server converts it: 0 or 1900-01-01.
    static void FixBlanks(List<Tok> t, List<string> tables)
    {
        if (t[0].Is("insert") && t.Count > 3)
        {
            int n = InsertTable(t), v = t.FindIndex(k => k.Is("values"));
            if (n + 1 < t.Count && t[n + 1].Is("(") && v > 0)
            {
                string table = t[n].Low;
                var cols = Split(t, n + 2, Match(t, n + 1));
                for (int j = v + 1; j < t.Count && t[j].Is("("); )
                {
                    int e = Match(t, j), a = 0, d = 0;
                    for (int x = j + 1; x < e; x++)
                    {
                        if (t[x].Is("(")) d++;
                        else if (t[x].Is(")")) d--;
                        else if (d == 0 && t[x].Is(",")) a++;
                        else if (d == 0 && t[x].Blank && a < cols.Count && cols[a].Count == 1
                                 && (t[x - 1].Is(",") || x == j + 1) && (t[x + 1].Is(",") || x + 1 == e))
                            t[x] = BlankFor(Catalog.TypeOf(new List<string> { table }, cols[a][0].Low)) ?? t[x];
                    }
                    j = e + 1;
                    if (j < t.Count && t[j].Is(",")) j++;
                }
            }
        }
        for (int i = 0; i < t.Count; i++)
        {
            if (!t[i].Blank) continue;
            if (i >= 2 && IsCompare(t[i - 1]))
            {
                var l = t[i - 2];
                if (l.Name) t[i] = BlankFor(Catalog.TypeOf(tables, l.Low)) ?? t[i];
                else if (l.Is(")")) { t.Insert(i - 1, R("::text")); i++; }
            }
            else if (i + 2 < t.Count && IsCompare(t[i + 1]) && t[i + 2].Name && (i + 3 >= t.Count || !t[i + 3].Is(".") && !t[i + 3].Is("(")))
                t[i] = BlankFor(Catalog.TypeOf(tables, t[i + 2].Low)) ?? t[i];
        }
    }

    // Index of the table name in INSERT [INTO] [dbo.]name.
    static int InsertTable(List<Tok> t)
    {
        int n = t[1].Is("into") ? 2 : 1;
        while (n + 2 < t.Count && t[n + 1].Is(".")) n += 2;
        return n;
    }

    // INSERT without a column list: SQL Server fills the columns other than the identity column.
    static void AddColumnList(List<Tok> t)
    {
        int n = InsertTable(t);
        if (n + 1 >= t.Count || !(t[n + 1].Is("values") || t[n + 1].Is("select")) || Catalog.Columns(t[n].Low) is not { } cols) return;
        var list = new List<Tok> { new('o', "(") };
        foreach (var c in cols.Where(c => !c.Type.EndsWith(" identity")))
            list.AddRange(new[] { new Tok('q', c.Name), new Tok('o', ",") });
        list[^1] = new Tok('o', ")");
        t.InsertRange(n + 1, list);
    }

    static bool IsCompare(Tok k) => k.K == 'o' && k.T is "=" or "<>" or "!=" or "<" or ">" or "<=" or ">=";

    // What '' becomes for a column of that PostgreSQL type (null: it stays '').
    static Tok BlankFor(string pgType) => Catalog.Category(pgType) switch
    {
        'n' => new Tok('n', "0"),
        'd' => new Tok('s', "1900-01-01"),
        _ => null
    };

    // ---- CREATE TABLE ----

    static Stmt CreateTable(List<Tok> t, Stmt st)
    {
        int p = t.FindIndex(k => k.Is("("));
        var name = t[p - 1];
        st.CreateTable = name.Low;
        st.Columns = new List<Catalog.Column>();
        var parts = new List<string>();
        foreach (var e in Split(t, p + 1, Match(t, p)))
        {
            var clean = e.Where(k => !(k.Is("asc") || k.Is("desc"))).ToList();
            if (clean[0].Is("constraint") || clean[0].Is("primary") || clean[0].Is("unique") || clean[0].Is("foreign") || clean[0].Is("check"))
            {
                parts.Add(Join(Rw(clean)));
                continue;
            }
            int j = 2;
            var targs = new List<Tok>();
            if (j < clean.Count && clean[j].Is("("))
            {
                int c = Match(clean, j);
                targs = clean.GetRange(j + 1, c - j - 1);
                j = c + 1;
            }
            string type = MapType(clean[1].Low, targs, true);
            var rest = new List<Tok>();
            bool identity = false;
            for (; j < clean.Count; j++)
            {
                if (clean[j].Is("identity"))
                {
                    identity = true;
                    string gen = "generated by default as identity";
                    if (j + 1 < clean.Count && clean[j + 1].Is("("))
                    {
                        int c = Match(clean, j + 1);
                        var a = Split(clean, j + 2, c);
                        if (a.Count == 2) gen += " (start with " + Join(a[0]) + " increment by " + Join(a[1]) + ")";
                        j = c;
                    }
                    rest.Add(R(gen));
                }
                else if (clean[j].Is("collate")) j++;
                else if (!clean[j].Is("rowguidcol")) rest.Add(clean[j]);
            }
            parts.Add(Render(clean[0]) + " " + type + " " + Join(Rw(rest)));
            st.Columns.Add(new Catalog.Column(clean[0].Low, clean[0].T, identity ? type + " identity" : type));
        }
        st.Sql = "create table " + Render(name) + " (" + string.Join(", ", parts) + ")";
        return st;
    }

    // A SQL Server type (name and its arguments) as a PostgreSQL type; table: in CREATE TABLE.
    static string MapType(string name, List<Tok> args, bool table)
    {
        string a0 = args.Count > 0 ? args[0].T : null;
        switch (name)
        {
            case "int": case "integer": return "integer";
            case "bigint": return "bigint";
            // bit and tinyint columns both become smallint, so a bit column comes back as a 2-byte
            // int rather than a bit, and tinyint accepts values outside 0 to 255 without the
            // overflow error that SQL Server raises.
            case "smallint": case "tinyint": case "bit": return "smallint";
            case "decimal": case "numeric":
                return args.Count == 0 ? "numeric(18,0)" : "numeric(" + Join(args) + ")";
            // Money columns come back as decimal columns, not as money.
            case "money": return "numeric(19,4)";
            case "smallmoney": return "numeric(10,4)";
            case "float": return a0 != null && int.Parse(a0) <= 24 ? "real" : "double precision";
            case "real": return "real";
            // datetime2 keeps only milliseconds and smalldatetime keeps seconds, whereas SQL
            // Server stores datetime2 to 100 ns and rounds smalldatetime to the minute.
            case "datetime": case "smalldatetime": case "datetime2": return "timestamp(3)";
            case "date": return "date";
            case "time": return "time";
            case "char": case "nchar": case "varchar": case "nvarchar": case "text": case "ntext": case "sysname":
                // Every text column becomes citext with no length, so longer values are stored
                // where SQL Server raises a truncation error, and comparisons ignore case whatever
                // collation the column names.
                if (table) return "citext";
                return a0 != null && !a0.Equals("max", StringComparison.OrdinalIgnoreCase) ? "varchar(" + a0 + ")" : "text";
            case "uniqueidentifier": return "uuid";
            case "binary": case "varbinary": case "image": return "bytea";
            case "xml": return "text";
            default: return args.Count == 0 ? name : name + "(" + Join(args) + ")";
        }
    }

    // ---- expressions ----

    static readonly Dictionary<string, string> Units = new()
    {
        ["yy"] = "yy", ["yyyy"] = "yy", ["year"] = "yy", ["qq"] = "qq", ["q"] = "qq", ["quarter"] = "qq",
        ["mm"] = "mm", ["m"] = "mm", ["month"] = "mm", ["wk"] = "wk", ["ww"] = "wk", ["week"] = "wk",
        ["dd"] = "dd", ["d"] = "dd", ["day"] = "dd", ["dy"] = "dd", ["y"] = "dd", ["dayofyear"] = "dd",
        ["hh"] = "hh", ["hour"] = "hh", ["mi"] = "mi", ["n"] = "mi", ["minute"] = "mi",
        ["ss"] = "ss", ["s"] = "ss", ["second"] = "ss"
    };

    static readonly Dictionary<string, string> Styles = new()
    {
        ["120"] = "YYYY-MM-DD HH24:MI:SS", ["20"] = "YYYY-MM-DD HH24:MI:SS", ["121"] = "YYYY-MM-DD HH24:MI:SS.MS",
        ["21"] = "YYYY-MM-DD HH24:MI:SS.MS", ["23"] = "YYYY-MM-DD", ["111"] = "YYYY/MM/DD", ["102"] = "YYYY.MM.DD",
        ["112"] = "YYYYMMDD", ["108"] = "HH24:MI:SS", ["8"] = "HH24:MI:SS", ["101"] = "MM/DD/YYYY"
    };

    // Rewrites the tokens of one statement (or one function argument).
    static List<Tok> Rw(List<Tok> t)
    {
        var o = new List<Tok>();
        var tail = new Dictionary<int, string>();   // depth -> LIMIT / RETURNING to add where that level ends
        int depth = 0;
        void Flush(int d) { if (tail.Remove(d, out var x)) o.Add(R(x)); }
        for (int i = 0; i < t.Count; i++)
        {
            var k = t[i];
            if (k.Is("(")) { depth++; o.Add(k); continue; }
            if (k.Is(")")) { Flush(depth); depth--; o.Add(k); continue; }
            if (k.Is("union")) Flush(depth);
            if (k.Is("top") && i > 0 && (t[i - 1].Is("select") || t[i - 1].Is("distinct") || t[i - 1].Is("all")))
            {
                string n;
                if (t[i + 1].Is("(")) { int c = Match(t, i + 1); n = Join(t.GetRange(i + 2, c - i - 2)); i = c; }
                else n = t[++i].T;
                tail[depth] = (tail.GetValueOrDefault(depth) ?? "") + " limit " + n;
                continue;
            }
            if (k.Is("output") && i + 1 < t.Count && t[i + 1].Is("inserted"))
            {
                var cols = new List<Tok>();
                for (i++; i < t.Count && !(t[i].Is("values") || t[i].Is("select") || t[i].Is("default")); i++)
                    if (!t[i].Is("inserted") && !(t[i].Is(".") && t[i - 1].Is("inserted"))) cols.Add(t[i]);
                i--;
                tail[depth] = (tail.GetValueOrDefault(depth) ?? "") + " returning " + Join(cols);
                continue;
            }
            if (k.K == 'w' && i + 1 < t.Count && t[i + 1].Is("("))
            {
                int c = Match(t, i + 1);
                var f = Function(k.Low, Split(t, i + 2, c));
                if (f != null) { o.AddRange(f); i = c; continue; }
            }
            o.Add(k);
        }
        for (int d = depth; d >= 0; d--) Flush(d);
        return o;
    }

    // A T-SQL function call rewritten, or null when it stays as written.
    static List<Tok> Function(string name, List<List<Tok>> raw)
    {
        if (name is not ("getdate" or "isnull" or "len" or "charindex" or "datediff" or "dateadd" or "round"
            or "convert" or "cast" or "scope_identity")) return null;
        var a = raw.Select(Rw).ToList();
        string A(int j) => "(" + Join(a[j]) + ")";
        var o = new List<Tok>();
        switch (name)
        {
            case "getdate": o.Add(R("localtimestamp(3)")); break;
            // lastval() gives the last value drawn from any sequence in this session and fails if
            // none has been drawn yet, whereas SCOPE_IDENTITY() is NULL when the scope has
            // inserted no identity.
            case "scope_identity": o.Add(R("lastval()")); break;
            // PostgreSQL length counts trailing blanks, so len('a ') is 2 here but 1 in SQL
            // Server.
            case "len": o.Add(R("length(" + A(0) + ")")); break;
            case "isnull":
                o.Add(R(a[1].Count == 1 && a[1][0].Blank ? "coalesce(" + A(0) + "::text, '')" : "coalesce(" + A(0) + ", " + A(1) + ")"));
                break;
            // A third, start-position argument is dropped, so the search always starts at the
            // first character.
            case "charindex": o.Add(R("strpos(lower(" + A(1) + "), lower(" + A(0) + "))")); break;
            case "round": o.Add(R(a.Count == 2 ? "round(" + A(0) + "::numeric, " + A(1) + ")" : "round(" + A(0) + ")")); break;
            case "datediff":
            case "dateadd":
                // Units missing from Units, such as millisecond, microsecond or weekday, give
                // error 155, though SQL Server accepts them.
                if (!Units.TryGetValue(raw[0][0].Low, out var u))
                    throw new TdsError(155, "'" + raw[0][0].T + "' is not a recognized " + name + " option.");
                o.Add(R(name + "('" + u + "', " + A(1) + ", " + A(2) + ")"));
                break;
            case "cast":
            {
                var e = raw[0];
                int at = e.FindLastIndex(x => x.Is("as"));
                var ty = e.GetRange(at + 1, e.Count - at - 1);
                o.Add(R(Cast(Rw(e.GetRange(0, at)), ty)));
                break;
            }
            case "convert":
            {
                var ty = raw[0];
                string tn = ty[0].Low;
                if (a.Count == 3 && tn.Contains("char") && Styles.TryGetValue(raw[2][0].T, out var fmt))
                {
                    string s = "to_char(" + A(1) + "::timestamp, '" + fmt + "')";
                    if (ty.Count > 2 && ty[2].K == 'n') s = "left(" + s + ", " + ty[2].T + ")";
                    o.Add(R(s));
                }
                else o.Add(R(Cast(a[1], ty)));
                break;
            }
        }
        return o;
    }

    // cast(x as type) for a T-SQL type; '' cast to a number or a date gives 0 / 1900-01-01.
    static string Cast(List<Tok> x, List<Tok> ty)
    {
        var args = ty.Count > 2 && ty[1].Is("(") ? ty.GetRange(2, ty.Count - 3) : new List<Tok>();
        string pg = MapType(ty[0].Low, args, false);
        if (x.Count == 1 && x[0].Blank) x = new List<Tok> { BlankFor(pg) ?? x[0] };
        return "cast(" + Join(x) + " as " + pg + ")";
    }
}

// An error to send back as a SQL Server ERROR token.
public sealed class TdsError : Exception
{
    public int Number;
    public TdsError(int number, string message) : base(message) { Number = number; }
}
