<%@ Page Language="C#" AutoEventWireup="true" Inherits="IxtaTia.Mercados.RosFid" %>
<!DOCTYPE html>
<html>
<head><title>IxtaTia - Fideicomisos</title><script src="<%= ResolveUrl("~/Scripts/IxtaTia.js") %>"></script></head>
<body onload="mostrarFecha();">
    <div id="fecha"></div>
    <ul id="menu"></ul>
    <div id="indice"></div>
    <script>
        var actual = ["", ""];
        function RosFin(id, nombre) {
            actual = [id, nombre];
            llamar("IndiceRosFin", { idProducto: id, strProducto: nombre, fecha: "" }, mostrar("indice"));
        }
        function HistoricoMervaRos() {
            llamar("IndiceRosFin", { idProducto: actual[0], strProducto: actual[1], fecha: document.getElementById("txtFechaMervaros").value }, mostrar("indice"));
        }
        function popPDF() { window.print(); }
        llamar("Menu", { str: "" }, mostrar("menu"));
    </script>
</body>
</html>
