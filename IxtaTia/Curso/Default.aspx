<%@ Page Language="C#" AutoEventWireup="true" Inherits="IxtaTia.Curso.Default" %>
<!DOCTYPE html>
<html>
<head><title>IxtaTia - Curso</title></head>
<body>
    <form id="form1" runat="server">
        <h1>Curso</h1>
        <a href="Inscripcion.aspx">Inscribirse</a>
    </form>
</body>
</html>
