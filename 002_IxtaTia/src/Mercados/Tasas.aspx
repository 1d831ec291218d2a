<%@ Page Language="C#" AutoEventWireup="true" Inherits="IxtaTia.Mercados.Tasas" %>
<!DOCTYPE html>
<html>
<head><title>IxtaTia - Tasas</title><script src="<%= ResolveUrl("~/Scripts/IxtaTia.js") %>"></script></head>
<body onload="mostrarFecha();">
    <div id="fecha"></div>
    <ul id="menu"></ul>
    <div id="indice"></div>
    <script>
        var actual = ["", ""];
        function Tasas(id, nombre) {
            actual = [id, nombre];
            llamar("IndiceTasas", { idProducto: id, strProducto: nombre, fecha: "" }, mostrar("indice"));
        }
        function HistoricoMervaRos() {
            llamar("IndiceTasas", { idProducto: actual[0], strProducto: actual[1], fecha: document.getElementById("txtFechaMervaros").value }, mostrar("indice"));
        }
        function popPDF() { window.print(); }
        llamar("Menu", { str: "" }, mostrar("menu"));
    </script>
</body>
</html>
