<%@ Page Language="C#" AutoEventWireup="true" Inherits="IxtaTia.Noticias" %>
<!DOCTYPE html>
<html>
<head><title>IxtaTia - Noticias</title><script src="<%= ResolveUrl("~/Scripts/IxtaTia.js") %>"></script></head>
<body onload="mostrarFecha();">
    <div id="fecha"></div>
    <form runat="server">
        <asp:ListView ID="ListViewArticulos" runat="server" OnPreRender="ListViewArticulos_PreRender">
            <LayoutTemplate><ul><li id="itemPlaceholder" runat="server" /></ul></LayoutTemplate>
            <ItemTemplate><li><a href="Noticia.aspx?id=<%# Eval("Id") %>"><%# Eval("Titulo") %></a> <%# Eval("Fecha", "{0:dd/MM/yyyy}") %><p><%# Eval("Resumen") %></p></li></ItemTemplate>
        </asp:ListView>
        <asp:DataPager ID="DataPager1" runat="server" PagedControlID="ListViewArticulos" PageSize="10" OnPreRender="DataPager1_PreRender">
            <Fields><asp:NumericPagerField /></Fields>
        </asp:DataPager>
    </form>
</body>
</html>
