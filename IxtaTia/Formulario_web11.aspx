<%@ Page Language="C#" AutoEventWireup="true" Inherits="IxtaTia.Formulario_web11" %>
<!DOCTYPE html>
<html>
<head><title>IxtaTia - Portal</title><script src="<%= ResolveUrl("~/Scripts/IxtaTia.js") %>"></script></head>
<body onload="mostrarFecha();">
    <div id="fecha"></div>
    <h1>IxtaTia</h1>
</body>
</html>
