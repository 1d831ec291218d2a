<%@ Page Language="C#" AutoEventWireup="true" Inherits="IxtaTia.ArticulosLeidos" %>
<!DOCTYPE html>
<html>
<head><title>IxtaTia - Artículos leídos</title></head>
<body>
    <form id="form1" runat="server">
        <asp:ListView ID="ListView1" runat="server">
            <LayoutTemplate><ul><li id="itemPlaceholder" runat="server" /></ul></LayoutTemplate>
            <ItemTemplate><li><a href="Formulario_web12.aspx?id=<%# Eval("idArticulo") %>"><%# Eval("Titulo") %></a> (<%# Eval("Lecturas") %>)</li></ItemTemplate>
        </asp:ListView>
    </form>
</body>
</html>
