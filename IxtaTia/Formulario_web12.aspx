<%@ Page Language="C#" AutoEventWireup="true" Inherits="IxtaTia.Formulario_web12" %>
<!DOCTYPE html>
<html>
<head><title>IxtaTia - Comentarios</title><script src="<%= ResolveUrl("~/Scripts/IxtaTia.js") %>"></script></head>
<body onload="mostrarFecha();">
    <div id="fecha"></div>
    <div id="comentarios"></div>
    <div id="comentar"></div>
    <script>
        llamar("Comentario", { id: parametro("id") }, mostrar("comentarios"));
        llamar("strComentar", {}, function (s) {
            if (s == "Comentar") document.getElementById("comentar").innerHTML = '<a href="Valorar.aspx?id=' + encodeURIComponent(parametro("id")) + '">Comentar</a>';
        });
    </script>
</body>
</html>
