<%@ Page Language="C#" AutoEventWireup="true" Inherits="Administracion.DefaultCotizaciones" %>
<!DOCTYPE html>
<html>
<head><title>IxtaTia - Cotizaciones</title><script src="../Scripts/IxtaTia.js"></script></head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" EnablePageMethods="true" />
        <h3>ROFEX</h3>
        <ul id="ROFEX" runat="server"></ul>
        <div id="rofex"></div>
        <h3>Histórico de cotizaciones</h3>
        <asp:Label ID="Label2" runat="server" Text="Moneda" /> <select id="moneda"><option value="1">Dólar</option><option value="2">Euro</option></select>
        <asp:Label ID="lblDesde" runat="server" Text="Fecha" /> <asp:TextBox ID="txtDesdeHistoricoCotizaciones" runat="server" OnTextChanged="txtDesde_TextChanged" />
        <button type="button" onclick="Historico()">Ver</button>
        <div id="historico"></div>
        <h3>Comparar entidades</h3>
        <asp:Label ID="Label4" runat="server" Text="Desde" /> <asp:TextBox ID="txtDesdeComparar" runat="server" />
        <asp:Label ID="Label5" runat="server" Text="Hasta" /> <asp:TextBox ID="txtHastaComparar" runat="server" />
        <asp:Label ID="Label6" runat="server" Text="Entidades" /> <asp:DropDownList ID="DDL1" runat="server" /> <asp:DropDownList ID="DDL2" runat="server" />
        <button type="button" onclick="Comparar()">Comparar</button>
        <div id="comparacion"></div>
        <h3>Histórico de una entidad</h3>
        <asp:Label ID="Label7" runat="server" Text="Desde" /> <asp:TextBox ID="txtDesdeHistoricoEntidad" runat="server" />
        <asp:Label ID="Label8" runat="server" Text="Hasta" /> <asp:TextBox ID="txtHastaHistoricoEntidad" runat="server" />
        <asp:Label ID="Label9" runat="server" Text="Entidad" /> <asp:DropDownList ID="DDL3" runat="server" />
        <asp:Label ID="Label10" runat="server" Text="(fechas dd/mm/aaaa)" />
        <button type="button" onclick="HistoricoBanco()">Ver</button>
        <div id="historicoBanco"></div>
    </form>
    <script>
        function valor(id) { return document.getElementById(id).value; }
        function ROFEXPRODUCTOS(id) { llamar("IndiceRofex", { idProducto: id }, mostrar("rofex")); }
        function Historico() {
            llamar("Historico", { idMoneda: valor("moneda"), txtFecha: valor("<%= txtDesdeHistoricoCotizaciones.ClientID %>") }, mostrar("historico"));
        }
        function Comparar() {
            llamar("Comparar", { idMoneda: valor("moneda"), txtFechaDesde: valor("<%= txtDesdeComparar.ClientID %>"), txtFechaHasta: valor("<%= txtHastaComparar.ClientID %>"),
                                 Banco1: valor("<%= DDL1.ClientID %>"), Banco2: valor("<%= DDL2.ClientID %>") }, mostrar("comparacion"));
        }
        function HistoricoBanco() {
            llamar("HistoricoBanco", { idMoneda: valor("moneda"), txtFechaDesde: valor("<%= txtDesdeHistoricoEntidad.ClientID %>"),
                                       txtFechaHasta: valor("<%= txtHastaHistoricoEntidad.ClientID %>"), Banco1: valor("<%= DDL3.ClientID %>") }, mostrar("historicoBanco"));
        }
    </script>
</body>
</html>
