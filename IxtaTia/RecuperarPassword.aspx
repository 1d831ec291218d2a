<%@ Page Language="C#" AutoEventWireup="true" Inherits="IxtaTia.RecuperarPassword" %>
<!DOCTYPE html>
<html>
<head><title>IxtaTia - Recuperar contraseña</title><script src="<%= ResolveUrl("~/Scripts/IxtaTia.js") %>"></script></head>
<body onload="mostrarFecha();">
    <div id="fecha"></div>
    <form runat="server">
        <asp:PasswordRecovery ID="PasswordRecovery1" runat="server" OnSendingMail="PasswordRecovery1_SendingMail" UserNameTitleText="¿Olvidó su contraseña?"
            UserNameInstructionText="Ingrese su usuario y le enviaremos la contraseña." UserNameLabelText="Usuario" SubmitButtonText="Enviar"
            SuccessText="Le enviamos su contraseña por correo.">
            <MailDefinition From="info@portal.example" Subject="IxtaTia - Su contraseña" />
        </asp:PasswordRecovery>
        <asp:Button ID="Button1" runat="server" Text="¿Con qué usuario ingresé?" OnClick="Button1_Click" CausesValidation="false" />
    </form>
</body>
</html>
