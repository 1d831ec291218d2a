<%@ Page Language="C#" AutoEventWireup="true" Inherits="IxtaTia.EstadisticasMervaros" %>
<!DOCTYPE html>
<html>
<head><title>IxtaTia - Estadísticas</title><script src="<%= ResolveUrl("~/Scripts/IxtaTia.js") %>"></script></head>
<body onload="mostrarFecha();">
    <div id="fecha"></div>
    <ul id="menu"></ul>
    <form runat="server">
        <asp:ListView ID="ListView1" runat="server">
            <LayoutTemplate>
                <table><tr><th>Fecha</th><th>Especie</th><th>Cierre</th><th>Variación</th><th>Volumen</th></tr><tr id="itemPlaceholder" runat="server" /></table>
            </LayoutTemplate>
            <ItemTemplate>
                <tr><td><%# Eval("Fecha", "{0:dd/MM/yyyy}") %></td><td><%# Eval("Especie") %></td><td><%# Eval("Cierre", "{0:N2}") %></td><td><%# Eval("Variacion", "{0:N2}") %></td><td><%# Eval("Volumen", "{0:N0}") %></td></tr>
            </ItemTemplate>
        </asp:ListView>
        <asp:DataPager ID="DataPager1" runat="server" PagedControlID="ListView1" PageSize="10" OnPreRender="DataPager1_PreRender">
            <Fields><asp:NumericPagerField /></Fields>
        </asp:DataPager>
    </form>
    <script>llamar("MenuMervaRos", { str: "" }, mostrar("menu"));</script>
</body>
</html>
