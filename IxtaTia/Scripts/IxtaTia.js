// Llama a un método [WebMethod] de la página actual con JSON, como lo hace PageMethods.
function llamar(metodo, datos, listo) {
    var x = new XMLHttpRequest();
    x.open("POST", location.pathname + "/" + metodo);
    x.setRequestHeader("Content-Type", "application/json; charset=utf-8");
    x.onload = function () { listo(JSON.parse(x.responseText).d); };
    x.send(JSON.stringify(datos || {}));
}
// Devuelve una función que pone el HTML recibido en el elemento id.
function mostrar(id) {
    return function (html) { document.getElementById(id).innerHTML = html; };
}
function mostrarFecha() {
    llamar("strFecha", { str: "" }, mostrar("fecha"));
}
function parametro(nombre) {
    return new URLSearchParams(location.search).get(nombre) || "";
}
// Comentario de un artículo (Comenta.aspx, Valorar.aspx): strComentar dice si el visitante puede comentar.
function iniciarComentario() {
    llamar("strComentar", {}, function (s) {
        document.getElementById("comentar").innerHTML = s == "Comentar"
            ? '<textarea id="comentario"></textarea><button type="button" onclick="comentar()">Comentar</button>'
            : "Ingrese al sitio para comentar.";
    });
}
function comentar() {
    llamar("NewComentar", { Comentario: document.getElementById("comentario").value }, function () {
        document.getElementById("comentar").innerHTML = "Gracias por su comentario.";
    });
}
// Mercados (RosFid.aspx, Tasas.aspx): cada índice del menú se muestra con el método metodoIndice de la página;
// HistoricoMervaRos lo vuelve a pedir para la fecha elegida.
var indiceActual = ["", ""];
function verIndice(id, nombre, fecha) {
    indiceActual = [id, nombre];
    llamar(metodoIndice, { idProducto: id, strProducto: nombre, fecha: fecha }, mostrar("indice"));
}
function HistoricoMervaRos() {
    verIndice(indiceActual[0], indiceActual[1], document.getElementById("txtFechaMervaros").value);
}
function popPDF() { window.print(); }
