<%@ Page Language="C#" AutoEventWireup="true" Inherits="IxtaTia._Default" %>
<!DOCTYPE html>
<html>
<head><title>IxtaTia</title><script src="node_modules/jquery/dist/jquery.min.js"></script></head>
<body>
    <form id="form1" runat="server">
        <h1>IxtaTia</h1>
        <%-- Login.aspx, ya en la sesión, vuelve a enviar esta página (__doPostBack) para mostrar al socio. --%>
        <asp:LoginName ID="lgnName" runat="server" FormatString="Usuario: {0}" />
        <asp:LoginStatus ID="LoginStatus1" runat="server" LoginText="Ingresar" LogoutText="Salir" />
        <ul>
            <li><a href="Noticias.aspx">Noticias</a></li>
            <li><a href="Formulario_web13.aspx">Buscar artículos</a></li>
            <li><a href="Mercados/RosFid.aspx">Fideicomisos</a> - <a href="Mercados/Tasas.aspx">Tasas</a> - <a href="EstadisticasMervaros.aspx">Estadísticas</a></li>
            <li><a href="Administracion/DefaultCotizaciones.aspx">Cotizaciones</a></li>
            <li><a href="login1.aspx">Ingresar</a> - <a href="javascript:js_OpenPopUpJquery('Login.aspx')">Socios</a> - <a href="Registrese.aspx">Registrese</a>
                - <a href="javascript:js_OpenPopUpJquery('IngresarEmail.aspx')">Newsletter</a> - <a href="Formulario_web14.aspx">Contacto</a></li>
        </ul>
    </form>
    <div id="popup" style="display: none; position: fixed; top: 15%; left: 25%; width: 50%; background: white; border: 1px solid gray;">
        <iframe id="popupFrame" style="width: 100%; height: 300px; border: 0;"></iframe>
    </div>
    <script>
        function js_OpenPopUpJquery(url) { $("#popupFrame").attr("src", url); $("#popup").show(); }
        function js_ClosePopUpJquery() { $("#popup").hide(); }
    </script>
</body>
</html>
