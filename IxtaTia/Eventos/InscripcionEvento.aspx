<%@ Page Language="C#" AutoEventWireup="true" Inherits="IxtaTia.Eventos.InscripcionEvento" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><title>IxtaTia - Inscripción al evento</title></head>
<body>
    <form id="form1" runat="server">
        <h1>Inscripción al evento</h1>
        Nombre y apellido <asp:TextBox ID="txtNombreApellido" runat="server" /><asp:RequiredFieldValidator ID="RFNombreApellido" runat="server" ControlToValidate="txtNombreApellido" ErrorMessage="*" /><br />
        Nombre para la credencial <asp:TextBox ID="txtNombre" runat="server" /><asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="txtNombre" ErrorMessage="*" /><br />
        E-mail <asp:TextBox ID="txtEmail" runat="server" /><asp:RequiredFieldValidator ID="RFEmail" runat="server" ControlToValidate="txtEmail" ErrorMessage="*" />
        <asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="txtEmail" ErrorMessage="E-mail inválido" ValidationExpression="\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*" /><br />
        Teléfono <asp:TextBox ID="txtTelefono" runat="server" /><asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtTelefono" ErrorMessage="*" /><br />
        <asp:Button ID="btnEnviar" runat="server" Text="Enviar" OnClick="btnEnviar_Click" />
    </form>
</body>
</html>
