/*
 * Posts the newsletter and contact forms, then reads the resulting messages from the
 * run/correo/new directory to check who got mail and what it says. Correos is the shared reader,
 * also used by the member tests; it keeps files whose X-RcptTo header names the recipient and
 * decodes base64 bodies so assertions match plain text. Both tests compare message counts around a
 * post, so refused or repeated posts must add no mail.
 */
using System.Text;
using System.Text.RegularExpressions;

namespace IxtaTia.Tests;

/// <summary>Jobs 26 and 27: newsletter subscription and contact form, read back from the mail stand-in.</summary>
public class CorreoTests
{
    readonly Sitio sitio = new();

    /// <summary>The messages the mail stand-in stored for a recipient, each as its headers and decoded body.</summary>
    public static List<string> Correos(string para) => Directory.GetFiles(Path.Combine(Sitio.Repositorio, "run/correo/new"))
        .Select(File.ReadAllText)
        .Where(m => m.Contains("X-RcptTo: " + para))
        .Select(m =>
        {
            // Headers end at the first blank line; every stored message needs one, or the slices
            // below get a -1 index.
            int cuerpo = m.IndexOf("\n\n");
            string texto = m[(cuerpo + 2)..];
            // Whitespace is removed first because base64 bodies are line-wrapped.
            if (m[..cuerpo].Contains("Content-Transfer-Encoding: base64")) texto = Encoding.UTF8.GetString(Convert.FromBase64String(Regex.Replace(texto, "\\s", "")));
            return m[..cuerpo] + "\n\n" + texto;
        }).ToList();

    [Fact]
    public void ElNewsletterRegistraUnaVezYDaLaBienvenida()
    {
        sitio.Abrir("IngresarEmail.aspx");
        Assert.Contains("alert('Se ha registrado correctamente')", sitio.Enviar(new() { ["txtEmail"] = "lector@example.com" }, "btnEnviar"));
        var bienvenida = Assert.Single(Correos("lector@example.com"));
        Assert.Contains("Subject: NEWSLETTER IXTATIA - Suscripto", bienvenida);
        sitio.Abrir("IngresarEmail.aspx");
        Assert.Contains("ya se encuentra inscripta en nuestro Newsletter", sitio.Enviar(new() { ["txtEmail"] = "lector@example.com" }, "btnEnviar"));
        Assert.Single(Correos("lector@example.com"));
    }

    [Fact]
    public void ElFormularioDeContactoEnviaLaConsulta()
    {
        // Counting first keeps the test independent of mail sent by other tests.
        int antes = Correos("info@portal-noticias.example").Count;
        sitio.Abrir("Formulario_web14.aspx");
        var campos = new Dictionary<string, string> { ["txtNombre"] = "Ana", ["txtApellido"] = "Gómez", ["txtMail"] = "ana@example.com", ["Telefono"] = "341", ["txtComentario"] = "" };
        // An empty comment is refused: no confirmation and no new message.
        Assert.DoesNotContain("Su consulta ha sido enviada", sitio.Enviar(campos, "btnEnviar", false));
        Assert.Equal(antes, Correos("info@portal-noticias.example").Count);
        campos["txtComentario"] = "¿Cuándo sale el informe?";
        Assert.Contains("alert('Su consulta ha sido enviada... en breve nos comunicaremos. ')", sitio.Enviar(campos, "btnEnviar", false));
        var correo = Correos("info@portal-noticias.example").Last(c => c.Contains("¿Cuándo sale el informe?"));
        // The body joins surname and name, then lists mail, phone and comment on CRLF-separated
        // lines.
        Assert.Contains("Contacto:Gómez, Ana\r\n\r\nMail:ana@example.com\r\nTelefono:341\r\nDescripción:¿Cuándo sale el informe?", correo);
    }
}
