<%@ Page Language="C#" AutoEventWireup="true" Inherits="IxtaTia.Valorar" %>
<!DOCTYPE html>
<html>
<head><title>IxtaTia - Valorar</title><script src="Scripts/IxtaTia.js"></script></head>
<body onload="iniciarComentario();">
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" EnablePageMethods="true" />
        <div id="comentar"></div>
    </form>
</body>
</html>
