/*
 * Calls the methods of WebIxtaTia/Service1.asmx and checks the XML each returns. Xml parses the
 * reply, asserts the root name and that every child has the expected element name, and hands back
 * the root; Valores then lists one attribute from each child in document order. The asserts
 * compare ordered arrays, so the service's sort order is part of what is tested.
 */
using System.Xml.Linq;

namespace IxtaTia.Tests;

/// <summary>WebIxtaTia/Service1.asmx, called as a script client calls it (JSON).</summary>
public class ServicioTests
{
    readonly Sitio sitio = new();

    XElement Xml(string metodo, object argumentos, string raiz, string elemento)
    {
        var xml = XDocument.Parse(sitio.Texto("WebIxtaTia/Service1.asmx", metodo, argumentos)).Root;
        Assert.Equal(raiz, xml.Name.LocalName);
        // Assert.All passes on a root with no children, so counts are asserted separately where
        // they matter.
        Assert.All(xml.Elements(), e => Assert.Equal(elemento, e.Name.LocalName));
        return xml;
    }

    /// <summary>
    /// A child without the attribute gives null, since casting a missing XAttribute to string
    /// yields null.
    /// </summary>
    static string[] Valores(XElement xml, string atributo) => xml.Elements().Select(e => (string)e.Attribute(atributo)).ToArray();

    [Fact]
    public void Articulos()
    {
        Assert.Equal(new[] { "Tasas en alza", "Soja récord", "Inflación de marzo" }, Valores(Xml("GetArticulos", new { }, "Articulos", "Articulo"), "Titulo"));
        Assert.Equal(3, Xml("GetArticuloPublicacion", new { }, "Articulos", "Articulo").Elements().Count());
        var articulo = Xml("GetArticulo", new { id = "2" }, "Articulos", "Articulo").Elements().Single();
        Assert.Equal("Luis Paz", (string)articulo.Attribute("Autor"));
        Assert.Equal("<p>Soja</p>", (string)articulo.Attribute("HTML"));
    }

    [Fact]
    public void NoticiasPaginasEImagenes()
    {
        Assert.Equal("Primera noticia", (string)Xml("GetNoticia", new { id = "1" }, "Noticias", "Noticia").Elements().Single().Attribute("Titulo"));
        Assert.Equal("/nosotros", (string)Xml("GetPagina", new { id = "1" }, "Articulos", "Articulo").Elements().Single().Attribute("URL"));
        Assert.Equal("Banner", (string)Xml("GetImagen", new { id = "2" }, "Imagenes", "Imagen").Elements().Single().Attribute("Nombre"));
        Assert.Equal(new[] { "Logo", "Banner" }, Valores(Xml("GetImagenes", new { }, "Imagenes", "Imagen"), "Nombre"));
        Assert.Equal("Bienvenidos", (string)Xml("GetObjetosPaginas", new { URL = "/nosotros" }, "Objetos", "Objeto").Elements().Single().Attribute("Contenido"));
    }

    [Fact]
    public void CotizacionesYMonedas()
    {
        var ultimas = Xml("Cotizaciones", new { }, "Cotizaciones", "Cotizacion");
        // Amounts come with a dot and four decimals, unlike the comma format of the HTML pages.
        Assert.Equal(new[] { "1015.0000", "1005.0000", "4.5000" }, Valores(ultimas, "monCompra"));
        // Banks for one currency, Galicia before Nación.
        Assert.Equal(new[] { "Banco Galicia", "Banco Nación" }, Valores(Xml("CotizacionesMoneda", new { idMoneda = "1" }, "Cotizaciones", "Cotizacion"), "varBanco"));
        Assert.Equal(new[] { "Dólar", "Euro" }, Valores(Xml("GetMonedasActivas", new { }, "Monedas", "Moneda"), "varMoneda"));
        Assert.Equal("Euro", (string)Xml("GetMoneda", new { idMoneda = "2" }, "Monedas", "Moneda").Elements().Single().Attribute("varMoneda"));
    }

    [Fact]
    public void Menus()
    {
        Assert.Equal(new[] { "Tasas", "Fideicomisos" }, Valores(Xml("GetTemasSubTemas", new { }, "Menus", "Menu"), "Subtema"));
        Assert.Equal(new[] { "/Mercados/Tasas.aspx", "/Mercados/RosFid.aspx" }, Valores(Xml("GetSubtemas", new { Temas = "Mercados" }, "Menus", "Menu"), "URL"));
    }

    [Fact]
    public void UnaLlamadaQueFallaDevuelveElMensaje()
    {
        // A non-numeric id returns the error message as plain text, which Xml could not parse, so
        // the raw reply is read.
        Assert.Equal("Input string was not in a correct format.", sitio.Texto("WebIxtaTia/Service1.asmx", "GetImagen", new { id = "x" }));
    }
}
