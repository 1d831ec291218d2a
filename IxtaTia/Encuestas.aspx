<%@ Page Language="C#" AutoEventWireup="true" Inherits="IxtaTia.Encuestas" %>
<!DOCTYPE html>
<html>
<head><title>IxtaTia - Encuesta</title><script src="Scripts/IxtaTia.js"></script></head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" EnablePageMethods="true" />
        <div id="encuesta"></div>
    </form>
    <script>
        function verResultado(e) {
            var html = "<b>" + e.Titulo + "</b>";
            for (var i = 1; i <= 3; i++)
                html += '<br /><label><input type="radio" name="voto" value="' + i + '" />' + e["Opcion" + i] + " (" + e["Porcentaje" + i] + " %)</label>";
            document.getElementById("encuesta").innerHTML = html + "<br />Votos: " + e.Total + '<br /><button type="button" onclick="votar()">Votar</button>';
        }
        function votar() {
            var elegido = document.querySelector("input[name=voto]:checked");
            if (!elegido) return;
            var votos = [1, 2, 3].map(function (i) { return String(elegido.value == i); });
            llamar("Votar", { obj: votos.join("|") }, function () { llamar("Enviar", {}, verResultado); });
        }
        llamar("Enviar", {}, verResultado);
    </script>
</body>
</html>
