<%@ Page Language="C#" AutoEventWireup="true" Inherits="IxtaTia.Login" %>
<!DOCTYPE html>
<html>
<head><title>IxtaTia - Ingresar</title></head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <asp:LoginName ID="lgnName" runat="server" FormatString="Usuario: {0}" />
        <asp:LoginStatus ID="LoginStatus1" runat="server" LoginText="Ingresar" LogoutText="Salir" />
        <asp:Login ID="Login1" runat="server" TitleText="Ingresar" UserNameLabelText="Usuario" PasswordLabelText="Contraseña"
            LoginButtonText="Ingresar" RememberMeText="Recordarme" FailureText="Usuario o contraseña incorrectos." />
        <asp:ImageButton ID="ImageButton1" runat="server" AlternateText="Registrese" PostBackUrl="~/Registrese.aspx" />
    </form>
</body>
</html>
