<%@ Page Language="C#" AutoEventWireup="true" Inherits="IxtaTia.Formulario_web14" %>
<!DOCTYPE html>
<html>
<head><title>IxtaTia - Contacto</title><script src="<%= ResolveUrl("~/Scripts/IxtaTia.js") %>"></script></head>
<body onload="mostrarFecha();">
    <div id="fecha"></div>
    <form runat="server">
        Nombre <asp:TextBox ID="txtNombre" runat="server" /><asp:RequiredFieldValidator ID="RequiredFieldValidator5" runat="server" ControlToValidate="txtNombre" ErrorMessage="*" /><br />
        Apellido <asp:TextBox ID="txtApellido" runat="server" /><asp:RequiredFieldValidator ID="RequiredFieldValidator4" runat="server" ControlToValidate="txtApellido" ErrorMessage="*" /><br />
        Mail <asp:TextBox ID="txtMail" runat="server" /><asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="txtMail" ErrorMessage="*" /><br />
        Teléfono <asp:TextBox ID="Telefono" runat="server" /><asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="Telefono" ErrorMessage="*" /><br />
        <asp:CheckBox ID="chkNewsLetter" runat="server" Text="Recibir el newsletter" /><br />
        Comentario <asp:TextBox ID="txtComentario" runat="server" TextMode="MultiLine" /><asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtComentario" ErrorMessage="*" /><br />
        <asp:LinkButton ID="btnEnviar" runat="server" OnClick="btnEnviar_Click">Enviar</asp:LinkButton>
    </form>
</body>
</html>
