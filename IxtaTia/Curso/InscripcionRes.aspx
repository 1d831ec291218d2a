<%@ Page Language="C#" AutoEventWireup="true" Inherits="IxtaTia.Curso.InscripcionRes" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><title>IxtaTia - Reserva del curso</title></head>
<body>
    <form id="form1" runat="server">
        <h1>Reserva del curso</h1>
        <asp:HiddenField ID="hdCurso" runat="server" Value="Curso" />
        Nombre y apellido <asp:TextBox ID="txtNombreApellido" runat="server" /><asp:RequiredFieldValidator ID="RFNombreApellido" runat="server" ControlToValidate="txtNombreApellido" ErrorMessage="*" /><br />
        E-mail <asp:TextBox ID="txtEmail" runat="server" /><asp:RequiredFieldValidator ID="RFEmail" runat="server" ControlToValidate="txtEmail" ErrorMessage="*" />
        <asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="txtEmail" ErrorMessage="E-mail inválido" ValidationExpression="\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*" /><br />
        Teléfono <asp:TextBox ID="txtTelefono" runat="server" /><asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtTelefono" ErrorMessage="*" /><br />
        <asp:Button ID="btnEnviar" runat="server" Text="Enviar" OnClick="btnEnviar_Click" />
    </form>
</body>
</html>
