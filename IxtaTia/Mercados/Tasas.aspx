<%@ Page Language="C#" AutoEventWireup="true" Inherits="IxtaTia.Mercados.Tasas" %>
<!DOCTYPE html>
<html>
<head><title>IxtaTia - Tasas</title><script src="<%= ResolveUrl("~/Scripts/IxtaTia.js") %>"></script></head>
<body onload="mostrarFecha();">
    <div id="fecha"></div>
    <ul id="menu"></ul>
    <div id="indice"></div>
    <script>
        var metodoIndice = "IndiceTasas";
        function Tasas(id, nombre) { verIndice(id, nombre, ""); }
        llamar("Menu", { str: "" }, mostrar("menu"));
    </script>
</body>
</html>
