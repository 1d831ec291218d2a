// Part of the SQL Server stand-in (see Program.cs): runs T-SQL on SQLite. It translates only the
// constructs that db/IxtaTia.sql and the code send, and interprets procedure bodies made of
// BEGIN/END, IF/ELSE, RETURN and plain statements ended by ';'.
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;

namespace SqlServerStandIn;

record Tok(string Texto, char Clase)
{
    // Clase: i identifier, b [bracketed] or "quoted" name, s string literal, n number, v @variable, p punctuation
    public string U => Clase == 'i' ? Texto.ToUpperInvariant() : Texto;
}

class Procedimiento
{
    public List<(string Nombre, string Tipo, List<Tok> Defecto)> Parametros = new();
    public List<Tok> Cuerpo;
}

class Contexto
{
    public SqliteConnection Cn;
    public Respuesta R;
    public byte Done = 0xFD;
    public Dictionary<string, object> Vars = new(StringComparer.OrdinalIgnoreCase);
    public Dictionary<string, string> Tipos = new(StringComparer.OrdinalIgnoreCase);
    public int? Retorno;
}

class Motor
{
    static readonly CultureInfo Inv = CultureInfo.InvariantCulture;
    static readonly HashSet<string> Inicios = new() { "BEGIN", "SELECT", "INSERT", "UPDATE", "DELETE", "RETURN", "IF" };
    static readonly HashSet<string> FuncionesTexto = new() { "REPLACE", "LTRIM", "RTRIM", "UPPER", "LOWER", "SUBSTRING", "LEFT", "RIGHT" };
    readonly string cadena;
    readonly Dictionary<string, Procedimiento> procedimientos = new(StringComparer.OrdinalIgnoreCase);
    readonly Dictionary<string, string> declarados = new(StringComparer.OrdinalIgnoreCase);

    public Motor(string archivo, string esquema, IEnumerable<string> datos)
    {
        bool nuevo = !File.Exists(archivo);
        cadena = "Data Source=" + archivo + ";Default Timeout=30";
        using var cn = Conectar();
        if (nuevo) new SqliteCommand("PRAGMA journal_mode=WAL", cn).ExecuteNonQuery();
        foreach (var archivoSql in new[] { esquema }.Concat(datos))
            foreach (var lote in Regex.Split(File.ReadAllText(archivoSql), @"^\s*GO\s*$", RegexOptions.Multiline | RegexOptions.IgnoreCase))
            {
                var t = Tokenizar(lote);
                if (t.Count > 2 && t[0].U == "CREATE" && t[1].U is "PROC" or "PROCEDURE") Registrar(t);
                else if (nuevo && t.Count > 0) Sentencias(t, new Contexto { Cn = cn, R = new Respuesta() });
            }
    }

    public SqliteConnection Conectar()
    {
        var cn = new SqliteConnection(cadena);
        cn.Open();
        new SqliteCommand("PRAGMA busy_timeout=10000", cn).ExecuteNonQuery();
        return cn;
    }

    // ---- requests ----

    public byte[] Lote(SqliteConnection cn, string texto)
    {
        var c = new Contexto { Cn = cn, R = new Respuesta() };
        try
        {
            Sentencias(Tokenizar(texto), c);
            c.R.Done(0xFD, 0, 0);
        }
        catch (Exception e) { Console.Error.WriteLine(e.Message); c.R.Error(e.Message); c.R.Done(0xFD, 2, 0); }
        return c.R.Bytes();
    }

