/*
 * Drives the running site through Sitio: each listed page's strFecha page method must return
 * today's date spelled in Spanish, and each simple page must open as a full UTF-8 document.
 */
namespace IxtaTia.Tests;

public class SitioTests
{
    /// <summary>
    /// Indexed by DayOfWeek, which counts from Sunday as 0, so the list must start with Domingo.
    /// </summary>
    static readonly string[] Dias = { "Domingo", "Lunes", "Martes", "Miércoles", "Jueves", "Viernes", "Sábado" };
    static readonly string[] Meses = { "Enero", "Febrero", "Marzo", "Abril", "Mayo", "Junio", "Julio", "Agosto", "Septiembre", "Octubre", "Noviembre", "Diciembre" };

    [Fact]
    public void LaFechaEnCastellanoLlegaDeCadaPagina()
    {
        var hoy = DateTime.Today;
        // Month is 1-based, hence the minus one; the day has no leading zero and the expected text
        // ends in a space.
        string esperada = Dias[(int)hoy.DayOfWeek] + ", " + hoy.Day + " de " + Meses[hoy.Month - 1] + " del " + hoy.Year + " ";
        var sitio = new Sitio();
        foreach (var pagina in new[] { "Noticia.aspx", "Noticias.aspx", "EstadisticasMervaros.aspx", "Formulario_web11.aspx", "Formulario_web12.aspx",
                     "Formulario_web13.aspx", "Formulario_web14.aspx", "Mercados/RosFid.aspx", "Mercados/Tasas.aspx", "PagoCancelado.aspx",
                     "PagoExitoso.aspx", "RecuperarPassword.aspx", "Registrese.aspx", "_default2.aspx" })
            Assert.Equal(esperada, sitio.Texto(pagina, "strFecha", new { str = "" }));
    }

    [Fact]
    public void LasPaginasSimplesAbren()
    {
        var sitio = new Sitio();
        // Abrir already asserts a success status and the utf-8 charset; the closing tag shows the
        // page rendered to its end.
        foreach (var pagina in new[] { "_Default.aspx", "_default2.aspx", "Tasas.aspx", "CotizacionNueva.aspx", "Administracion/Cotizaciones.aspx",
                     "Jornada/default.aspx", "Jornada/default1.aspx", "Formulario_web11.aspx" })
            Assert.Contains("</html>", sitio.Abrir(pagina));
    }
}
