<%@ Page Language="C#" AutoEventWireup="true" Inherits="IxtaTia.PagoExitoso" %>
<!DOCTYPE html>
<html>
<head><title>IxtaTia - Pago exitoso</title><script src="<%= ResolveUrl("~/Scripts/IxtaTia.js") %>"></script></head>
<body onload="mostrarFecha();">
    <div id="fecha"></div>
    <h1>Su pago fue registrado. Muchas gracias.</h1>
</body>
</html>
