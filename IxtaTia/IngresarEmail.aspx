<%@ Page Language="C#" AutoEventWireup="true" Inherits="IxtaTia.IngresarEmail" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><title>IxtaTia - Newsletter</title></head>
<body>
    <form id="form1" runat="server">
        <%-- En Mono, ScriptManager.RegisterStartupScript no escribe nada si la página no tiene un ScriptManager. --%>
        <asp:ScriptManager runat="server" />
        E-mail <asp:TextBox ID="txtEmail" runat="server" />
        <asp:RequiredFieldValidator ID="RFEmail" runat="server" ControlToValidate="txtEmail" ErrorMessage="*" />
        <asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="txtEmail" ErrorMessage="E-mail inválido" ValidationExpression="\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*" />
        <asp:Button ID="btnEnviar" runat="server" Text="Suscribirse" OnClick="btnEnviar_Click" />
    </form>
</body>
</html>
