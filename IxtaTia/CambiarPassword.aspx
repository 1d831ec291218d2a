<%@ Page Language="C#" AutoEventWireup="true" Inherits="IxtaTia.CambiarPassword" %>
<!DOCTYPE html>
<html>
<head><title>IxtaTia - Cambiar contraseña</title></head>
<body>
    <form runat="server">
        <asp:ChangePassword ID="ChangePassword1" runat="server" ChangePasswordTitleText="Cambiar contraseña" SuccessText="Su contraseña fue cambiada."
            ChangePasswordFailureText="La contraseña actual no es correcta o la nueva no es válida." />
    </form>
</body>
</html>
