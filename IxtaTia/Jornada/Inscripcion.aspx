<%@ Page Language="C#" AutoEventWireup="true" Inherits="IxtaTia.Jornada.Inscripcion" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><title>IxtaTia - Jornada SGR</title><script src="../Scripts/IxtaTia.js"></script></head>
<body>
    <form id="frmInscripcion" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" EnablePageMethods="true" />
        Apellido <input id="Apellido" /> Nombre <input id="Nombre" /> E-mail <input id="Email" />
        Lugar <select id="Lugar"><option>Rosario</option><option>Santa Fe</option></select><br />
        <label><input type="checkbox" id="EntrevistaSGR" onclick="document.getElementById('empresa').style.display = this.checked ? '' : 'none';" /> Deseo una entrevista con una SGR</label>
        <div id="empresa" style="display: none">
            Empresa <input id="Empresa" /> Cargo <input id="Cargo" /> Tipo societario <input id="TipoSocietario" /><br />
            Teléfono <input id="Telefono" /> Página web <input id="PaginaWeb" /> Rubro <input id="RubroActividad" /><br />
            Facturación promedio anual <input id="FacturacionPromedioAnual" value="0" /><br />
            Destino: <label><input type="checkbox" id="BienesCapital" /> Bienes de capital</label> <label><input type="checkbox" id="CapitalTrabajo" /> Capital de trabajo</label>
            <label><input type="checkbox" id="Ampliaciones" /> Ampliaciones</label> <label><input type="checkbox" id="Otros" /> Otros</label> <input id="OtrosDescripcion" /><br />
            Monto: <label><input type="radio" name="monto" id="MontoReq200000" /> hasta 200.000</label> <label><input type="radio" name="monto" id="MontoReq499999" /> hasta 499.999</label>
            <label><input type="radio" name="monto" id="MontoReq999999" /> hasta 999.999</label> <label><input type="radio" name="monto" id="MontoReq1000000" /> 1.000.000 o más</label><br />
            Observaciones <textarea id="Observaciones"></textarea>
        </div>
        <button type="button" onclick="inscribir()">Enviar</button>
    </form>
    <script>
        // Enviar recibe los campos separados por "|": los cinco primeros, o los 22 cuando se pide la entrevista.
        function inscribir() {
            var campo = function (id) { var e = document.getElementById(id); return e.type == "checkbox" || e.type == "radio" ? String(e.checked) : e.value; };
            var ids = ["Apellido", "Nombre", "Email", "EntrevistaSGR", "Lugar"];
            if (document.getElementById("EntrevistaSGR").checked)
                ids = ids.concat(["Empresa", "Cargo", "TipoSocietario", "Telefono", "PaginaWeb", "RubroActividad", "FacturacionPromedioAnual", "BienesCapital",
                    "CapitalTrabajo", "Ampliaciones", "Otros", "OtrosDescripcion", "MontoReq200000", "MontoReq499999", "MontoReq999999", "MontoReq1000000", "Observaciones"]);
            llamar("Enviar", { obj1: ids.map(campo).join("|") }, function (respuesta) { alert(respuesta); });
        }
    </script>
</body>
</html>
