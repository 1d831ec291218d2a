<%@ Page Language="C#" AutoEventWireup="true" Inherits="IxtaTia.Noticia" %>
<!DOCTYPE html>
<html>
<head><title>IxtaTia - Noticia</title><script src="<%= ResolveUrl("~/Scripts/IxtaTia.js") %>"></script></head>
<body onload="mostrarFecha();">
    <div id="fecha"></div>
    <div id="noticia"></div>
    <script>
        function fb(titulo, resumen) {
            window.open("https://www.facebook.com/sharer/sharer.php?u=" + encodeURIComponent(location.href) + "&t=" + encodeURIComponent(titulo), "fb", "width=500,height=500");
        }
        llamar("strNoticia", { str: parametro("id") }, function (lista) { document.getElementById("noticia").innerHTML = lista[0].resultado; });
    </script>
</body>
</html>
