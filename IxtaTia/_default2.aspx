<%@ Page Language="C#" AutoEventWireup="true" Inherits="IxtaTia.default2" %>
<!DOCTYPE html>
<html>
<head><title>IxtaTia - Inicio</title><script src="<%= ResolveUrl("~/Scripts/IxtaTia.js") %>"></script></head>
<body onload="mostrarFecha();">
    <div id="fecha"></div>
    <h1>IxtaTia</h1>
</body>
</html>
