using System.Net;
using System.Text;
using System.Text.Json;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;

namespace IxtaTia.Tests;

/// <summary>A browser's view of the running site (started by probar.sh): pages, postbacks, page methods.</summary>
public class Sitio
{
    public const string Raiz = "http://127.0.0.1:8080/";
    public static readonly string Repositorio = Path.GetFullPath(Path.Combine(AppContext.BaseDirectory, "../../../.."));
    readonly HttpClient http = new(new HttpClientHandler { CookieContainer = new CookieContainer() }) { BaseAddress = new Uri(Raiz) };
    public string Html { get; private set; } = "";
    string ruta = "";

    public string Abrir(string ruta)
    {
        this.ruta = ruta;
        var r = http.GetAsync(ruta).Result;
        Html = r.Content.ReadAsStringAsync().Result;
        Assert.True(r.IsSuccessStatusCode, ruta + ": " + Html);
        Assert.Equal("utf-8", r.Content.Headers.ContentType?.CharSet);
        return Html;
    }

    /// <summary>Posts the open page's form back as a browser does (its fields as they are, then the given ones) with the control that posts.</summary>
    public string Enviar(Dictionary<string, string> campos, string control = "", bool esBoton = true)
    {
        var datos = new Dictionary<string, string>();
        foreach (Match m in Regex.Matches(Html, "<input[^>]*>"))
        {
            string tipo = Atributo(m.Value, "type");
            if (tipo is "submit" or "button" or "image" || (tipo is "checkbox" or "radio" && !m.Value.Contains("checked"))) continue;
            datos[Atributo(m.Value, "name")] = WebUtility.HtmlDecode(tipo is "checkbox" or "radio" && Atributo(m.Value, "value") == "" ? "on" : Atributo(m.Value, "value"));
        }
        foreach (Match m in Regex.Matches(Html, "<select[^>]*name=\"([^\"]*)\"[^>]*>(.*?)</select>", RegexOptions.Singleline))
        {
            var opcion = Regex.Match(m.Groups[2].Value, "<option selected=\"selected\" value=\"([^\"]*)\"");
            if (!opcion.Success) opcion = Regex.Match(m.Groups[2].Value, "<option[^>]*value=\"([^\"]*)\"");
            datos[m.Groups[1].Value] = WebUtility.HtmlDecode(opcion.Groups[1].Value);
        }
        foreach (Match m in Regex.Matches(Html, "<textarea[^>]*name=\"([^\"]*)\"[^>]*>(.*?)</textarea>", RegexOptions.Singleline))
            datos[m.Groups[1].Value] = WebUtility.HtmlDecode(m.Groups[2].Value.TrimStart('\r', '\n'));
        foreach (var c in campos) datos[c.Key] = c.Value;
        if (esBoton && control != "") datos[control] = "Enviar";
        else datos["__EVENTTARGET"] = control;
        var r = http.PostAsync(ruta, new FormUrlEncodedContent(datos)).Result;
        Html = r.Content.ReadAsStringAsync().Result;
        Assert.True(r.IsSuccessStatusCode, ruta + ": " + Html);
        return Html;
    }

    /// <summary>Calls a [WebMethod] of a page as its script does and returns the "d" member.</summary>
    public JsonElement Metodo(string pagina, string metodo, object argumentos)
    {
        var cuerpo = new StringContent(JsonSerializer.Serialize(argumentos), Encoding.UTF8, "application/json");
        var r = http.PostAsync(pagina + "/" + metodo, cuerpo).Result;
        var texto = r.Content.ReadAsStringAsync().Result;
        Assert.True(r.IsSuccessStatusCode, pagina + "/" + metodo + ": " + texto);
        return JsonDocument.Parse(texto).RootElement.GetProperty("d");
    }

    public string Texto(string pagina, string metodo, object argumentos) => Metodo(pagina, metodo, argumentos).GetString();

    /// <summary>The __doPostBack target of the open page's link whose text is texto (a pager's page number).</summary>
    public string Destino(string texto) => Regex.Match(Html, "__doPostBack\\(&#39;([^&]+)&#39;,&#39;&#39;\\)\">" + texto + "<").Groups[1].Value;

    /// <summary>The first value that a query reads from the SQL Server stand-in's database file.</summary>
    public static object Consultar(string sql)
    {
        using var cn = new SqliteConnection("Data Source=" + Path.Combine(Repositorio, "run/IxtaTia.db") + ";Mode=ReadOnly");
        cn.Open();
        return new SqliteCommand(sql, cn).ExecuteScalar();
    }

    static string Atributo(string etiqueta, string nombre) => Regex.Match(etiqueta, nombre + "=\"([^\"]*)\"").Groups[1].Value;
}
