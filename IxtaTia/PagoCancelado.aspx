<%@ Page Language="C#" AutoEventWireup="true" Inherits="IxtaTia.PagoCancelado" %>
<!DOCTYPE html>
<html>
<head><title>IxtaTia - Pago cancelado</title><script src="<%= ResolveUrl("~/Scripts/IxtaTia.js") %>"></script></head>
<body onload="mostrarFecha();">
    <div id="fecha"></div>
    <h1>El pago fue cancelado.</h1>
</body>
</html>
