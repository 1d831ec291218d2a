/*
 * Checks the market statistics page and menu, the trust listings and the rate tables. The listing
 * methods take a product id and a dd/MM/yyyy date: an empty date shows the latest day, a given
 * date selects an earlier one. Numbers appear with a dot for thousands and a comma for decimals.
 */
namespace IxtaTia.Tests;

/// <summary>Jobs 15 and 17: market statistics, trusts and rates.</summary>
public class MercadosTests
{
    readonly Sitio sitio = new();

    [Fact]
    public void EstadisticasYSuMenu()
    {
        Assert.Contains("<tr><td>05/03/2024</td><td>ACINDAR</td><td>1.234,50</td><td>1,25</td><td>150.000</td></tr>", sitio.Abrir("EstadisticasMervaros.aspx"));
        var menu = sitio.Texto("EstadisticasMervaros.aspx", "MenuMervaRos", new { str = "" });
        // The menu opens with the leading shares link, followed by links that open in a new
        // window.
        Assert.StartsWith("<li><a href=\"http://www.portal-noticias.example/Mercado.aspx?E=MervaRos/\">Acciones líderes </a></li><li><a target=\"_blank\"", menu);
    }

    [Fact]
    public void FideicomisosDelUltimoDiaODeUnaFecha()
    {
        Assert.Equal("<li><a href=\"javascript:RosFin('1','Fideicomisos Financieros');\">Fideicomisos Financieros </a></li>", sitio.Texto("Mercados/RosFid.aspx", "Menu", new { str = "" }));
        var ultimo = sitio.Texto("Mercados/RosFid.aspx", "IndiceRosFin", new { idProducto = "1", strProducto = "Fideicomisos", fecha = "" });
        Assert.Contains("<td class= \"GrillaTitulo\" >Fecha Colocación</TD>", ultimo);
        Assert.Contains("> Fideicomiso Uno</td><td  class= \"GrillaDatosCD\"> Serie II</td><td  class= \"GrillaDatosCD\"> Créditos SA</td><td  class= \"GrillaDatosCD\"> Consumo</td><td  class= \"GrillaDatosCD\"> 01/03/2024</td><td  class= \"GrillaDatosCD\"> VDF B</td><td  class= \"GrillaDatosCD\"> $</td><td  class= \"GrillaDatosCD\"> 15.000.000</td><td  class= \"GrillaDatosCD\"> 31,25 %</td><td  class= \"GrillaDatosCD\"> 150,00 %</td><td  class= \"GrillaDatosCD\"> AA</td><td  class= \"GrillaDatosCD\"> 1,25</td><td  class= \"GrillaDatosCD\"> 20,00 %</td>", ultimo);
        // With no date only the latest day appears, so the earlier trust is absent.
        Assert.DoesNotContain("Anterior", ultimo);
        Assert.Contains("> Fideicomiso Anterior</td>", sitio.Texto("Mercados/RosFid.aspx", "IndiceRosFin", new { idProducto = "1", strProducto = "F", fecha = "04/03/2024" }));
        var vacio = sitio.Texto("Mercados/RosFid.aspx", "IndiceRosFin", new { idProducto = "1", strProducto = "F", fecha = "01/01/2020" });
        // A date without trusts still returns the header row and closes the table.
        Assert.EndsWith("% SubOrdinación</TD></tr></table></div></div>", vacio);
        // A non-numeric product id returns the format error's message as the reply text.
        Assert.Equal("Input string was not in a correct format.", sitio.Texto("Mercados/RosFid.aspx", "IndiceRosFin", new { idProducto = "x", strProducto = "F", fecha = "" }));
    }

    [Fact]
    public void TasasDelUltimoCierreOHastaUnaFecha()
    {
        Assert.Equal("<li><a href=\"javascript:Tasas('2','Badlar');\">Badlar </a></li>", sitio.Texto("Mercados/Tasas.aspx", "Menu", new { str = "" }));
        // Latest close: (101,25 − 100,125) / 100,125 × 100 ≈ 1,12 %.
        Assert.Contains("> Badlar</td><td class= \"GrillaDatosCD\"> 05/03/2024</td><td class= \"GrillaDatosCD\"> 101,250</td><td class= \"GrillaDatosCD\"> 100,125</td><td class= \"GrillaDatosCD\"> 1,12 %</td>",
            sitio.Texto("Mercados/Tasas.aspx", "IndiceTasas", new { idProducto = "2", strProducto = "Badlar", fecha = "" }));
        var hasta = sitio.Texto("Mercados/Tasas.aspx", "IndiceTasas", new { idProducto = "2", strProducto = "Badlar", fecha = "04/03/2024" });
        // Up to 04/03: 0,625 / 99,5 × 100 ≈ 0,63 %.
        Assert.Contains("> 04/03/2024</td><td class= \"GrillaDatosCD\"> 100,125</td><td class= \"GrillaDatosCD\"> 99,500</td><td class= \"GrillaDatosCD\"> 0,63 %</td>", hasta);
        // Las fechas se comparan como fechas: el 1 de abril es posterior al 4 de marzo.
        Assert.DoesNotContain("01/04/2024", hasta);
    }
}
