<%@ Page Language="C#" AutoEventWireup="true" Inherits="IxtaTia._Default" %>
<!DOCTYPE html>
<html>
<head><title>IxtaTia</title></head>
<body>
    <h1>IxtaTia</h1>
    <ul>
        <li><a href="Noticias.aspx">Noticias</a></li>
        <li><a href="Formulario_web13.aspx">Buscar artículos</a></li>
        <li><a href="Mercados/RosFid.aspx">Fideicomisos</a> - <a href="Mercados/Tasas.aspx">Tasas</a> - <a href="EstadisticasMervaros.aspx">Estadísticas</a></li>
        <li><a href="Administracion/DefaultCotizaciones.aspx">Cotizaciones</a></li>
        <li><a href="login1.aspx">Ingresar</a> - <a href="Registrese.aspx">Registrese</a> - <a href="IngresarEmail.aspx">Newsletter</a> - <a href="Formulario_web14.aspx">Contacto</a></li>
    </ul>
</body>
</html>
