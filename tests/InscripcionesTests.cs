/*
 * Exercises the course, event and SGR-day registration pages through posted forms and, for the SGR
 * day, a pipe-separated argument. Inscribir opens the page before posting so the post goes to that
 * page's form, and fills the same fields on every page. An e-mail address is accepted once per
 * page and refused with Registrada on a repeat, while another page accepts it again.
 */
namespace IxtaTia.Tests;

/// <summary>Jobs 18 to 20: the course, event registration and the SGR day.</summary>
public class InscripcionesTests
{
    const string Registrada = "No se puedo generar su solicitud ya que su casilla figura registrada.";
    /// <summary>
    /// Matched verbatim; the Eventos submit at the end expects a differently spelled message.
    /// </summary>
    const string Finalizada = "alert('La inscripción ha finalizado. Muchas gracias por su insteres.')";
    readonly Sitio sitio = new();

    string Inscribir(string pagina, string email)
    {
        sitio.Abrir(pagina);
        return sitio.Enviar(new() { ["txtNombreApellido"] = "Ana Gómez", ["txtNombre"] = "Ana", ["txtEmail"] = email, ["txtTelefono"] = "341555" }, "btnEnviar");
    }

    [Fact]
    public void ElCursoSeCierraAlVenderseLaUltimaEntrada()
    {
        Assert.DoesNotContain(Finalizada, sitio.Abrir("Curso/Default.aspx"));
        // Opening the payment success page sells the last seat, after which the course page shows
        // the closed alert.
        sitio.Abrir("PagoExitoso.aspx");
        Assert.Contains(Finalizada, sitio.Abrir("Curso/Default.aspx"));
        Assert.Contains("El pago fue cancelado", sitio.Abrir("PagoCancelado.aspx"));
    }

    [Fact]
    public void UnaCasillaSeInscribeUnaVezPorEvento()
    {
        Assert.Contains("alert('Se ha generado la solicitud correctamente')", Inscribir("Curso/Inscripcion.aspx", "ana@example.com"));
        Assert.Contains(Registrada, Inscribir("Curso/Inscripcion.aspx", "ana@example.com"));
        Assert.Contains("alert('Se ha generado la solicitud correctamente')", Inscribir("Curso/InscripcionRes.aspx", "ana@example.com"));
        Assert.Contains(Registrada, Inscribir("Curso/InscripcionRes.aspx", "ana@example.com"));
        Assert.Contains("alert('Se ha generado la solicitud correctamente')", Inscribir("Eventos/InscripcionEvento.aspx", "ana@example.com"));
        // The event form stores the first name in the Extra column.
        Assert.Equal("Ana", Sitio.Consultar("SELECT Extra FROM PersonasJornadas WHERE Evento = 'OLIO'"));
        Assert.Contains(Registrada, Inscribir("Eventos/InscripcionEvento.aspx", "ana@example.com"));
    }

    [Fact]
    public void EventosCambiaElDetalleSegunLaActividad()
    {
        var html = sitio.Abrir("Eventos.aspx");
        Assert.Contains(Finalizada, html);
        Assert.Contains("<option value=\"4\">Otros</option>", html);
        // Choosing activity 3 posts back, preselects detail 19 with its short name, labels the
        // field Institución and drops the closed alert.
        html = sitio.Enviar(new() { ["ddlTipoTrabajo"] = "3" }, "ddlTipoTrabajo", false);
        Assert.Contains("<option selected=\"selected\" value=\"19\">Universidad Nacional de Rosario</option>", html);
        Assert.Contains("value=\"U N R\"", html);
        Assert.Contains("<br/>Institución", html);
        Assert.DoesNotContain(Finalizada, html);
        html = sitio.Enviar(new() { ["ddlTipoTrabajo"] = "4" }, "ddlTipoTrabajo", false);
        // Activity 4 has no detail list.
        Assert.DoesNotContain("name=\"ddlDetalleTrabajo\"", html);
        html = sitio.Enviar(new() { ["ddlTipoTrabajo"] = "1" }, "ddlTipoTrabajo", false);
        Assert.DoesNotContain("name=\"txtOtros\"", html);
        // Detail 4 under activity 1 adds the free-text txtOtros box.
        html = sitio.Enviar(new() { ["ddlDetalleTrabajo"] = "4" }, "ddlDetalleTrabajo", false);
        Assert.Contains("name=\"txtOtros\"", html);
        Assert.Contains("alert('La inscripción ha finalizado. Muchas gracias por su interes.')",
            sitio.Enviar(new() { ["txtNombreApellido"] = "Ana", ["txtEmail"] = "ana@example.com", ["txtOtros"] = "x", ["ddlInvitado"] = "x", ["ddlPublicidad"] = "x" }, "btnEnviar"));
    }

    [Fact]
    public void LaJornadaSgrAceptaElFormularioCortoYElLargo()
    {
        const string recibida = "Se recibió su inscripción - en breve nos contactaremos";
        // Fields are surname, name, e-mail, a flag and city.
        Assert.Equal(recibida, sitio.Texto("Jornada/Inscripcion.aspx", "Enviar", new { obj1 = "Gómez|Ana|ana@example.com|false|Rosario" }));
        // A second entry with the same e-mail is refused.
        Assert.StartsWith(Registrada, sitio.Texto("Jornada/Inscripcion.aspx", "Enviar", new { obj1 = "Gómez|Ana|ana@example.com|false|Rosario" }));
        // The long form has 22 fields: the fourth flag is true, and company, activity, an amount
        // with a comma decimal and several flags follow.
        Assert.Equal(recibida, sitio.Texto("Jornada/Inscripcion.aspx", "Enviar", new
        {
            obj1 = "Paz|Luis|luis@example.com|true|Santa Fe|Paz SRL|Gerente|SRL|341444|www.paz.example|Metalurgia|1500000,5|true|false|false|true|Maquinaria|false|true|false|false|Urgente"
        }));
    }
}
