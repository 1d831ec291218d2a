/*
 * Registers members through the sign-up wizard, signs them in on Login.2.aspx and checks password
 * change, recovery and commenting. Registrar and Ingresar open their page before posting, and
 * tests that need a second session create a new Sitio or a new MembresiaTests, whose own Sitio
 * starts signed out. Each test registers a distinct user and e-mail, since an address already
 * registered is refused.
 */
namespace IxtaTia.Tests;

/// <summary>Jobs 12 and 22 to 25: sign-up, member sign-in, password change and recovery, a member's comment.</summary>
public class MembresiaTests
{
    /// <summary>
    /// Prefix of the wizard step's control names; posted fields and postback targets are built from
    /// it.
    /// </summary>
    const string Paso = "CreateUserWizard1$ctl02$";
    readonly Sitio sitio = new();

    string Registrar(string usuario, string email, string tipo = "1")
    {
        sitio.Abrir("Registrese.aspx");
        // Any other activity first posts back on the dropdown so the page shows that activity's
        // fields before the final post.
        if (tipo != "1") sitio.Enviar(new() { [Paso + "ddlTipoTrabajo"] = tipo }, Paso + "ddlTipoTrabajo", false);
        return sitio.Enviar(new()
        {
            [Paso + "UserName"] = usuario, [Paso + "Password"] = "clave123", [Paso + "Email"] = email, [Paso + "txtNombre"] = "Eva",
            [Paso + "txtApellido"] = "Luna", [Paso + "Telefono"] = "341", [Paso + "txtCiudad"] = "Rosario", [Paso + "chkNewsLetter"] = "on"
        }, "CreateUserWizard1$CustomNavigationTemplateContainerID0$StepNextButtonButton");
    }

    /// <summary>Signs in on Login.2.aspx; false when the page refuses the user name and password.</summary>
    bool Ingresar(string usuario, string clave)
    {
        sitio.Abrir("Login.2.aspx");
        // Success is judged only by the absence of the error text, so any other reply counts as
        // signed in.
        return !sitio.Enviar(new() { ["Login1$UserName"] = usuario, ["Login1$Password"] = clave }, "Login1$LoginButton").Contains("Usuario o contraseña incorrectos.");
    }

    [Fact]
    public void ElAltaCreaElMiembroYLaPersonaUnaVezPorCorreo()
    {
        var html = Registrar("eluna", "eluna@example.com", "3");
        Assert.Contains("alert('Se ha registrado correctamente')", html);
        // A fresh Sitio signs in through the other login page with the same credentials and sees
        // the full name.
        Assert.Contains("Eva Luna", new Sitio().Texto("login1.aspx", "strLogin", new { usr = "eluna", pwd = "clave123" }));
        Assert.True(Ingresar("eluna", "clave123"));
        // A new instance gives a new session; another user name with the same e-mail is refused.
        Assert.Contains("casilla figura registrada", new MembresiaTests().Registrar("eluna2", "eluna@example.com"));
    }

    [Fact]
    public void ElAltaCambiaElDetalleSegunLaActividad()
    {
        sitio.Abrir("Registrese.aspx");
        var html = sitio.Enviar(new() { [Paso + "ddlTipoTrabajo"] = "3" }, Paso + "ddlTipoTrabajo", false);
        Assert.Contains("<option selected=\"selected\" value=\"19\">Universidad Nacional de Rosario</option>", html);
        Assert.Contains("value=\"U N R\"", html);
        html = sitio.Enviar(new() { [Paso + "ddlTipoTrabajo"] = "4" }, Paso + "ddlTipoTrabajo", false);
        Assert.DoesNotContain(Paso + "ddlDetalleTrabajo", html);
    }