    public byte[] Procedimiento(SqliteConnection cn, string nombre, List<Parametro> enviados)
    {
        var c = new Contexto { Cn = cn, R = new Respuesta(), Done = 0xFF };
        try
        {
            nombre = nombre.Replace("[", "").Replace("]", "");
            if (nombre.StartsWith("dbo.", StringComparison.OrdinalIgnoreCase)) nombre = nombre[4..];
            if (!procedimientos.TryGetValue(nombre, out var proc))
                throw new Exception("Could not find stored procedure '" + nombre + "'.");
            foreach (var p in enviados)
                if (!proc.Parametros.Any(d => d.Nombre.Equals("@" + p.Nombre.TrimStart('@'), StringComparison.OrdinalIgnoreCase)))
                    throw new Exception("@" + p.Nombre.TrimStart('@') + " is not a parameter for procedure " + nombre + ".");
            foreach (var (pnombre, tipo, defecto) in proc.Parametros)
            {
                var p = enviados.FirstOrDefault(x => ("@" + x.Nombre.TrimStart('@')).Equals(pnombre, StringComparison.OrdinalIgnoreCase));
                bool porDefecto = p == null || (p.Estado & 2) != 0;
                if (porDefecto && defecto == null)
                    throw new Exception("Procedure or function '" + nombre + "' expects parameter '" + pnombre + "', which was not supplied.");
                c.Tipos[pnombre] = tipo;
                c.Vars[pnombre] = ATipo(porDefecto ? Escalar(defecto, 0, defecto.Count, c) : p.Valor, tipo);
            }
            Sentencias(proc.Cuerpo, c);
            c.R.ReturnStatus(c.Retorno ?? 0);
            for (int i = 0; i < enviados.Count; i++)
                if ((enviados[i].Estado & 1) != 0)
                {
                    var n = "@" + enviados[i].Nombre.TrimStart('@');
                    c.R.ReturnValue(i, n, c.Tipos.GetValueOrDefault(n) ?? "", c.Vars.GetValueOrDefault(n));
                }
            c.R.Done(0xFE, 0, 0);
        }
        catch (Exception e) { Console.Error.WriteLine(nombre + ": " + e.Message); c.R.Error(e.Message); c.R.Done(0xFE, 2, 0); }
        return c.R.Bytes();
    }

    // ---- procedures ----

    void Registrar(List<Tok> t)
    {
        int i = 2;
        while (t[i + 1].Texto == ".") i += 2;
        var proc = new Procedimiento();
        string nombre = t[i++].Texto;
        while (t[i].U != "AS")
        {
            if (t[i].Clase != 'v') { i++; continue; }
            string pnombre = t[i++].Texto;
            int j = i;
            while (!(t[j].Texto is "," or "=" or ")" || t[j].U is "AS" or "OUTPUT" or "OUT")) j = t[j].Texto == "(" ? Cierre(t, j) + 1 : j + 1;
            string tipo = string.Join("", t.Skip(i).Take(j - i).Select(x => x.Texto));
            List<Tok> defecto = null;
            if (t[j].Texto == "=")
            {
                int k = ++j;
                while (!(t[k].Texto is "," or ")" || t[k].U is "AS" or "OUTPUT" or "OUT")) k++;
                defecto = t.GetRange(j, k - j);
                j = k;
            }
            proc.Parametros.Add((pnombre, tipo, defecto));
            i = j;
        }
        proc.Cuerpo = t.GetRange(i + 1, t.Count - i - 1);
        procedimientos[nombre] = proc;
    }

    void Sentencias(List<Tok> t, Contexto c)
    {
        for (int i = 0; i < t.Count;) i = Sentencia(t, i, c, true);
    }

    // Runs (or, with ejecutar false, skips) the statement at t[i]; returns where the next one starts.
    int Sentencia(List<Tok> t, int i, Contexto c, bool ejecutar)
    {
        ejecutar &= c.Retorno == null;
        string k = t[i].U;
        if (k == ";") return i + 1;
        if (k == "BEGIN")
        {
            for (i++; t[i].U != "END";) i = Sentencia(t, i, c, ejecutar);
            return i + 1;
        }
        if (k == "IF")
        {
            int j = i + 1;
            for (int nivel = 0; nivel > 0 || !Inicios.Contains(t[j].U); j++)
                nivel += Nivel(t[j]);
            var condicion = Tokenizar("CASE WHEN (");
            condicion.AddRange(t.GetRange(i + 1, j - i - 1));
            condicion.AddRange(Tokenizar(") THEN 1 ELSE 0 END"));
            bool cierto = ejecutar && Convert.ToInt64(Escalar(condicion, 0, condicion.Count, c)) == 1;
            i = Sentencia(t, j, c, ejecutar && cierto);
            return i < t.Count && t[i].U == "ELSE" ? Sentencia(t, i + 1, c, ejecutar && !cierto) : i;
        }
        int fin = Fin(t, i);
        if (!ejecutar) return fin;
        int hasta = fin > i && t[fin - 1].Texto == ";" ? fin - 1 : fin;
        if (k == "RETURN") c.Retorno = hasta > i + 1 ? Convert.ToInt32(Escalar(t, i + 1, hasta, c)) : 0;
        else Ejecutar(t, i, hasta, c);
        return fin;
    }

