/*
 * Drives the article, search, comment, survey, news and sign-in pages through a Sitio and checks
 * what each returns. xUnit makes a new instance for every test, so each test has its own Sitio and
 * session. Enlaces reduces link lists to their texts in page order, so ordering can be compared as
 * plain arrays. Call order matters: a page is opened before Enviar posts back to it, and sign-in
 * comes before calls that expect a user.
 */
using System.Text.RegularExpressions;

namespace IxtaTia.Tests;

/// <summary>Jobs 9 to 11, 13, 14, 16 and 21: articles, search, comments, survey, news and the site sign-in.</summary>
public class ArticulosTests
{
    readonly Sitio sitio = new();

    /// <summary>
    /// Returns the text of each anchor that links to the given page with a numeric id, in document
    /// order; only anchors with exactly this markup match.
    /// </summary>
    static string[] Enlaces(string html, string pagina) => Regex.Matches(html, "<a href=\"" + pagina + "\\?id=\\d+\">([^<]+)</a>").Select(m => m.Groups[1].Value).ToArray();

    [Fact]
    public void MasLeidosYSugeridos()
    {
        // Both lists hold the same three titles in different orders, so the order itself is
        // checked.
        Assert.Equal(new[] { "Soja récord", "Tasas en alza", "Inflación de marzo" }, Enlaces(sitio.Abrir("ArticulosLeidos.aspx"), "Formulario_web12.aspx"));
        Assert.Equal(new[] { "Tasas en alza", "Soja récord", "Inflación de marzo" }, Enlaces(sitio.Abrir("ArticulosSugeridos.aspx"), "Formulario_web12.aspx"));
    }

    [Fact]
    public void LaBusquedaFiltraPorPalabraSeccionYFechasYConservaLosCriterios()
    {
        // The unaccented word still finds "Inflación de marzo", and "Tasas en alza" matches
        // although its title lacks the word.
        Assert.Equal(new[] { "Tasas en alza", "Inflación de marzo" }, Enlaces(sitio.Abrir("Formulario_web13.aspx?Valor=inflacion"), "Formulario_web12.aspx"));
        // Opening the page first gives Enviar a form to post back to.
        sitio.Abrir("Formulario_web13.aspx");
        var html = sitio.Enviar(new() { ["txtDesde"] = "01/03/2024", ["txtHasta"] = "31/03/2024" }, "btnBuscar", false);
        Assert.Equal(new[] { "Soja récord", "Inflación de marzo" }, Enlaces(html, "Formulario_web12.aspx"));
        // The date box comes back without a value after the post.
        Assert.Contains("<input type=\"text\" name=\"txtDesde\" id=\"txtDesde\" />", html);
        // d/M/yyyy input gives the same results as dd/MM/yyyy.
        html = sitio.Enviar(new() { ["txtDesde"] = "1/3/2024", ["txtHasta"] = "31/3/2024" }, "btnBuscar", false);
        Assert.Equal(new[] { "Soja récord", "Inflación de marzo" }, Enlaces(html, "Formulario_web12.aspx"));
        // An empty post keeps the last criteria, so the March results come back.
        Assert.Equal(new[] { "Soja récord", "Inflación de marzo" }, Enlaces(sitio.Enviar(new(), "btnBuscar", false), "Formulario_web12.aspx"));
        // The kept March range plus title "a" in section rdNotas leaves one article.
        html = sitio.Enviar(new() { ["txtTitulo"] = "a", ["Seccion"] = "rdNotas" }, "btnBuscar", false);
        Assert.Equal(new[] { "Soja récord" }, Enlaces(html, "Formulario_web12.aspx"));
    }

