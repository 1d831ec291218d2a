// STAND-IN FOR SQL SERVER, not SQL Server. SQL Server cannot be had on these machines, so this small
// program answers the SQL Browser request (UDP 1434) for the instance SQLEXPRESS and speaks enough
// TDS 7.4 for Mono's System.Data.SqlClient: PRELOGIN without encryption, LOGIN7 accepted without any
// credential check, SQL batches and RPC calls of stored procedures. The T-SQL itself runs on SQLite
// (Tsql.cs). Only what db/IxtaTia.sql and the code of the site and the web service use is supported.
//
// Uso: dotnet SqlServerStandIn.dll --db run/IxtaTia.db --schema db/IxtaTia.sql [--datos otro.sql] [--port 1433]
using System.Net;
using System.Net.Sockets;
using System.Text;
using Microsoft.Data.Sqlite;

namespace SqlServerStandIn;

static class Program
{
    static void Main(string[] args)
    {
        string Arg(string nombre, string defecto)
        {
            int i = Array.IndexOf(args, nombre);
            return i >= 0 ? args[i + 1] : defecto;
        }
        int puerto = int.Parse(Arg("--port", "1433"));
        var datos = args.Where((a, i) => i > 0 && args[i - 1] == "--datos");
        var motor = new Motor(Arg("--db", "IxtaTia.db"), Arg("--schema", "db/IxtaTia.sql"), datos);
        new Thread(() => Navegador(puerto)) { IsBackground = true }.Start();
        var escucha = new TcpListener(IPAddress.Loopback, puerto);
        escucha.Start();
        Console.WriteLine("SQL Server stand-in: 127.0.0.1:" + puerto + " (SQLEXPRESS)");
        while (true)
        {
            var cliente = escucha.AcceptTcpClient();
            new Thread(() => new Sesion(cliente, motor).Atender()) { IsBackground = true }.Start();
        }
    }

    // SQL Browser: the client asks for the instance and gets its TCP port.
    static void Navegador(int puerto)
    {
        using var udp = new UdpClient(new IPEndPoint(IPAddress.Loopback, 1434));
        var texto = Encoding.ASCII.GetBytes("ServerName;" + Dns.GetHostName() +
            ";InstanceName;SQLEXPRESS;IsClustered;No;Version;12.0.2000.8;tcp;" + puerto + ";;");
        var respuesta = new byte[3 + texto.Length];
        respuesta[0] = 5;
        BitConverter.TryWriteBytes(respuesta.AsSpan(1), (ushort)texto.Length);
        texto.CopyTo(respuesta, 3);
        while (true)
        {
            var remoto = new IPEndPoint(IPAddress.Any, 0);
            // Every datagram gets the same answer for SQLEXPRESS, whatever instance it asks about,
            // whereas the SQL Browser service answers according to the request it receives.
            udp.Receive(ref remoto);
            udp.Send(respuesta, respuesta.Length, remoto);
        }
    }
}

/// <summary>One client connection: reads TDS messages and answers them.</summary>
class Sesion
{
    readonly TcpClient cliente;
    readonly Stream red;
    readonly Motor motor;
    byte paquete;

    public Sesion(TcpClient cliente, Motor motor)
    {
        this.cliente = cliente;
        this.motor = motor;
        red = cliente.GetStream();
    }

    public void Atender()
    {
        using var cn = motor.Conectar();
        try
        {
            while (true)
            {
                var (tipo, datos) = Leer();
                if (datos == null) return;
                switch (tipo)
                {
                    case 0x12: Enviar(PreLogin()); break;
                    case 0x10: Enviar(Login()); break;
                    case 0x01: Enviar(motor.Lote(cn, Lector.SinCabeceras(datos))); break;
                    case 0x03: Enviar(Rpc(cn, datos)); break;
                    // An attention message gets a DONE with the attention bit at once and nothing
                    // is cancelled, since each earlier request was answered in full before this
                    // read; SQL Server first stops the running request.
                    case 0x06: var r = new Respuesta(); r.Done(0xFD, 0x20, 0); Enviar(r.Bytes()); break;
                }
            }
        }
        catch (IOException) { }
        finally { cliente.Close(); }
    }

    (byte, byte[]) Leer()
    {
        var mensaje = new MemoryStream();
        while (true)
        {
            var cabecera = Exacto(8);
            if (cabecera == null) return (0, null);
            var cuerpo = Exacto(((cabecera[2] << 8) | cabecera[3]) - 8);
            if (cuerpo == null) return (0, null);
            mensaje.Write(cuerpo);
            if ((cabecera[1] & 1) != 0) return (cabecera[0], mensaje.ToArray());
        }
    }

    byte[] Exacto(int n)
    {
        var b = new byte[n];
        for (int leidos = 0; leidos < n;)
        {
            int k = red.Read(b, leidos, n - leidos);
            if (k == 0) return null;
            leidos += k;
        }
        return b;
    }

    void Enviar(byte[] datos)
    {
        int pos = 0;
        do
        {
            int n = Math.Min(4088, datos.Length - pos);
            bool ultimo = pos + n >= datos.Length;
            // Bytes 4 and 5 of each packet header, the SPID, stay zero here, while SQL Server puts
            // the session's process id there.
            red.Write(new byte[] { 4, (byte)(ultimo ? 1 : 0), (byte)((n + 8) >> 8), (byte)(n + 8), 0, 0, ++paquete, 0 });
            red.Write(datos, pos, n);
            pos += n;
        } while (pos < datos.Length);
        red.Flush();
    }

