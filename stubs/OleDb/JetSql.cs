// Stands in for Jet OLE DB / System.Data.OleDb: turns the Jet SQL the program sends into SQLite SQL
// (only the Jet syntax the program's SQL uses) and works out the .NET type Jet gave each result column.
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace System.Data.OleDb
{
    /// <summary>
    /// Turns each Jet SQL statement into one or more SQLite statements and works out Jet's .NET
    /// type for each result column, whereas the real OLE DB provider hands the command text to the
    /// Jet engine as written and takes column types from it. Tokenize splits the text, and
    /// RewriteExpressions patches Jet-only expressions through position edits. Translate then
    /// splits SELECT INTO, INSERT INTO ... SELECT, CREATE TABLE and ALTER TABLE ... ADD PRIMARY KEY
    /// into SQLite steps. InferSelectTypes and Evaluate look up column types through IJetCatalog.
    /// Syntax outside these cases reaches SQLite unchanged, which Jet would have read as its own
    /// syntax.
    /// </summary>
    internal enum JetTokenKind { Word, Name, Text, Number, Param, Symbol }

    internal sealed class JetToken
    {
        public JetTokenKind Kind;
        public int Start;
        public int End;
        public string Value;
        // Parenthesis depth; an opening or closing parenthesis carries the depth outside it.
        public int Depth;

        public bool Is(string word)
        {
            return Kind == JetTokenKind.Word && string.Equals(Value, word, StringComparison.OrdinalIgnoreCase);
        }

        public bool IsSymbol(string symbol)
        {
            return Kind == JetTokenKind.Symbol && Value == symbol;
        }

        public bool IsIdentifier
        {
            get { return Kind == JetTokenKind.Name || (Kind == JetTokenKind.Word && !JetSql.IsKeyword(Value)); }
        }
    }

    /// <summary>What a translation needs from the open database: result columns of a query and table layouts.</summary>
    internal interface IJetCatalog
    {
        // Schema of a query's result (ColumnName, DataTypeName), without running it.
        DataTable DescribeQuery(string sql);
        // The CREATE TABLE text of a table, or null.
        string TableSql(string table);
        // Declared type of a table's column, or null when unknown.
        string ColumnDecl(string table, string column);
    }

    internal static class JetSql
    {
        private static readonly HashSet<string> s_keywords = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            "SELECT", "FROM", "WHERE", "GROUP", "ORDER", "BY", "HAVING", "UNION", "LIMIT", "ON", "AS", "INNER", "LEFT",
            "RIGHT", "OUTER", "JOIN", "CROSS", "FULL", "AND", "OR", "NOT", "IN", "IS", "NULL", "LIKE", "BETWEEN", "INTO",
            "VALUES", "SET", "DISTINCT", "TOP", "CASE", "WHEN", "THEN", "ELSE", "END", "ASC", "DESC", "ALL"
        };

        private static readonly HashSet<string> s_stringFunctions = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            "STR", "TRIM", "LTRIM", "RTRIM", "UCASE", "LCASE", "LEFT", "RIGHT", "MID", "SUBSTR", "SUBSTRING", "UPPER", "LOWER", "CSTR"
        };

        public static bool IsKeyword(string word)
        {
            return s_keywords.Contains(word);
        }

        private static bool IsNameChar(char c)
        {
            return char.IsLetterOrDigit(c) || c == '_' || c == '$' || (c > 127 && !char.IsWhiteSpace(c));
        }

        public static List<JetToken> Tokenize(string s)
        {
            List<JetToken> list = new List<JetToken>();
            int i = 0, depth = 0;
            while (i < s.Length)
            {
                char c = s[i];
                if (char.IsWhiteSpace(c))
                {
                    i++;
                    continue;
                }
                JetToken t = new JetToken();
                t.Start = i;
                if (c == '\'' || c == '"')
                {
                    i++;
                    while (i < s.Length)
                    {
                        if (s[i] == c)
                        {
                            if (i + 1 < s.Length && s[i + 1] == c) i += 2;
                            else { i++; break; }
                        }
                        else i++;
                    }
                    t.Kind = JetTokenKind.Text;
                }
                else if (c == '[' || c == '`')
                {
                    int e = s.IndexOf(c == '[' ? ']' : '`', i + 1);
                    if (e < 0) e = s.Length - 1;
                    t.Kind = JetTokenKind.Name;
                    t.Value = s.Substring(i + 1, Math.Max(0, e - i - 1));
                    i = e + 1;
                }
                else if (char.IsDigit(c) || (c == '.' && i + 1 < s.Length && char.IsDigit(s[i + 1])))
                {
                    while (i < s.Length && (char.IsDigit(s[i]) || s[i] == '.')) i++;
                    if (i + 1 < s.Length && (s[i] == 'e' || s[i] == 'E') && (char.IsDigit(s[i + 1]) || ((s[i + 1] == '+' || s[i + 1] == '-') && i + 2 < s.Length && char.IsDigit(s[i + 2]))))
                    {
                        i += 2;
                        while (i < s.Length && char.IsDigit(s[i])) i++;
                    }
                    t.Kind = JetTokenKind.Number;
                }
                else if (c == '?')
                {
                    i++;
                    t.Kind = JetTokenKind.Param;
                }
                else if (c == '@')
                {
                    i++;
                    if (i < s.Length && s[i] == '@') i++;
                    while (i < s.Length && IsNameChar(s[i])) i++;
                    t.Kind = JetTokenKind.Param;
                }
                else if (IsNameChar(c))
                {
                    while (i < s.Length && IsNameChar(s[i])) i++;
                    t.Kind = JetTokenKind.Word;
                }
                else
                {
                    string two = i + 1 < s.Length ? s.Substring(i, 2) : null;
                    if (two == "<=" || two == ">=" || two == "<>" || two == "!=" || two == "||" || two == "==") i += 2;
                    else i++;
                    // Jet reads #...# as a date literal, but here a '#' becomes a lone
                    // one-character Symbol token and nothing rewrites it, so such literals reach
                    // SQLite as written.
                    t.Kind = JetTokenKind.Symbol;
                }
                t.End = i;
                if (t.Value == null) t.Value = s.Substring(t.Start, t.End - t.Start);
                if (t.IsSymbol("("))
                {
                    t.Depth = depth++;
                }
                else if (t.IsSymbol(")"))
                {
                    if (depth > 0) depth--;
                    t.Depth = depth;
                }
                else t.Depth = depth;
                list.Add(t);
            }
            return list;
        }

        private struct Edit
        {
            public int Start, End;
            public string Text;
            public Edit(int start, int end, string text) { Start = start; End = end; Text = text; }
        }

        private static string Apply(string s, List<Edit> edits)
        {
            if (edits.Count == 0) return s;
            edits.Sort((a, b) => a.Start != b.Start ? a.Start.CompareTo(b.Start) : a.End.CompareTo(b.End));
            StringBuilder sb = new StringBuilder();
            int pos = 0;
            foreach (Edit e in edits)
            {
                if (e.Start < pos) continue;
                sb.Append(s, pos, e.Start - pos).Append(e.Text);
                pos = e.End;
            }
            sb.Append(s, pos, s.Length - pos);
            return sb.ToString();
        }

        public static int MatchParen(List<JetToken> t, int open)
        {
            int d = t[open].Depth;
            for (int i = open + 1; i < t.Count; i++)
            {
                if (t[i].IsSymbol(")") && t[i].Depth == d) return i;
            }
            return t.Count - 1;
        }

        private static int MatchOpen(List<JetToken> t, int close)
        {
            int d = t[close].Depth;
            for (int i = close - 1; i >= 0; i--)
            {
                if (t[i].IsSymbol("(") && t[i].Depth == d) return i;
            }
            return 0;
        }

        private static string Quote(string name)
        {
            return "[" + name + "]";
        }

        private static bool IsStringOperand(List<JetToken> t, int i, bool left)
        {
            if (i < 0 || i >= t.Count) return false;
            if (t[i].Kind == JetTokenKind.Text) return true;
            if (left && t[i].IsSymbol(")"))
            {
                int open = MatchOpen(t, i);
                return open > 0 && t[open - 1].Kind == JetTokenKind.Word && s_stringFunctions.Contains(t[open - 1].Value);
            }
            return !left && t[i].Kind == JetTokenKind.Word && s_stringFunctions.Contains(t[i].Value) && i + 1 < t.Count && t[i + 1].IsSymbol("(");
        }

        /// <summary>
        /// Rewrites the Jet syntax found in the program's SQL: @@IDENTITY, parameter names (Jet binds by
        /// position), double-quoted strings, TOP n, + on strings. Str() is a registered SQLite function.
        /// </summary>
        private static string RewriteExpressions(string s)
        {
            List<JetToken> t = Tokenize(s);
            List<Edit> edits = new List<Edit>();
            for (int i = 0; i < t.Count; i++)
            {
                JetToken k = t[i];
                if (k.Kind == JetTokenKind.Param && k.Value.StartsWith("@@", StringComparison.Ordinal))
                {
                    if (string.Equals(k.Value, "@@IDENTITY", StringComparison.OrdinalIgnoreCase))
                        edits.Add(new Edit(k.Start, k.End, "last_insert_rowid()"));
                }
                else if (k.Kind == JetTokenKind.Param && k.Value.Length > 1)
                {
                    edits.Add(new Edit(k.Start, k.End, "?"));
                }
                else if (k.Kind == JetTokenKind.Text && k.Value[0] == '"')
                {
                    string inner = k.Value.Substring(1, Math.Max(0, k.Value.Length - 2)).Replace("\"\"", "\"");
                    edits.Add(new Edit(k.Start, k.End, "'" + inner.Replace("'", "''") + "'"));
                }
                else if (k.IsSymbol("+") && (IsStringOperand(t, i - 1, true) || IsStringOperand(t, i + 1, false)))
                {
                    // A + becomes || only beside a quoted text or a call to a name in
                    // s_stringFunctions: Name + 'x' becomes Name || 'x'. Jet also joins text with
                    // + when both sides are text columns, and with &, but First + Last and First &
                    // Last are left as written here. SQLite then reads them as its arithmetic +
                    // and bitwise &.
                    edits.Add(new Edit(k.Start, k.End, "||"));
                }
                else if (k.Is("SELECT"))
                {
                    int j = i + 1;
                    // DISTINCTROW is only stepped over here to find TOP and stays in the text,
                    // though SQLite has no such keyword; Jet understands it.
                    if (j < t.Count && (t[j].Is("DISTINCT") || t[j].Is("ALL") || t[j].Is("DISTINCTROW"))) j++;
                    if (j + 1 < t.Count && t[j].Is("TOP") && t[j + 1].Kind == JetTokenKind.Number)
                    {
                        // Jet's TOP n also returns every row tied with the last one on the ORDER
                        // BY values, and it accepts TOP n PERCENT. LIMIT gives at most n rows with
                        // no ties. With PERCENT, only TOP and the number are removed and moved to
                        // LIMIT, so the word PERCENT is left behind in the select list.
                        edits.Add(new Edit(t[j].Start, t[j + 1].End, ""));
                        int end = s.Length;
                        for (int m = j + 2; m < t.Count; m++)
                        {
                            if (t[m].Depth < k.Depth || (t[m].IsSymbol(";") && t[m].Depth == k.Depth))
                            {
                                end = t[m].Start;
                                break;
                            }
                        }
                        edits.Add(new Edit(end, end, " LIMIT " + t[j + 1].Value + " "));
                    }
                }
            }
            return Apply(s, edits);
        }

        /// <summary>
        /// Gives the SQLite statements for one Jet statement; the last one gives the command's result.
        /// </summary>
        public static List<string> Translate(string jet, IJetCatalog catalog)
        {
            string s = RewriteExpressions(jet);
            List<JetToken> t = Tokenize(s);
            List<string> result = new List<string>();
            if (t.Count >= 4 && t[0].Is("SELECT"))
            {
                int into = -1;
                for (int i = 1; i < t.Count && !(t[i].Is("FROM") && t[i].Depth == 0); i++)
                {
                    if (t[i].Is("INTO") && t[i].Depth == 0) { into = i; break; }
                }
                if (into > 0 && into + 1 < t.Count)
                {
                    // SELECT ... INTO t FROM ...: the new table takes the query's column names and types.
                    string table = t[into + 1].Value;
                    string select = s.Substring(0, t[into].Start) + s.Substring(t[into + 1].End);
                    DataTable schema = catalog.DescribeQuery(select);
                    Type[] types = InferSelectTypes(select, schema.Rows.Count, catalog);
                    StringBuilder create = new StringBuilder("CREATE TABLE " + Quote(table) + " (");
                    for (int c = 0; c < schema.Rows.Count; c++)
                    {
                        DataRow col = schema.Rows[c];
                        string decl = Convert.ToString(col["DataTypeName"]);
                        Type type = decl.Length > 0 ? JetTypes.FromDecl(decl) : types[c];
                        if (decl.Length == 0) decl = JetTypes.ToDecl(type);
                        if (c > 0) create.Append(", ");
                        create.Append(Quote(Convert.ToString(col["ColumnName"]))).Append(' ').Append(decl);
                        if (type == typeof(string)) create.Append(" COLLATE NOCASE");
                    }
                    create.Append(')');
                    result.Add(create.ToString());
                    result.Add("INSERT INTO " + Quote(table) + " " + select);
                    return result;
                }
            }
            if (t.Count >= 4 && t[0].Is("INSERT") && t[1].Is("INTO") && t[3].Is("SELECT"))
            {
                // Jet matches INSERT INTO t SELECT ... by column name; SQLite goes by position.
                string select = s.Substring(t[3].Start);
                DataTable schema = catalog.DescribeQuery(select);
                StringBuilder cols = new StringBuilder();
                foreach (DataRow col in schema.Rows)
                {
                    if (cols.Length > 0) cols.Append(',');
                    cols.Append(Quote(Convert.ToString(col["ColumnName"])));
                }
                result.Add(s.Substring(0, t[2].End) + " (" + cols + ") " + select);
                return result;
            }
            if (t.Count >= 4 && t[0].Is("CREATE") && t[1].Is("TABLE"))
            {
                result.Add(RewriteCreateTable(s, t));
                return result;
            }
            if (t.Count >= 7 && t[0].Is("ALTER") && t[1].Is("TABLE") && t[3].Is("ADD"))
            {
                int p = t[4].Is("CONSTRAINT") ? 6 : 4;
                if (p + 2 < t.Count && t[p].Is("PRIMARY") && t[p + 1].Is("KEY") && t[p + 2].IsSymbol("("))
                {
                    // SQLite has no ALTER TABLE ... ADD PRIMARY KEY: the table is built again with the key.
                    string table = t[2].Value;
                    string keys = s.Substring(t[p + 2].Start, t[MatchParen(t, p + 2)].End - t[p + 2].Start);
                    string create = catalog.TableSql(table);
                    int close = create.LastIndexOf(')');
                    string old = table + "__jet_old";
                    result.Add("ALTER TABLE " + Quote(table) + " RENAME TO " + Quote(old));
                    result.Add(create.Substring(0, close) + ", PRIMARY KEY " + keys + create.Substring(close));
                    result.Add("INSERT INTO " + Quote(table) + " SELECT * FROM " + Quote(old));
                    result.Add("DROP TABLE " + Quote(old));
                    return result;
                }
            }
            result.Add(s);
            return result;
        }

        /// <summary>
        /// int IDENTITY(1,1) becomes an SQLite autonumber; text columns compare without case and yes/no
        /// columns are never null, as in Jet.
        /// </summary>
        private static string RewriteCreateTable(string s, List<JetToken> t)
        {
            int open = -1;
            for (int i = 2; i < t.Count; i++)
            {
                if (t[i].IsSymbol("(")) { open = i; break; }
            }
            if (open < 0) return s;
            int close = MatchParen(t, open);
            List<Edit> edits = new List<Edit>();
            int start = open + 1;
            for (int i = open + 1; i <= close; i++)
            {
                if (!(i == close || (t[i].IsSymbol(",") && t[i].Depth == t[open].Depth + 1))) continue;
                int a = start, b = i;
                start = i + 1;
                if (b - a < 2 || !t[a].IsIdentifier || t[a].Is("PRIMARY") || t[a].Is("CONSTRAINT") || t[a].Is("UNIQUE")) continue;
                int typeEnd = a + 2;
                if (typeEnd < b && t[typeEnd].IsSymbol("(")) typeEnd = MatchParen(t, typeEnd) + 1;
                string type = t[a + 1].Value.ToUpperInvariant();
                bool hasDefault = false, hasNotNull = false, hasCollate = false;
                int identity = -1;
                for (int k = typeEnd; k < b; k++)
                {
                    if (t[k].Is("DEFAULT")) hasDefault = true;
                    if (t[k].Is("NOT") && k + 1 < b && t[k + 1].Is("NULL")) hasNotNull = true;
                    if (t[k].Is("COLLATE")) hasCollate = true;
                    if (t[k].Is("IDENTITY")) identity = k;
                }
                if (identity >= 0)
                {
                    int idEnd = identity + 1 < b && t[identity + 1].IsSymbol("(") ? MatchParen(t, identity + 1) : identity;
                    // Jet's IDENTITY(seed, increment) starts the counter at seed and steps by
                    // increment. Here the arguments are dropped along with the type, so numbering
                    // follows SQLite AUTOINCREMENT, which starts at 1 on an empty table and grows
                    // by 1.
                    edits.Add(new Edit(t[a + 1].Start, t[idEnd].End, "INTEGER PRIMARY KEY AUTOINCREMENT"));
                    for (int k = idEnd + 1; k + 1 < b; k++)
                    {
                        if (t[k].Is("PRIMARY") && t[k + 1].Is("KEY")) edits.Add(new Edit(t[k].Start, t[k + 1].End, ""));
                    }
                    continue;
                }
                Type net = JetTypes.FromDecl(type);
                int at = t[typeEnd - 1].End;
                // SQLite's NOCASE folds only ASCII letters, while Jet compares other letters
                // without case too, so 'É' and 'é' still differ in these columns.
                if (net == typeof(string) && !hasCollate)
                    edits.Add(new Edit(at, at, " COLLATE NOCASE"));
                else if (net == typeof(bool) && !hasDefault && !hasNotNull)
                    edits.Add(new Edit(at, at, " NOT NULL ON CONFLICT REPLACE DEFAULT 0"));
            }
            return Apply(s, edits);
        }

        /// <summary>Tells whether a statement changes the layout of the database.</summary>
        public static bool IsDdl(string sql)
        {
            List<JetToken> t = Tokenize(sql);
            return t.Count > 0 && (t[0].Is("CREATE") || t[0].Is("DROP") || t[0].Is("ALTER"));
        }

        public static bool HasParameters(string sql)
        {
            foreach (JetToken k in Tokenize(sql))
            {
                if (k.Kind == JetTokenKind.Param) return true;
            }
            return false;
        }

        // ---- Result column types --------------------------------------------------------------

        private sealed class Source
        {
            public string Table;
            public string Alias;
        }

        private struct ExprType
        {
            public Type Type;
            public bool Literal;
            public ExprType(Type type, bool literal) { Type = type; Literal = literal; }
        }

        /// <summary>
        /// Types of the result columns of a SELECT as Jet gives them, for the columns that are
        /// expressions (null where nothing is known). columnCount is the number of visible result columns.
        /// </summary>
        public static Type[] InferSelectTypes(string sql, int columnCount, IJetCatalog catalog)
        {
            // Entries stay null for star items and any items between the first and last *, for
            // parameters, and for columns of subqueries or of tables the catalog does not know.
            // They also stay null for comparisons, AND, OR, NOT, LIKE and MOD. Jet reports a type
            // for every result column.
            Type[] types = new Type[columnCount];
            List<JetToken> t = Tokenize(sql);
            int select = -1;
            for (int i = 0; i < t.Count; i++)
            {
                if (t[i].Is("SELECT") && t[i].Depth == 0) { select = i; break; }
            }
            if (select < 0) return types;
            int a = select + 1;
            if (a < t.Count && (t[a].Is("DISTINCT") || t[a].Is("ALL") || t[a].Is("DISTINCTROW"))) a++;
            int from = t.Count;
            List<int[]> items = new List<int[]>();
            int itemStart = a;
            for (int i = a; i <= t.Count; i++)
            {
                bool end = i == t.Count || (t[i].Depth == 0 && (t[i].Is("FROM") || t[i].Is("INTO") || t[i].IsSymbol(";")));
                if (end || (t[i].IsSymbol(",") && t[i].Depth == 0))
                {
                    items.Add(new int[] { itemStart, i });
                    itemStart = i + 1;
                }
                if (end)
                {
                    from = i;
                    break;
                }
            }
            List<Source> sources = ParseFrom(t, from);
            int firstStar = -1, lastStar = -1;
            for (int n = 0; n < items.Count; n++)
            {
                int[] it = items[n];
                if (it[1] > it[0] && t[it[1] - 1].IsSymbol("*"))
                {
                    if (firstStar < 0) firstStar = n;
                    lastStar = n;
                }
            }
            for (int n = 0; n < items.Count; n++)
            {
                int column;
                if (firstStar < 0 || n < firstStar) column = n;
                else if (n > lastStar) column = columnCount - (items.Count - n);
                else continue;
                if (column < 0 || column >= columnCount) continue;
                int[] it = items[n];
                int b = it[1];
                // Drop "AS alias" (or a bare alias after a closing parenthesis).
                for (int k = it[0]; k < b; k++)
                {
                    if (t[k].Is("AS") && t[k].Depth == 0) { b = k; break; }
                }
                if (b == it[1] && b - it[0] >= 2 && t[b - 1].IsIdentifier && t[b - 2].IsSymbol(")")) b--;
                types[column] = Evaluate(t, it[0], b, sources, catalog).Type;
            }
            return types;
        }

        private static List<Source> ParseFrom(List<JetToken> t, int from)
        {
            List<Source> sources = new List<Source>();
            if (from >= t.Count || !t[from].Is("FROM")) return sources;
            for (int i = from + 1; i < t.Count; i++)
            {
                JetToken k = t[i];
                if (k.Depth == 0 && (k.Is("WHERE") || k.Is("GROUP") || k.Is("ORDER") || k.Is("HAVING") || k.Is("UNION") || k.Is("LIMIT"))) break;
                if (k.IsSymbol("(") && i + 1 < t.Count && t[i + 1].Is("SELECT"))
                {
                    i = MatchParen(t, i);
                    continue;
                }
                JetToken prev = t[i - 1];
                if (k.IsIdentifier && (i == from + 1 || prev.IsSymbol(",") || prev.Is("JOIN") || prev.IsSymbol("(")))
                {
                    Source src = new Source();
                    src.Table = k.Value;
                    int j = i + 1;
                    if (j < t.Count && t[j].Is("AS")) j++;
                    if (j < t.Count && t[j].IsIdentifier)
                    {
                        src.Alias = t[j].Value;
                        i = j;
                    }
                    sources.Add(src);
                }
            }
            return sources;
        }

        private static ExprType Evaluate(List<JetToken> t, int a, int b, List<Source> sources, IJetCatalog catalog)
        {
            while (b - a >= 2 && t[a].IsSymbol("(") && MatchParen(t, a) == b - 1)
            {
                a++;
                b--;
            }
            if (b <= a) return new ExprType(null, false);
            if (b - a == 1)
            {
                JetToken k = t[a];
                switch (k.Kind)
                {
                    case JetTokenKind.Text:
                        return new ExprType(typeof(string), true);
                    case JetTokenKind.Number:
                        return new ExprType(k.Value.IndexOfAny(new char[] { '.', 'e', 'E' }) >= 0 ? typeof(double) : typeof(int), true);
                    case JetTokenKind.Param:
                        return new ExprType(null, true);
                    case JetTokenKind.Word:
                        if (k.Is("TRUE") || k.Is("FALSE")) return new ExprType(typeof(bool), true);
                        if (k.Is("NULL")) return new ExprType(null, true);
                        return new ExprType(LookupColumn(null, k.Value, sources, catalog), false);
                    case JetTokenKind.Name:
                        return new ExprType(LookupColumn(null, k.Value, sources, catalog), false);
                }
                return new ExprType(null, false);
            }
            if (b - a == 3 && t[a + 1].IsSymbol(".") && t[a].Kind != JetTokenKind.Number)
            {
                return new ExprType(LookupColumn(t[a].Value, t[a + 2].Value, sources, catalog), false);
            }
            if (t[a].Kind == JetTokenKind.Word && t[a + 1].IsSymbol("(") && MatchParen(t, a + 1) == b - 1)
            {
                List<int[]> args = new List<int[]>();
                int argStart = a + 2;
                for (int i = a + 2; i <= b - 1; i++)
                {
                    if (i == b - 1 || (t[i].IsSymbol(",") && t[i].Depth == t[a + 1].Depth + 1))
                    {
                        args.Add(new int[] { argStart, i });
                        argStart = i + 1;
                    }
                }
                string name = t[a].Value.ToUpperInvariant();
                switch (name)
                {
                    case "COUNT":
                    case "LAST_INSERT_ROWID":
                    case "LEN":
                    case "LENGTH":
                    case "INSTR":
                    case "CINT":
                    case "CLNG":
                        return new ExprType(typeof(int), false);
                    case "AVG":
                    case "CDBL":
                        return new ExprType(typeof(double), false);
                    case "CCUR":
                    case "CDEC":
                        return new ExprType(typeof(decimal), false);
                    case "SUM":
                    case "MAX":
                    case "MIN":
                    case "FIRST":
                    case "LAST":
                    case "ABS":
                    case "ROUND":
                        if (args.Count == 0) break;
                        ExprType arg = Evaluate(t, args[0][0], args[0][1], sources, catalog);
                        return new ExprType(arg.Type == typeof(string) && name == "SUM" ? typeof(double) : arg.Type, false);
                    case "IIF":
                        if (args.Count < 3) break;
                        return Combine(new ExprType[] { Evaluate(t, args[1][0], args[1][1], sources, catalog), Evaluate(t, args[2][0], args[2][1], sources, catalog) }, false);
                    default:
                        if (s_stringFunctions.Contains(name)) return new ExprType(typeof(string), false);
                        break;
                }
                return new ExprType(null, false);
            }
            if (t[a].Is("CASE"))
            {
                List<ExprType> parts = new List<ExprType>();
                int d = t[a].Depth;
                int partStart = -1;
                for (int i = a + 1; i < b; i++)
                {
                    if (t[i].Depth != d) continue;
                    if (t[i].Is("WHEN") || t[i].Is("ELSE") || t[i].Is("END") || t[i].Is("THEN"))
                    {
                        if (partStart >= 0) parts.Add(Evaluate(t, partStart, i, sources, catalog));
                        partStart = (t[i].Is("THEN") || t[i].Is("ELSE")) ? i + 1 : -1;
                    }
                }
                return Combine(parts.ToArray(), false);
            }
            // Operators at the top level of the expression.
            List<ExprType> operands = new List<ExprType>();
            bool division = false;
            int depth = t[a].Depth;
            int opStart = a;
            for (int i = a; i <= b; i++)
            {
                if (i < b && t[i].Depth != depth) continue;
                if (i < b && t[i].Kind == JetTokenKind.Symbol)
                {
                    string v = t[i].Value;
                    if (v == "||" || v == "&") return new ExprType(typeof(string), false);
                    if (v == "=" || v == "<" || v == ">" || v == "<=" || v == ">=" || v == "<>") return new ExprType(null, false);
                    if (v != "+" && v != "-" && v != "*" && v != "/" && v != "\\") continue;
                    if (v == "/") division = true;
                }
                else if (i < b && (t[i].Is("AND") || t[i].Is("OR") || t[i].Is("NOT") || t[i].Is("LIKE") || t[i].Is("MOD"))) return new ExprType(null, false);
                else if (i < b) continue;
                if (i > opStart) operands.Add(Evaluate(t, opStart, i, sources, catalog));
                opStart = i + 1;
            }
            ExprType r = Combine(operands.ToArray(), division);
            return r;
        }

        private static int Rank(Type type)
        {
            if (type == typeof(string)) return 9;
            if (type == typeof(DateTime)) return 8;
            if (type == typeof(decimal)) return 7;
            if (type == typeof(double)) return 6;
            if (type == typeof(float)) return 5;
            if (type == typeof(int)) return 4;
            if (type == typeof(short)) return 3;
            if (type == typeof(byte)) return 2;
            if (type == typeof(bool)) return 1;
            return 0;
        }

        private static ExprType Combine(ExprType[] parts, bool division)
        {
            Type column = null, literal = null;
            foreach (ExprType p in parts)
            {
                if (p.Type == null) continue;
                if (p.Literal)
                {
                    if (Rank(p.Type) > Rank(literal)) literal = p.Type;
                }
                else if (Rank(p.Type) > Rank(column)) column = p.Type;
            }
            Type result;
            if (column == null) result = literal;
            else if (literal == typeof(string) || (Rank(column) <= 4 && Rank(literal) > Rank(column))) result = literal;
            else result = column;
            if (division && result != null && Rank(result) <= 4) result = typeof(double);
            return new ExprType(result, column == null);
        }

        private static Type LookupColumn(string qualifier, string column, List<Source> sources, IJetCatalog catalog)
        {
            foreach (Source src in sources)
            {
                if (qualifier != null && !string.Equals(qualifier, src.Alias, StringComparison.OrdinalIgnoreCase)
                    && !string.Equals(qualifier, src.Table, StringComparison.OrdinalIgnoreCase)) continue;
                string decl = catalog.ColumnDecl(src.Table, column);
                if (decl != null) return JetTypes.FromDecl(decl);
            }
            return null;
        }
    }

    /// <summary>The .NET types Jet gives its column types.</summary>
    internal static class JetTypes
    {
        public static Type FromDecl(string decl)
        {
            if (string.IsNullOrEmpty(decl)) return null;
            string d = decl.ToUpperInvariant();
            int paren = d.IndexOf('(');
            if (paren >= 0) d = d.Substring(0, paren);
            d = d.Trim();
            switch (d)
            {
                case "INTEGER": case "INT": case "LONG": case "COUNTER": case "AUTOINCREMENT": case "IDENTITY":
                case "BIGINT": case "MEDIUMINT": case "INT4": case "INTEGER4":
                    return typeof(int);
                case "SMALLINT": case "SHORT": case "INT2": case "INTEGER2":
                    return typeof(short);
                case "BYTE": case "TINYINT": case "INTEGER1":
                    return typeof(byte);
                case "DECIMAL": case "NUMERIC": case "NUM": case "DEC": case "CURRENCY": case "MONEY":
                    return typeof(decimal);
                case "DOUBLE": case "FLOAT": case "FLOAT8": case "DOUBLE PRECISION": case "NUMBER": case "IEEEDOUBLE":
                    return typeof(double);
                case "REAL": case "SINGLE": case "FLOAT4": case "IEEESINGLE":
                    return typeof(float);
                case "BIT": case "YESNO": case "BOOLEAN": case "BOOL": case "LOGICAL": case "LOGICAL1":
                    return typeof(bool);
                case "DATETIME": case "DATE": case "TIME": case "TIMESTAMP": case "SMALLDATETIME":
                    return typeof(DateTime);
                case "BLOB": case "IMAGE": case "OLEOBJECT": case "LONGBINARY": case "BINARY": case "VARBINARY": case "GENERAL":
                    return typeof(byte[]);
                case "GUID": case "UNIQUEIDENTIFIER":
                    return typeof(Guid);
            }
            if (d.Contains("CHAR") || d.Contains("TEXT") || d.Contains("CLOB") || d == "MEMO" || d == "STRING" || d == "NOTE")
                return typeof(string);
            if (d.Contains("INT")) return typeof(int);
            return null;
        }

        public static string ToDecl(Type type)
        {
            if (type == typeof(int)) return "LONG";
            if (type == typeof(short)) return "SHORT";
            if (type == typeof(byte)) return "BYTE";
            if (type == typeof(decimal)) return "DECIMAL";
            if (type == typeof(double)) return "DOUBLE";
            if (type == typeof(float)) return "REAL";
            if (type == typeof(bool)) return "BIT";
            if (type == typeof(DateTime)) return "DATETIME";
            if (type == typeof(byte[])) return "BLOB";
            return "TEXT";
        }

        /// <summary>A value read from SQLite, as the Jet type of its column.</summary>
        public static object ToJet(object value, Type type)
        {
            if (value == null || value is DBNull || type == null || type.IsInstanceOfType(value)) return value ?? DBNull.Value;
            // When the conversion throws FormatException, InvalidCastException or
            // OverflowException, the SQLite value comes back unchanged, so a column can yield a
            // value that is not of its Jet type. The real provider gives a value of the column's
            // type or DBNull.
            try
            {
                if (type == typeof(bool))
                {
                    string text = value as string;
                    if (text != null)
                    {
                        double number;
                        if (double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out number)) return number != 0;
                        return bool.Parse(text);
                    }
                    return Convert.ToDouble(value, CultureInfo.InvariantCulture) != 0;
                }
                if (type == typeof(byte[]))
                {
                    string text = value as string;
                    return text != null ? Encoding.UTF8.GetBytes(text) : value;
                }
                if (type == typeof(Guid)) return new Guid(value.ToString());
                if (type == typeof(string) && value is byte[]) return Encoding.UTF8.GetString((byte[])value);
                return Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
            }
            catch (FormatException)
            {
                return value;
            }
            catch (InvalidCastException)
            {
                return value;
            }
            catch (OverflowException)
            {
                return value;
            }
        }
    }
}