    // End of a simple statement: after its ';', or before ELSE/END at depth 0, or at the end.
    static int Fin(List<Tok> t, int i)
    {
        int nivel = 0, casos = 0;
        for (int j = i; j < t.Count; j++)
        {
            string u = t[j].U;
            if (u == "(") nivel++;
            else if (u == ")") nivel--;
            else if (u == "CASE") casos++;
            else if (nivel == 0 && u == ";") return j + 1;
            else if (nivel == 0 && j > i && u == "END" && casos == 0 || nivel == 0 && u == "ELSE" && casos == 0) return j;
            else if (u == "END") casos--;
        }
        return t.Count;
    }

    void Ejecutar(List<Tok> t, int a, int b, Contexto c)
    {
        using var cmd = Comando(t, a, b, c);
        if (t[a].U == "SELECT")
        {
            using var rd = cmd.ExecuteReader();
            c.R.Done(c.Done, 0x11, Tabla(rd, c), 0xC1);
        }
        else c.R.Done(c.Done, 0x11, Math.Max(0, cmd.ExecuteNonQuery()));
    }

    object Escalar(List<Tok> t, int a, int b, Contexto c)
    {
        var l = new List<Tok> { new("SELECT", 'i') };
        l.AddRange(t.GetRange(a, b - a));
        using var cmd = Comando(l, 0, l.Count, c);
        var v = cmd.ExecuteScalar();
        return v is DBNull ? null : v;
    }

    SqliteCommand Comando(List<Tok> t, int a, int b, Contexto c)
    {
        var cmd = new SqliteCommand(Traducir(t, a, b), c.Cn);
        foreach (var v in t.Skip(a).Take(b - a).Where(x => x.Clase == 'v').Select(x => x.Texto.ToLowerInvariant()).Distinct())
            cmd.Parameters.AddWithValue(v, Normalizar(c.Vars.GetValueOrDefault(v)) ?? DBNull.Value);
        return cmd;
    }

    long Tabla(SqliteDataReader rd, Contexto c)
    {
        var r = c.R;
        int n = rd.FieldCount;
        var esquema = rd.GetSchemaTable();
        var decl = new string[n];
        for (int i = 0; i < n; i++)
        {
            var fila = esquema.Rows[i];
            decl[i] = fila["BaseTableName"] is string tabla && tabla.Length > 0 ? Declarado(c.Cn, tabla, (string)fila["BaseColumnName"]) : "";
        }
        var filas = new List<object[]>();
        while (rd.Read())
        {
            var f = new object[n];
            rd.GetValues(f);
            filas.Add(f);
        }
        var tipos = Enumerable.Range(0, n).Select(i => TipoSql.De(decl[i], filas.Select(f => f[i]))).ToArray();
        r.W.Write((byte)0x81);
        r.W.Write((ushort)n);
        for (int i = 0; i < n; i++)
        {
            // Every column is sent with user type 0 and flags 1, so it always appears nullable,
            // unlike SQL Server, which reports each column's real nullability.
            r.W.Write(0);
            r.W.Write((ushort)1);
            tipos[i].Info(r);
            r.B(rd.GetName(i));
        }
        foreach (var f in filas)
        {
            r.W.Write((byte)0xD1);
            for (int i = 0; i < n; i++) tipos[i].Valor(r, f[i]);
        }
        return filas.Count;
    }

    string Declarado(SqliteConnection cn, string tabla, string columna)
    {
        lock (declarados)
        {
            if (!declarados.ContainsKey(tabla))
            {
                declarados[tabla] = "";
                using var cmd = new SqliteCommand("SELECT name, type FROM pragma_table_info(@t)", cn);
                cmd.Parameters.AddWithValue("@t", tabla);
                using var info = cmd.ExecuteReader();
                while (info.Read()) declarados[tabla + "." + info.GetString(0)] = info.GetString(1);
            }
            return declarados.GetValueOrDefault(tabla + "." + columna) ?? "";
        }
    }

