<%@ Page Language="C#" AutoEventWireup="true" Inherits="IxtaTia.tasas" %>
<!DOCTYPE html>
<html>
<head><title>IxtaTia - Tasas</title></head>
<body>
    <form id="form1" runat="server">
        <h1>Tasas</h1>
    </form>
</body>
</html>