    static byte[] PreLogin()
    {
        // VERSION, ENCRYPTION (2 = not supported), INSTOPT, MARS; then the terminator and the data.
        return new byte[] { 0, 0, 21, 0, 6, 1, 0, 27, 0, 1, 2, 0, 28, 0, 1, 4, 0, 29, 0, 1, 0xFF,
                            12, 0, 0x07, 0xD0, 0, 0, 2, 0, 0 };
    }

    static byte[] Login()
    {
        var r = new Respuesta();
        // The database named in LOGIN7 is ignored: the answer always reports a change to IxtaTia,
        // where SQL Server would switch to the database asked for or refuse the login.
        r.ConLargo(0xE3, x => { x.W.Write((byte)1); x.B("IxtaTia"); x.B("master"); });
        r.ConLargo(0xE3, x => { x.W.Write((byte)7); x.W.Write((byte)5); x.W.Write(Respuesta.Intercalacion); x.W.Write((byte)0); });
        // The packet size is reported as 4096 whatever the client asked for in LOGIN7, unlike SQL
        // Server, which negotiates it.
        r.ConLargo(0xE3, x => { x.W.Write((byte)4); x.B("4096"); x.B("4096"); });
        r.ConLargo(0xAD, x =>
        {
            x.W.Write((byte)1);
            x.W.Write(new byte[] { 0x74, 0, 0, 4 });
            x.B("Microsoft SQL Server");
            x.W.Write(new byte[] { 12, 0, 0x07, 0xD0 });
        });
        r.Done(0xFD, 0, 0);
        return r.Bytes();
    }

    byte[] Rpc(SqliteConnection cn, byte[] datos)
    {
        var l = new Lector(datos);
        l.SaltarCabeceras();
        int largo = l.U16();
        string nombre = l.Ucs(largo);
        l.U16();
        var parametros = new List<Parametro>();
        while (!l.Fin && l.Mira() != 0x80 && l.Mira() != 0xFF)
        {
            var p = new Parametro { Nombre = l.Ucs(l.U8()), Estado = l.U8() };
            p.Valor = l.ValorTipado();
            parametros.Add(p);
        }
        return motor.Procedimiento(cn, nombre, parametros);
    }
}

class Parametro
{
    public string Nombre;
    public byte Estado;   // 1 = OUTPUT, 2 = sent without value (takes the declared default)
    public object Valor;
}

/// <summary>Reads the client's messages (little-endian, UCS-2 text).</summary>
class Lector
{
    readonly byte[] b;
    int p;
    public Lector(byte[] datos) { b = datos; }
    public bool Fin => p >= b.Length;
    public byte Mira() => b[p];
    public byte U8() => b[p++];
    public int U16() { p += 2; return BitConverter.ToUInt16(b, p - 2); }
    public byte[] Bytes(int n) { p += n; return b[(p - n)..p]; }
    public string Ucs(int caracteres) => Encoding.Unicode.GetString(Bytes(caracteres * 2));
    public void SaltarCabeceras() => p += BitConverter.ToInt32(b, 0);

    public static string SinCabeceras(byte[] datos)
    {
        int n = BitConverter.ToInt32(datos, 0);
        return Encoding.Unicode.GetString(datos, n, datos.Length - n);
    }

    public object ValorTipado()
    {
        byte t = U8();
        switch (t)
        {
            case 0x26: case 0x68: case 0x6D: case 0x6F: case 0x24:
            {
                U8();
                int n = U8();
                if (n == 0) return null;
                var v = Bytes(n);
                return t switch
                {
                    0x26 => n switch { 1 => v[0], 2 => BitConverter.ToInt16(v), 4 => BitConverter.ToInt32(v), _ => BitConverter.ToInt64(v) },
                    0x68 => v[0] != 0,
                    0x6D => n == 4 ? BitConverter.ToSingle(v) : BitConverter.ToDouble(v),
                    0x24 => new Guid(v),
                    _ => Respuesta.Base.AddDays(BitConverter.ToInt32(v)).AddMilliseconds(BitConverter.ToUInt32(v, 4) * 10 / 3.0),
                };
            }
            case 0x6A: case 0x6C:
            {
                U8(); U8();
                byte escala = U8();
                int n = U8();
                if (n == 0) return null;
                bool positivo = U8() == 1;
                var m = Bytes(n - 1);
                Array.Resize(ref m, 12);
                return new decimal(BitConverter.ToInt32(m, 0), BitConverter.ToInt32(m, 4), BitConverter.ToInt32(m, 8), !positivo, escala);
            }
            case 0xE7: case 0xEF: case 0xA7: case 0xAF: case 0xA5: case 0xAD:
            {
                int max = U16();
                if (t != 0xA5 && t != 0xAD) Bytes(5);
                var v = max == 0xFFFF ? Plp() : Corto();
                if (v == null) return null;
                return t switch { 0xE7 or 0xEF => Encoding.Unicode.GetString(v), 0xA7 or 0xAF => Encoding.Latin1.GetString(v), _ => v };
            }
            default: throw new NotSupportedException("TDS type 0x" + t.ToString("X2"));
        }
    }

    byte[] Corto()
    {
        int n = U16();
        return n == 0xFFFF ? null : Bytes(n);
    }

    byte[] Plp()
    {
        ulong total = BitConverter.ToUInt64(Bytes(8));
        if (total == ulong.MaxValue) return null;
        var m = new MemoryStream();
        for (int n; (n = BitConverter.ToInt32(Bytes(4))) != 0;) m.Write(Bytes(n));
        return m.ToArray();
    }
}