    // ---- values ----

    static readonly string[] Fechas = { "yyyy-MM-dd HH:mm:ss", "yyyy-MM-dd", "yyyyMMdd", "yyyyMMdd HH:mm:ss" };

    public static DateTime AFecha(object v) => v is DateTime d ? d : DateTime.ParseExact(Convert.ToString(v, Inv).Trim(), Fechas, Inv, DateTimeStyles.None);

    // A value as SQL Server converts it to a parameter's declared type.
    static object ATipo(object v, string tipo)
    {
        if (v == null) return null;
        tipo = tipo.ToLowerInvariant();
        if (tipo.StartsWith("date") || tipo.StartsWith("smalldatetime")) return AFecha(v).ToString("yyyy-MM-dd HH:mm:ss", Inv);
        if (tipo.StartsWith("uniqueidentifier")) return (v is Guid g ? g : Guid.Parse(v.ToString())).ToString().ToUpperInvariant();
        // A bit parameter keeps any integer it is given, such as 5, whereas SQL Server turns every
        // nonzero value into 1.
        if (tipo.Contains("int") || tipo.StartsWith("bit")) return v is string s ? long.Parse(s.Trim(), Inv) : v is bool b ? (b ? 1L : 0L) : Convert.ToInt64(v, Inv);
        // Decimal, numeric and money parameters become double here, so digits that SQL Server's
        // exact decimal types keep can be lost.
        if (tipo.StartsWith("dec") || tipo.StartsWith("num") || tipo.Contains("money") || tipo.StartsWith("float") || tipo.StartsWith("real")) return Convert.ToDouble(v, Inv);
        if (tipo.Contains("char") || tipo.Contains("text")) return Convert.ToString(Normalizar(v), Inv);
        return v;
    }

    static object Normalizar(object v) => v switch
    {
        bool b => b ? 1L : 0L,
        DateTime d => d.ToString("yyyy-MM-dd HH:mm:ss", Inv),
        Guid g => g.ToString().ToUpperInvariant(),
        decimal m => (double)m,
        _ => v,
    };

    // ---- T-SQL to SQLite ----

    static List<Tok> Tokenizar(string s)
    {
        var t = new List<Tok>();
        for (int i = 0; i < s.Length;)
        {
            char ch = s[i];
            int j = i + 1;
            if (char.IsWhiteSpace(ch)) { i++; continue; }
            if (ch == '-' && j < s.Length && s[j] == '-') { while (j < s.Length && s[j] != '\n') j++; i = j; continue; }
            if (ch == '/' && j < s.Length && s[j] == '*') { i = s.IndexOf("*/", j) + 2; continue; }
            if (ch == '[' || ch == '"')
            {
                j = s.IndexOf(ch == '[' ? ']' : '"', j);
                t.Add(new(s[(i + 1)..j], 'b'));
                i = j + 1;
                continue;
            }
            if (ch == '\'' || (ch is 'N' or 'n' && j < s.Length && s[j] == '\''))
            {
                if (ch != '\'') j++;
                while (true) { j = s.IndexOf('\'', j) + 1; if (j < s.Length && s[j] == '\'') j++; else break; }
                t.Add(new(s[(ch == '\'' ? i : i + 1)..j], 's'));
            }
            else if (char.IsDigit(ch)) { while (j < s.Length && (char.IsDigit(s[j]) || s[j] == '.')) j++; t.Add(new(s[i..j], 'n')); }
            else if (ch == '@' || char.IsLetter(ch) || ch == '_' || ch == '#')
            {
                while (j < s.Length && (char.IsLetterOrDigit(s[j]) || s[j] is '_' or '@' or '#' or '$')) j++;
                t.Add(new(s[i..j], ch == '@' ? 'v' : 'i'));
            }
            else
            {
                if (j < s.Length && (s.Substring(i, 2) is "<=" or ">=" or "<>" or "!=")) j++;
                t.Add(new(s[i..j], 'p'));
            }
            i = j;
        }
        return t;
    }

