<%@ Page Language="C#" AutoEventWireup="true" Inherits="IxtaTia.default2" %>
<!DOCTYPE html>
<html>
<head><title>IxtaTia</title><script src="Scripts/IxtaTia.js"></script></head>
<body onload="mostrarFecha();">
    <div id="fecha"></div>
</body>
</html>
