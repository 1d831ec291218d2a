<%@ Page Language="C#" AutoEventWireup="true" Inherits="IxtaTia.Login1" %>
<!DOCTYPE html>
<html>
<head><title>IxtaTia - Ingresar</title><script src="node_modules/jquery/dist/jquery.min.js"></script></head>
<body>
    <form runat="server">
        <div id="Datosloginaspx">
            Usuario <input id="usr" /> Contraseña <input id="pwd" type="password" />
            <button type="button" onclick="ingresar()">Ingresar</button>
        </div>
    </form>
    <script>
        function metodo(nombre, datos, listo) {
            $.ajax({ type: "POST", url: "login1.aspx/" + nombre, data: JSON.stringify(datos), contentType: "application/json; charset=utf-8",
                     dataType: "json", success: function (r) { listo(r.d); } });
        }
        function ingresar() {
            metodo("strLogin", { usr: $("#usr").val(), pwd: $("#pwd").val() }, function (html) {
                if (html) $("#Datosloginaspx").html(html); else alert("Usuario o contraseña incorrectos");
            });
        }
        $(function () { metodo("strEstadoLog", {}, function (html) { if (html) $("#Datosloginaspx").html(html); }); });
    </script>
</body>
</html>
