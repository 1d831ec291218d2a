<%@ Page Language="C#" AutoEventWireup="true" Inherits="IxtaTia.Mercados.RosFid" %>
<!DOCTYPE html>
<html>
<head><title>IxtaTia - Fideicomisos</title><script src="<%= ResolveUrl("~/Scripts/IxtaTia.js") %>"></script></head>
<body onload="mostrarFecha();">
    <div id="fecha"></div>
    <ul id="menu"></ul>
    <div id="indice"></div>
    <script>
        var metodoIndice = "IndiceRosFin";
        function RosFin(id, nombre) { verIndice(id, nombre, ""); }
        llamar("Menu", { str: "" }, mostrar("menu"));
    </script>
</body>
</html>
