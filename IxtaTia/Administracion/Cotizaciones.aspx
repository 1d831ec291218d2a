<%@ Page Language="C#" AutoEventWireup="true" Inherits="Administracion.Cotizaciones" %>
<!DOCTYPE html>
<html>
<head><title>IxtaTia - Cotizaciones</title></head>
<body>
    <form id="form1" runat="server">
        <h1>Cotizaciones</h1>
    </form>
</body>
</html>