    [Fact]
    public void ElMiembroIngresaYUnaClaveErradaSeRechaza()
    {
        Registrar("mingreso", "mingreso@example.com");
        // Before sign-in the home page carries the postback override and the popup close function.
        Assert.Contains("window.__doPostBack = function", sitio.Abrir("_Default.aspx"));
        Assert.Contains("function js_ClosePopUpJquery()", sitio.Html);
        Assert.False(Ingresar("mingreso", "otra123"));
        // While signed out, Login.aspx does not close the popup.
        Assert.DoesNotContain("window.parent.js_ClosePopUpJquery()", sitio.Abrir("Login.aspx"));
        Assert.True(Ingresar("mingreso", "clave123"));
        Assert.Contains("Usuario: mingreso", sitio.Abrir("Login.2.aspx"));
        Assert.Contains(">Salir</a>", sitio.Html);
        // Once signed in, Login.aspx posts the parent page back and closes the popup.
        Assert.Contains("<script>window.parent.__doPostBack('',''); window.parent.js_ClosePopUpJquery();</script>", sitio.Abrir("Login.aspx"));
        // La portada que abrió Login.aspx en su popup vuelve a enviarse y muestra al socio.
        sitio.Abrir("_Default.aspx");
        Assert.Contains("Usuario: mingreso", sitio.Enviar(new(), "", false));
    }

    [Fact]
    public void ElMiembroCambiaSuClave()
    {
        Registrar("mcambio", "mcambio@example.com");
        Ingresar("mcambio", "clave123");
        sitio.Abrir("CambiarPassword.aspx");
        Assert.Contains("Su contraseña fue cambiada.", sitio.Enviar(new()
        {
            ["ChangePassword1$ChangePasswordContainerID$CurrentPassword"] = "clave123", ["ChangePassword1$ChangePasswordContainerID$NewPassword"] = "nueva456",
            ["ChangePassword1$ChangePasswordContainerID$ConfirmNewPassword"] = "nueva456"
        }, "ChangePassword1$ChangePasswordContainerID$ChangePasswordPushButton"));
        // A separate session checks the old and new passwords without the current sign-in.
        var otro = new MembresiaTests();
        Assert.False(otro.Ingresar("mcambio", "clave123"));
        Assert.True(otro.Ingresar("mcambio", "nueva456"));
    }

    [Fact]
    public void LaRecuperacionEnviaLaClavePorCorreo()
    {
        Registrar("mrecupera", "mrecupera@example.com");
        sitio.Abrir("RecuperarPassword.aspx");
        // Button1 answers NO while nobody is signed in, and the user name once signed in.
        Assert.Contains("alert('NO')", sitio.Enviar(new(), "Button1"));
        sitio.Enviar(new() { ["PasswordRecovery1$ctl00$UserName"] = "mrecupera" }, "PasswordRecovery1$ctl00$SubmitButton");
        // Exactly one mail reaches the address, and it contains the current password.
        Assert.Contains("clave123", Assert.Single(CorreoTests.Correos("mrecupera@example.com")));
        Ingresar("mrecupera", "clave123");
        sitio.Abrir("RecuperarPassword.aspx");
        Assert.Contains("alert('mrecupera')", sitio.Enviar(new(), "Button1"));
    }

    [Fact]
    public void ElMiembroComentaConSuNombre()
    {
        Registrar("mcomenta", "mcomenta@example.com");
        sitio.Abrir("Comenta.aspx?id=3");
        // Signed out, the comment option is hidden and the posted comment is not stored.
        Assert.Equal("", sitio.Texto("Comenta.aspx", "strComentar", new { }));
        sitio.Texto("Comenta.aspx", "NewComentar", new { Comentario = "Sin ingresar" });
        Ingresar("mcomenta", "clave123");
        sitio.Abrir("Comenta.aspx?id=3");
        Assert.Equal("Comentar", sitio.Texto("Comenta.aspx", "strComentar", new { }));
        sitio.Texto("Comenta.aspx", "NewComentar", new { Comentario = "Muy claro" });
        // Un segundo envío sin volver a abrir la página no se guarda en otro artículo.
        sitio.Texto("Comenta.aspx", "NewComentar", new { Comentario = "Otra vez" });
        var comentarios = sitio.Texto("Formulario_web12.aspx", "Comentario", new { id = "3" });
        Assert.Contains("Usuario:mcomenta</div><div class=\"Comenta\">Comentario:Muy claro</div>", comentarios);
        Assert.DoesNotContain("Sin ingresar", comentarios);
        // Article 0 has no comments.
        Assert.Equal("", sitio.Texto("Formulario_web12.aspx", "Comentario", new { id = "0" }));
    }
}
