<%@ Page Language="C#" AutoEventWireup="true" Inherits="IxtaTia.Eventos1" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><title>IxtaTia - Eventos</title></head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        Nombre y apellido <asp:TextBox ID="txtNombreApellido" runat="server" /><asp:RequiredFieldValidator ID="RFNombreApellido" runat="server" ControlToValidate="txtNombreApellido" ErrorMessage="*" /><br />
        E-mail <asp:TextBox ID="txtEmail" runat="server" /><asp:RequiredFieldValidator ID="RFEmail" runat="server" ControlToValidate="txtEmail" ErrorMessage="*" />
        <asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="txtEmail" ErrorMessage="E-mail inválido" ValidationExpression="\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*" /><br />
        <asp:UpdatePanel ID="UpdatePanel1" runat="server">
            <ContentTemplate>
                Actividad <asp:DropDownList ID="ddlTipoTrabajo" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlTipoTrabajo_SelectedIndexChanged" />
                <asp:RequiredFieldValidator ID="RFTipoTrabajo" runat="server" ControlToValidate="ddlTipoTrabajo" ErrorMessage="*" />
                <asp:DropDownList ID="ddlDetalleTrabajo" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlDetalleTrabajo_SelectedIndexChanged" />
                <asp:Label ID="lblOtros" runat="server" Visible="false" />
                <asp:TextBox ID="txtOtros" runat="server" Visible="false" /><asp:RequiredFieldValidator ID="rfOtros" runat="server" ControlToValidate="txtOtros" ErrorMessage="*" Enabled="false" />
            </ContentTemplate>
        </asp:UpdatePanel>
        Invitado por <asp:TextBox ID="ddlInvitado" runat="server" /><asp:RequiredFieldValidator ID="RFInvitado" runat="server" ControlToValidate="ddlInvitado" ErrorMessage="*" /><br />
        ¿Cómo se enteró? <asp:TextBox ID="ddlPublicidad" runat="server" /><asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="ddlPublicidad" ErrorMessage="*" /><br />
        Comentario <asp:TextBox ID="txtComentario" runat="server" TextMode="MultiLine" /><br />
        <asp:Button ID="btnEnviar" runat="server" Text="Enviar" OnClick="btnEnviar_Click" />
    </form>
</body>
</html>