    static int Cierre(List<Tok> t, int abre)
    {
        for (int j = abre, nivel = 0; ; j++)
        {
            nivel += Nivel(t[j]);
            if (nivel == 0) return j;
        }
    }

    // How a token changes the depth of parentheses.
    static int Nivel(Tok k) => k.Texto == "(" ? 1 : k.Texto == ")" ? -1 : 0;

    static string Texto(List<Tok> t, int a, int b) => string.Join(" ", t.Skip(a).Take(b - a).Select(x => x.Texto));

    static bool EsTexto(List<Tok> t, int i, bool antes)
    {
        if (i < 0 || i >= t.Count) return false;
        if (t[i].Clase == 's') return true;
        if (antes && t[i].Texto == ")")
        {
            int abre = i;
            for (int nivel = 0; ; abre--) { nivel -= Nivel(t[abre]); if (nivel == 0) break; }
            return abre > 0 && (FuncionesTexto.Contains(t[abre - 1].U) || t[abre - 1].U is "CAST" or "CONVERT" && Texto(t, abre, i).Contains("char", StringComparison.OrdinalIgnoreCase));
        }
        return !antes && i + 1 < t.Count && t[i + 1].Texto == "(" && FuncionesTexto.Contains(t[i].U);
    }

    static string Traducir(List<Tok> t, int a, int b)
    {
        var sb = new StringBuilder();
        for (int i = a; i < b; i++)
        {
            var k = t[i];
            string u = k.U;
            bool llamada = i + 1 < b && t[i + 1].Texto == "(";
            if (k.Texto.Equals("dbo", StringComparison.OrdinalIgnoreCase) && i + 1 < b && t[i + 1].Texto == ".") { i++; continue; }
            if (k.Clase == 'b') sb.Append('"').Append(k.Texto).Append('"');
            else if (k.Clase == 'v') sb.Append(k.Texto.ToLowerInvariant());
            else if (u == "SELECT" && i + 2 < b && t[i + 1].U == "TOP")
            {
                int fin = i, nivel = 0;
                while (fin < b && t[fin].Texto != ";" && (nivel += Nivel(t[fin])) >= 0) fin++;
                sb.Append("SELECT ").Append(Traducir(t, i + 3, fin)).Append(" LIMIT ").Append(t[i + 2].Texto);
                i = fin - 1;
            }
            else if (llamada && u is "CAST" or "CONVERT")
            {
                int cierre = Cierre(t, i + 1);
                sb.Append(Conversion(t, i, cierre));
                i = cierre;
            }
            else if (llamada && u == "GETDATE") { sb.Append("(datetime('now','localtime'))"); i += 2; }
            else if (llamada && u == "SCOPE_IDENTITY") { sb.Append("last_insert_rowid()"); i += 2; }
            else if (u == "IDENTITY" && llamada) { sb.Append("PRIMARY KEY AUTOINCREMENT"); i = Cierre(t, i + 1); if (i + 2 < b && t[i + 1].U == "PRIMARY") i += 2; }
            else if (u == "(" && i + 2 < b && t[i + 1].U == "MAX" && t[i + 2].Texto == ")") { i += 2; continue; }
            else if (u == "+" && (EsTexto(t, i - 1, true) || EsTexto(t, i + 1, false))) sb.Append("||");
            else if (k.Clase == 'i' && i + 1 < b && t[i + 1].U == "IDENTITY" && u.Contains("INT")) sb.Append("INTEGER");
            else sb.Append(k.Texto);
            sb.Append(' ');
        }
        return sb.ToString();
    }

