<%@ Page Language="C#" AutoEventWireup="true" Inherits="IxtaTia.Jornada.default1" %>
<!DOCTYPE html>
<html>
<head><title>IxtaTia - Jornada</title></head>
<body>
    <form id="form1" runat="server">
        <h1>Jornada</h1>
    </form>
</body>
</html>
