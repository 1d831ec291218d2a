/*
 * Checks the currency and index panels, the quotes administration page and the ROFEX futures table
 * against stored quotes. Panels are asked for their HTML through Texto, while the admin methods
 * take a currency id, dd/MM/yyyy dates and bank ids. The futures test writes its own
 * run/rofex/posiciones.csv dated today before reading it. Amounts are rendered with a comma
 * decimal separator and fixed decimal places.
 */
namespace IxtaTia.Tests;

/// <summary>Jobs 2 to 8: currency panels, index tables, the quotes admin page and the ROFEX futures.</summary>
public class CotizacionesTests
{
    const string Admin = "Administracion/DefaultCotizaciones.aspx";
    readonly Sitio sitio = new();

    [Fact]
    public void LosPanelesMuestranElUltimoPromedioDeCadaMoneda()
    {
        foreach (var pagina in new[] { "PanelCotizacion.aspx", "TablasMonedas.aspx" })
        {
            // Both pages build the same table, so one set of checks covers each.
            var tabla = sitio.Texto(pagina, "IniciarPanel", new { str = "" });
            Assert.Contains("Dólar</td><td class=\"Valores\">$1234,500</td><td class=\"Valores\">$1240,250</td>", tabla);
            Assert.Contains("Euro</td><td class=\"Valores\">$4,500</td>", tabla);
            // 1003,000 is the 05/03/2024 RF average shown in the history below; the panels must
            // show only the newest figures.
            Assert.DoesNotContain("$1003,000", tabla);
        }
    }

    [Fact]
    public void LosPanelesDeIndicesYRofexMuestranSusTablas()
    {
        Assert.Contains(">INDICES</td>", sitio.Texto("TablasIndicesAsx.aspx", "IniciarPanel", new { str = "" }));
        Assert.Contains(">ROFEX DDA</td>", sitio.Texto("TablasRofex.aspx", "IniciarPanel", new { str = "" }));
    }

    [Fact]
    public void LaPaginaListaLosProductosDeRofexYLosBancos()
    {
        var html = sitio.Abrir(Admin);
        Assert.Contains("javascript:ROFEXPRODUCTOS('1');\">DLR - D&#243;lar </a>", html);
        // The same bank option is expected three times on the page.
        Assert.Equal(3, System.Text.RegularExpressions.Regex.Matches(html, "<option value=\"2\">Banco Galicia</option>").Count);
    }

    [Fact]
    public void LosFuturosDeRofexDeHoyMuestranVariacionYVolumenPorContrato()
    {
        string hoy = DateTime.Today.ToString("yyyy-MM-dd");
        Directory.CreateDirectory(Path.Combine(Sitio.Repositorio, "run/rofex"));
        // Three rows: product 18 with volume 45000, product 18 with volume 0, and product 1.
        File.WriteAllText(Path.Combine(Sitio.Repositorio, "run/rofex/posiciones.csv"), "IdProducto;Posicion;Vencimiento;Fecha;Precio;AjusteAnterior;Volumen\n" +
            $"18;ORO122026;2026-12-30;{hoy};105;100;45000\n18;ORO032027;2027-03-30;{hoy};210;200;0\n1;DLR122026;2026-12-30;{hoy};1;1;3\n");
        var tabla = sitio.Texto(Admin, "IndiceRofex", new { idProducto = "18" });
        // Price 105 against the previous settlement 100 gives a change of 5,0000 and 5,00 percent,
        // and volume 45000 shows as 45.
        Assert.Contains("<td class=\"Titulo\">ORO122026</td><td>105,0000</td><td>100,0000</td><td>5,0000</td><td>5,00</td><td>45</td><td class=\"Titulo1\">"
            + DateTime.Today.ToString("dd/MM/yyyy") + " </TD>", tabla);
        // The zero-volume contract and rows of other products are left out.
        Assert.DoesNotContain("ORO032027", tabla);
        Assert.DoesNotContain("DLR", tabla);
        // Un producto sin posiciones da la tabla sólo con sus títulos.
        Assert.EndsWith("<td class=\"TituloPromedio\">Fecha</td></tr><tr><td></td><td></td><td></td><td></td><td></td><td></td><td></td></tr></table>",
            sitio.Texto(Admin, "IndiceRofex", new { idProducto = "2" }));
    }

    [Fact]
    public void ElHistoricoDeUnDiaAgrupaPorBancoYCierraConLosPromedios()
    {
        var html = sitio.Texto(Admin, "Historico", new { idMoneda = "1", txtFecha = "05/03/2024" });
        Assert.Contains("<td>D&#243;lar</td><td>FECHA Y HORA</td>", html);
        Assert.Contains("title=\"Sucursal Rosario\"> Banco Galicia</a></td><td><table width=\"100%\"><tr><td class=\"Titulo\">COMPRA</td><td class=\"Titulo\">VENTA</td></tr><tr><td> 1010,0000</td><td> 1060,0000</td>", html);
        // Simple buy average of Nación 1000 and Galicia 1010 on that day: (1000 + 1010) / 2 =
        // 1005.
        Assert.Contains("PROMEDIO SIMPLE</a></td><td><table width=\"100%\"><tr><td class=\"TituloPromedio1\">COMPRA</td><td class=\"TituloPromedio1\">VENTA</td></tr><tr><td> 1005,0000</td>", html);
        Assert.Contains("PROMEDIO  RF</a></td><td><table width=\"100%\"><tr><td class=\"TituloPromedio1\">COMPRA</td><td class=\"TituloPromedio1\">VENTA</td></tr><tr><td> 1003,0000</td>", html);
        // The next day is excluded although Galicia has a 06/03/2024 quote, as the bank history
        // shows.
        Assert.DoesNotContain("06/03/2024", html);
        // A date without quotes gives a message instead of a table.
        Assert.Contains("NO EXISTEN DATOS PARA ESTE PERIODO", sitio.Texto(Admin, "Historico", new { idMoneda = "1", txtFecha = "01/01/2020" }));
    }

    [Fact]
    public void LaComparacionDeDosBancosDaUnaFilaPorDia()
    {
        var html = sitio.Texto(Admin, "Comparar", new { idMoneda = "1", txtFechaDesde = "01/03/2024", txtFechaHasta = "05/03/2024", Banco1 = "1", Banco2 = "2" });
        Assert.Contains("<td colspan=\"2\">Banco Naci&#243;n</td><td colspan=\"2\">Banco Galicia</td>", html);
        // Each day row holds buy and sell of the first bank, then of the second.
        Assert.Contains("<td class=\"Titulo\" >05/03/2024</td><td class=\"Titulo\">1000,0000</td><td class=\"Titulo\">1050,0000</td><td class=\"Titulo\">1010,0000</td><td class=\"Titulo\">1060,0000</td>", html);
        Assert.DoesNotContain("06/03/2024", html);
    }

    [Fact]
    public void ElHistoricoDeUnBancoListaSusCotizaciones()
    {
        var html = sitio.Texto(Admin, "HistoricoBanco", new { idMoneda = "1", txtFechaDesde = "01/03/2024", txtFechaHasta = "31/03/2024", Banco1 = "2" });
        Assert.Contains("<td colspan=\"2\">Banco Galicia</td>", html);
        // The March range includes the 06/03 quote that the one-day views leave out.
        Assert.Contains("<td class=\"Titulo\" >06/03/2024</td><td class=\"Titulo\">1015,0000</td><td class=\"Titulo\">1065,0000</td>", html);
    }
}