    [Fact]
    public void ComentariosDeUnArticuloYComentarioDeUnUsuarioDelSitio()
    {
        // The stored markup and the accented letter are returned HTML-encoded.
        Assert.Equal("<div class=\"Comentario\"><div class=\"Usuario\">Usuario:lector</div><div class=\"Comenta\">Comentario:Muy bueno &lt;b&gt;s&#237;&lt;/b&gt;</div></div>",
            sitio.Texto("Formulario_web12.aspx", "Comentario", new { id = "1" }));
        Assert.Equal("", sitio.Texto("Formulario_web12.aspx", "strComentar", new { }));
        sitio.Abrir("Valorar.aspx?id=2");
        Assert.Equal("", sitio.Texto("Valorar.aspx", "strComentar", new { }));
        // A sign-in through login1.aspx holds for the other pages of the same session.
        Assert.Contains("Juan P&#233;rez", sitio.Texto("login1.aspx", "strLogin", new { usr = "jperez", pwd = "clave1" }));
        Assert.Equal("Comentar", sitio.Texto("Valorar.aspx", "strComentar", new { }));
        Assert.Equal("Comentar", sitio.Texto("Formulario_web12.aspx", "strComentar", new { }));
        // Stored under the display name, on article 2 opened above.
        sitio.Texto("Valorar.aspx", "NewComentar", new { Comentario = "Coincido" });
        Assert.Contains("Usuario:Juan P&#233;rez</div><div class=\"Comenta\">Comentario:Coincido</div>", sitio.Texto("Formulario_web12.aspx", "Comentario", new { id = "2" }));
    }

    [Fact]
    public void ElIngresoAlSitioMuestraAlUsuario()
    {
        // A wrong password returns empty and leaves nobody signed in.
        Assert.Equal("", sitio.Texto("login1.aspx", "strLogin", new { usr = "jperez", pwd = "otra" }));
        Assert.Equal("", sitio.Texto("login1.aspx", "strEstadoLog", new { }));
        const string usuario = "<span id=\"usuario\" class=\"usuario\">Usuario:Juan P&#233;rez</span>";
        Assert.Equal(usuario, sitio.Texto("login1.aspx", "strLogin", new { usr = "jperez", pwd = "clave1" }));
        Assert.Equal(usuario, sitio.Texto("login1.aspx", "strEstadoLog", new { }));
        // The page script writes the same span into #Datosloginaspx.
        Assert.Matches("<script type=\"text/javascript\">\\s*//<!\\[CDATA\\[\\s*\\$\\(\"#Datosloginaspx\"\\).html\\('" + Regex.Escape(usuario) + "'\\);", sitio.Abrir("login1.aspx"));
    }

    [Fact]
    public void LaEncuestaSumaElVoto()
    {
        // Later figures are derived from this read, so the test holds whatever votes are already
        // stored.
        var antes = sitio.Metodo("Encuestas.aspx", "Enviar", new { });
        Assert.Equal("¿Cómo ve la economía este año?", antes.GetProperty("Titulo").GetString());
        // The second flag is set, matching the Porcentaje2 checked below.
        Assert.Equal("OK", sitio.Texto("Encuestas.aspx", "Votar", new { obj = "false|true|false" }));
        var despues = sitio.Metodo("Encuestas.aspx", "Enviar", new { });
        int total = antes.GetProperty("Total").GetInt32();
        // Turns the percentage back into votes: 10 votes at 30 gives 3.
        double votos2 = Math.Round(antes.GetProperty("Porcentaje2").GetDouble() * total / 100);
        Assert.Equal(total + 1, despues.GetProperty("Total").GetInt32());
        // With that example one vote later gives (3 + 1) * 100 / 11 = 36.36, compared to two
        // places.
        Assert.Equal(Math.Round((votos2 + 1) * 100 / (total + 1), 2), despues.GetProperty("Porcentaje2").GetDouble(), 2);
    }

    [Fact]
    public void LasNoticiasSePaginanYCadaUnaSeAbre()
    {
        var html = sitio.Abrir("Noticias.aspx");
        Assert.Equal(10, Enlaces(html, "Noticia.aspx").Length);
        Assert.Equal("Última noticia", Enlaces(html, "Noticia.aspx")[0]);
        // Page 2 holds only the oldest item: ten per page plus one.
        html = sitio.Enviar(new(), sitio.Destino("2"), false);
        Assert.Equal(new[] { "Primera noticia" }, Enlaces(html, "Noticia.aspx"));
        var noticia = sitio.Metodo("Noticia.aspx", "strNoticia", new { str = "1" })[0];
        Assert.Equal("Resumen uno", noticia.GetProperty("Copete").GetString());
        Assert.StartsWith("<div class='Titulo'>Primera noticia</div><div class='Cuerpo'><p>Cuerpo uno</p></div>", noticia.GetProperty("resultado").GetString());
        Assert.Contains("javascript:fb('Primera noticia','Resumen uno')", noticia.GetProperty("resultado").GetString());
        // A non-numeric id gives an empty resultado.
        Assert.Equal("", sitio.Metodo("Noticia.aspx", "strNoticia", new { str = "x" })[0].GetProperty("resultado").GetString());
    }
}
