<%@ Page Language="C#" AutoEventWireup="true" Inherits="IxtaTia.Registrese" %>
<!DOCTYPE html>
<html>
<head><title>IxtaTia - Registrese</title><script src="<%= ResolveUrl("~/Scripts/IxtaTia.js") %>"></script></head>
<body onload="mostrarFecha();">
    <div id="fecha"></div>
    <form runat="server">
        <%-- En Mono, ScriptManager.RegisterStartupScript no escribe nada si la página no tiene un ScriptManager. --%>
        <asp:ScriptManager runat="server" />
        <asp:CreateUserWizard ID="CreateUserWizard1" runat="server" OnCreatedUser="CreateUserWizard1_CreatedUser" LoginCreatedUser="false" CreateUserButtonText="Registrarse">
            <WizardSteps>
                <asp:CreateUserWizardStep ID="CreateUserWizardStep1" runat="server">
                    <ContentTemplate>
                        Usuario <asp:TextBox ID="UserName" runat="server" /><br />
                        Contraseña <asp:TextBox ID="Password" runat="server" TextMode="Password" /><br />
                        E-mail <asp:TextBox ID="Email" runat="server" /><br />
                        Nombre <asp:TextBox ID="txtNombre" runat="server" /> Apellido <asp:TextBox ID="txtApellido" runat="server" /><br />
                        Teléfono <asp:TextBox ID="Telefono" runat="server" /> Ciudad <asp:TextBox ID="txtCiudad" runat="server" /><br />
                        Actividad <asp:DropDownList ID="ddlTipoTrabajo" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlTipoTrabajo_SelectedIndexChanged" />
                        <asp:DropDownList ID="ddlDetalleTrabajo" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlDetalleTrabajo_SelectedIndexChanged" />
                        <asp:Label ID="lblOtros" runat="server" Visible="false" /> <asp:TextBox ID="txtOtros" runat="server" Visible="false" /><br />
                        <asp:CheckBox ID="chkNewsLetter" runat="server" Text="Recibir el newsletter" /><br />
                        <asp:Literal ID="ErrorMessage" runat="server" />
                    </ContentTemplate>
                </asp:CreateUserWizardStep>
                <asp:CompleteWizardStep ID="CompleteWizardStep1" runat="server" />
            </WizardSteps>
        </asp:CreateUserWizard>
    </form>
</body>
</html>
