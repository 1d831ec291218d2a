<%@ Page Language="C#" AutoEventWireup="true" Inherits="IxtaTia.Loginaspx" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><title>IxtaTia - Ingresar</title></head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <asp:LoginView ID="LoginView1" runat="server">
            <AnonymousTemplate>
                <asp:Login ID="Login1" runat="server" TitleText="Ingresar" UserNameLabelText="Usuario" PasswordLabelText="Contraseña"
                    LoginButtonText="Ingresar" RememberMeText="Recordarme" FailureText="Usuario o contraseña incorrectos." />
            </AnonymousTemplate>
            <LoggedInTemplate>Usuario: <asp:LoginName ID="LoginName1" runat="server" /></LoggedInTemplate>
        </asp:LoginView>
    </form>
</body>
</html>