    // CAST(x AS tipo) and CONVERT(tipo, x[, estilo]).
    static string Conversion(List<Tok> t, int i, int cierre)
    {
        int a, b, estilo = 0;
        string tipo;
        if (t[i].U == "CAST")
        {
            a = i + 2;
            b = Separador(t, a, cierre, "AS");
            tipo = Texto(t, b + 1, cierre);
        }
        else
        {
            int coma = Separador(t, i + 2, cierre, ",");
            tipo = Texto(t, i + 2, coma);
            a = coma + 1;
            b = Separador(t, a, cierre, ",");
            if (b < cierre) estilo = int.Parse(t[b + 1].Texto);
        }
        tipo = tipo.ToLowerInvariant().Replace(" ", "");
        var escala = Regex.Match(tipo, @"^(numeric|decimal)\(\d+,(\d+)\)$");
        if (tipo.Contains("char"))
        {
            // Only styles 103 and 112 change the result; any other style is ignored, while SQL
            // Server formats the value by the style given.
            if (estilo is 103 or 112) return "strftime('" + (estilo == 103 ? "%d/%m/%Y" : "%Y%m%d") + "', " + Traducir(t, a, b) + ")";
            if (t[a].U == "CAST" && Cierre(t, a + 1) == b - 1)
            {
                int como = Separador(t, a + 2, b - 1, "AS");
                var interno = Regex.Match(Texto(t, como + 1, b - 1).ToLowerInvariant().Replace(" ", ""), @"^(numeric|decimal)\(\d+,(\d+)\)$");
                if (interno.Success) return "printf('%." + interno.Groups[2].Value + "f', " + Traducir(t, a + 2, como) + ")";
            }
            return "CAST(" + Traducir(t, a, b) + " AS TEXT)";
        }
        if (escala.Success) return "round(" + Traducir(t, a, b) + ", " + escala.Groups[2].Value + ")";
        if (tipo.Contains("int") || tipo == "bit") return "CAST(" + Traducir(t, a, b) + " AS INTEGER)";
        if (tipo.StartsWith("float") || tipo == "real") return "CAST(" + Traducir(t, a, b) + " AS REAL)";
        return "(" + Traducir(t, a, b) + ")";
    }

    // First top-level token equal to separador between a and fin (fin when there is none).
    static int Separador(List<Tok> t, int a, int fin, string separador)
    {
        for (int j = a, nivel = 0; j < fin; j++)
        {
            nivel += Nivel(t[j]);
            if (nivel == 0 && t[j].U == separador) return j;
        }
        return fin;
    }
}

/// <summary>A column's or parameter's type on the wire, as SQL Server would send it.</summary>
class TipoSql
{
    byte token, largo, precision, escala;

    public static TipoSql De(string declarado, IEnumerable<object> valores)
    {
        string d = (declarado ?? "").ToLowerInvariant();
        var v = valores.Where(x => x != null && x is not DBNull).ToList();
        if (d.StartsWith("uniqueidentifier")) return new() { token = 0x24, largo = 16 };
        if (d.StartsWith("bit")) return new() { token = 0x68, largo = 1 };
        if (d.StartsWith("dec") || d.StartsWith("num") || d.Contains("money"))
        {
            var m = Regex.Match(d, @"\(\s*(\d+)\s*(?:,\s*(\d+)\s*)?\)");
            return new() { token = 0x6A, largo = 17, precision = (byte)(m.Success ? int.Parse(m.Groups[1].Value) : d.Contains("money") ? 19 : 18),
                           escala = (byte)(m.Groups[2].Success ? int.Parse(m.Groups[2].Value) : d.Contains("money") ? 4 : 0) };
        }
        if (d.StartsWith("date") || d.StartsWith("smalldatetime")) return new() { token = 0x6F, largo = 8 };
        if (d.StartsWith("float") || d.StartsWith("real")) return new() { token = 0x6D, largo = 8 };
        if (d.Contains("int")) return new() { token = 0x26, largo = (byte)(d.StartsWith("bigint") || v.Any(x => Convert.ToInt64(x) is > int.MaxValue or < int.MinValue) ? 8 : 4) };
        if (d.Length == 0 && v.Count > 0)
        {
            if (v.All(x => x is long)) return De("int", v);
            if (v.All(x => x is long or double)) return De("float", v);
            if (v.All(x => x is string s && Regex.IsMatch(s, @"^\d{4}-\d{2}-\d{2} \d{2}:\d{2}:\d{2}$"))) return De("datetime", v);
        }
        return new() { token = 0xE7 };
    }

