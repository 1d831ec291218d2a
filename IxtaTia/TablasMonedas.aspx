<%@ Page Language="C#" AutoEventWireup="true" Inherits="IxtaTia.TablasMonedas" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><title>IxtaTia - Monedas</title><script src="Scripts/IxtaTia.js"></script></head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" EnablePageMethods="true" />
        <div id="panel"></div>
    </form>
    <script>llamar("IniciarPanel", { str: "" }, mostrar("panel"));</script>
</body>
</html>
