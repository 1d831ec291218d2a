<%@ Page Language="C#" AutoEventWireup="true" Inherits="IxtaTia.Formulario_web13" %>
<!DOCTYPE html>
<html>
<head><title>IxtaTia - Búsqueda</title><script src="<%= ResolveUrl("~/Scripts/IxtaTia.js") %>"></script></head>
<body onload="mostrarFecha();">
    <div id="fecha"></div>
    <div id="inicio">Busque artículos por palabra, título, sección, fecha, autor o institución.</div>
    <script>function apagarInicio() { document.getElementById("inicio").style.display = "none"; }</script>
    <form runat="server">
        Palabras clave <asp:TextBox ID="txtPalabraClaves" runat="server" /> Título <asp:TextBox ID="txtTitulo" runat="server" /><br />
        <asp:RadioButton ID="rdTodas" runat="server" GroupName="Seccion" Text="Todas" Checked="true" />
        <asp:RadioButton ID="rdNotas" runat="server" GroupName="Seccion" Text="Notas" />
        <asp:RadioButton ID="rdInformes" runat="server" GroupName="Seccion" Text="Informes" />
        <asp:RadioButton ID="rdNoticas" runat="server" GroupName="Seccion" Text="Noticias" /><br />
        Desde <asp:TextBox ID="txtDesde" runat="server" /> Hasta <asp:TextBox ID="txtHasta" runat="server" /> (dd/mm/aaaa)<br />
        Autor <asp:TextBox ID="txtAutor" runat="server" /> Institución <asp:TextBox ID="txtInstitucion" runat="server" /><br />
        <%-- Mono valida al volver también un grupo sin marcar (y falla); por eso uno queda marcado de entrada. --%>
        <asp:RadioButton ID="rdValorados" runat="server" GroupName="Orden" Text="Más valorados" Checked="true" />
        <asp:RadioButton ID="rdLeido" runat="server" GroupName="Orden" Text="Más leídos" />
        <asp:LinkButton ID="btnBuscar" runat="server" OnClick="btnBuscar_Click">Buscar</asp:LinkButton>
        <asp:HiddenField ID="hidflag" runat="server" />
        <asp:ListView ID="ListViewArticulos" runat="server">
            <LayoutTemplate><ul><li id="itemPlaceholder" runat="server" /></ul></LayoutTemplate>
            <ItemTemplate><li><a href="Formulario_web12.aspx?id=<%# Eval("idArticulo") %>"><%# Eval("Titulo") %></a> - <%# Eval("Autor") %> (<%# Eval("Seccion") %>) <%# Eval("Fecha", "{0:dd/MM/yyyy}") %></li></ItemTemplate>
        </asp:ListView>
        <asp:DataPager ID="DataPager1" runat="server" PagedControlID="ListViewArticulos" PageSize="10" OnPreRender="DataPager1_PreRender">
            <Fields><asp:NextPreviousPagerField ButtonType="Link" /></Fields>
        </asp:DataPager>
    </form>
</body>
</html>