    public void Info(Respuesta r)
    {
        r.W.Write(token);
        // Text columns, and columns whose type could not be worked out, are all sent as
        // nvarchar(max), whereas SQL Server sends each column's declared type and length.
        if (token == 0xE7) { r.W.Write((ushort)0xFFFF); r.W.Write(Respuesta.Intercalacion); return; }
        r.W.Write(largo);
        if (token == 0x6A) { r.W.Write(precision); r.W.Write(escala); }
    }

    public void Valor(Respuesta r, object v)
    {
        var w = r.W;
        bool nulo = v == null || v is DBNull;
        if (token == 0xE7)
        {
            if (nulo) { w.Write(ulong.MaxValue); return; }
            var b = Encoding.Unicode.GetBytes(v is double x ? x.ToString(CultureInfo.InvariantCulture) : Convert.ToString(v, CultureInfo.InvariantCulture));
            w.Write((ulong)b.Length);
            if (b.Length > 0) { w.Write(b.Length); w.Write(b); }
            w.Write(0);
            return;
        }
        if (nulo) { w.Write((byte)0); return; }
        w.Write(largo);
        switch (token)
        {
            case 0x26: if (largo == 4) w.Write(Convert.ToInt32(v)); else w.Write(Convert.ToInt64(v)); break;
            case 0x68: w.Write((byte)(Convert.ToInt64(v) != 0 ? 1 : 0)); break;
            case 0x6D: w.Write(Convert.ToDouble(v, CultureInfo.InvariantCulture)); break;
            case 0x24: w.Write((v is byte[] g ? new Guid(g) : Guid.Parse(v.ToString())).ToByteArray()); break;
            case 0x6F:
                var f = Motor.AFecha(v);
                w.Write((f.Date - Respuesta.Base).Days);
                w.Write((uint)Math.Round(f.TimeOfDay.TotalMilliseconds * 0.3));
                break;
            case 0x6A:
                var m = Math.Round(Convert.ToDecimal(v, CultureInfo.InvariantCulture), escala);
                var entero = decimal.Truncate(Math.Abs(m) * (decimal)Math.Pow(10, escala));
                var bits = decimal.GetBits(entero);
                w.Write((byte)(m < 0 ? 0 : 1));
                w.Write(bits[0]); w.Write(bits[1]); w.Write(bits[2]); w.Write(0);
                break;
        }
    }
}

/// <summary>Builds the tokens of a server answer.</summary>
class Respuesta
{
    public static readonly DateTime Base = new(1900, 1, 1);
    public static readonly byte[] Intercalacion = { 0x09, 0x04, 0xD0, 0x00, 0x34 };
    readonly MemoryStream m = new();
    public readonly BinaryWriter W;

    public Respuesta() { W = new BinaryWriter(m); }
    public byte[] Bytes() => m.ToArray();
    public void B(string s) { W.Write((byte)s.Length); W.Write(Encoding.Unicode.GetBytes(s)); }
    public void Us(string s) { W.Write((ushort)s.Length); W.Write(Encoding.Unicode.GetBytes(s)); }

    public void ConLargo(byte token, Action<Respuesta> cuerpo)
    {
        var r = new Respuesta();
        cuerpo(r);
        var b = r.Bytes();
        W.Write(token);
        W.Write((ushort)b.Length);
        W.Write(b);
    }

    public void Done(byte token, ushort estado, long filas, ushort comando = 0)
    {
        W.Write(token);
        W.Write(estado);
        W.Write(comando);
        W.Write(filas);
    }

    public void Error(string mensaje) => ConLargo(0xAA, x =>
    {
        x.W.Write(50000);
        x.W.Write((byte)1);
        x.W.Write((byte)16);
        x.Us(mensaje);
        x.B("SQLEXPRESS");
        x.B("");
        x.W.Write(1);
    });

    public void ReturnStatus(int valor) { W.Write((byte)0x79); W.Write(valor); }

    public void ReturnValue(int ordinal, string nombre, string tipo, object valor)
    {
        var t = TipoSql.De(tipo, new[] { valor });
        W.Write((byte)0xAC);
        W.Write((ushort)ordinal);
        B(nombre);
        W.Write((byte)1);
        W.Write(0);
        W.Write((ushort)1);
        t.Info(this);
        t.Valor(this, valor);
    }
}
