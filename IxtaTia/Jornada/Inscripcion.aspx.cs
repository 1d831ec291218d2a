/*
 * Page method that takes a pipe-separated string of sign-up answers from client script and maps it
 * onto a DatosJornadaSGR object. It then stores the object with sp_ADM_NewPersonasJornadasCGR. The
 * first five fields are always read. The company fields are read only when more are sent, and
 * otherwise take empty, false or zero values. The procedure's reply picks which message string is
 * returned to the caller.
 */
using System;
using System.Web;
using System.Data.SqlClient;
using Generico.Coneccion;
using System.Web.Services;

namespace IxtaTia.Jornada
{
    public partial class Inscripcion : System.Web.UI.Page
    {
       
        protected void Page_Load(object sender, EventArgs e)
        {
        }
        [WebMethod]
        public static string Enviar(string obj1)
        {
            DatosJornadaSGR lDatos = new DatosJornadaSGR();


            // Fields are positional: 0 surname, 1 given name, 2 email, 3 interview flag, 4 place,
            // then 5 to 21 in the order read below. A value like "A|B|c@d|false|X" splits into
            // five parts and leaves every company field at its default.
            string[] ar = obj1.Split('|');

            lDatos.Apellido = ar[0];
            lDatos.Nombre = ar[1];
            lDatos.Email = ar[2];
            // Convert.ToBoolean accepts "true" or "false" in any letter case and throws
            // FormatException on other text, which this method does not catch.
            lDatos.EntrevistaSGR = Convert.ToBoolean(ar[3]);
            lDatos.Lugar = ar[4];
            // The single test ar.Length > 5 gates every index from 5 to 21, so a caller that sends
            // company data must send all 22 fields.
            lDatos.Empresa = ar.Length > 5 ? ar[5] : string.Empty;
            lDatos.Cargo = ar.Length > 5 ? ar[6] : string.Empty;
            lDatos.TipoSocietario = ar.Length > 5 ? ar[7] : string.Empty;
            lDatos.Telefono = ar.Length > 5 ? ar[8] : string.Empty;
            lDatos.PaginaWeb = ar.Length > 5 ? ar[9] : string.Empty;
            lDatos.RubroActividad = ar.Length > 5 ? ar[10] : string.Empty;
            lDatos.FacturacionPromedioAnual = ar.Length > 5 ? Convert.ToDouble(ar[11]) : 0;
            lDatos.BienesCapital = ar.Length > 5 ? Convert.ToBoolean(ar[12]) : false;
            lDatos.CapitalTrabajo = ar.Length > 5 ? Convert.ToBoolean(ar[13]) : false;
            lDatos.Ampliaciones = ar.Length > 5 ? Convert.ToBoolean(ar[14]) : false;
            lDatos.Otros = ar.Length > 5 ? Convert.ToBoolean(ar[15]) : false;
            lDatos.OtrosDescripcion = ar.Length > 5 ? ar[16] : string.Empty;
            // PlazoFinanciamiento is not read from the input and is always stored as 0.
            lDatos.PlazoFinanciamiento = 0;
            // The four amount flags come from fields 17 to 20, each parsed like the other
            // booleans.
            lDatos.MontoReq200000 = ar.Length > 5 ? Convert.ToBoolean(ar[17]) : false;
            lDatos.MontoReq499999 = ar.Length > 5 ? Convert.ToBoolean(ar[18]) : false;
            lDatos.MontoReq999999 = ar.Length > 5 ? Convert.ToBoolean(ar[19]) : false;
            lDatos.MontoReq1000000 = ar.Length > 5 ? Convert.ToBoolean(ar[20]) : false;
            lDatos.Observaciones= ar.Length > 5 ? ar[21] : string.Empty;

            // Guardo
            ClsConeccion lCon = new ClsConeccion();

            lCon.Abrir();

            // Every DatosJornadaSGR value is passed as a named parameter, including Lugar, which
            // is added last although it is field 4 of the input.
            lCon.AgregarParametros("Apellido", lDatos.Apellido);
            lCon.AgregarParametros("Nombre", lDatos.Nombre);
            lCon.AgregarParametros("Email", lDatos.Email);
            lCon.AgregarParametros("EntrevistaSGR", lDatos.EntrevistaSGR);
            lCon.AgregarParametros("Empresa", lDatos.Empresa);
            lCon.AgregarParametros("Cargo", lDatos.Cargo);
            lCon.AgregarParametros("TipoSocietario", lDatos.TipoSocietario);
            lCon.AgregarParametros("Telefono", lDatos.Telefono);
            lCon.AgregarParametros("PaginaWeb", lDatos.PaginaWeb);
            
            lCon.AgregarParametros("RubroActividad", lDatos.RubroActividad);
            lCon.AgregarParametros("FacturacionPromedioAnual", lDatos.FacturacionPromedioAnual);
            lCon.AgregarParametros("BienesCapital", lDatos.BienesCapital);
            lCon.AgregarParametros("CapitalTrabajo", lDatos.CapitalTrabajo);
            lCon.AgregarParametros("Ampliaciones", lDatos.Ampliaciones);
            lCon.AgregarParametros("Otros", lDatos.Otros);
            lCon.AgregarParametros("OtrosDescripcion", lDatos.OtrosDescripcion);
            lCon.AgregarParametros("PlazoFinanciamiento", lDatos.PlazoFinanciamiento);
            lCon.AgregarParametros("MontoReq200000", lDatos.MontoReq200000);
            lCon.AgregarParametros("MontoReq499999", lDatos.MontoReq499999);
            lCon.AgregarParametros("MontoReq999999", lDatos.MontoReq999999);
            lCon.AgregarParametros("MontoReq1000000", lDatos.MontoReq1000000);
            lCon.AgregarParametros("Observaciones", lDatos.Observaciones);
            lCon.AgregarParametros("Lugar", lDatos.Lugar);
            SqlDataReader rd = lCon.EjecutarSpDataReader("sp_ADM_NewPersonasJornadasCGR");
            int resultado = 0;

            // resultado ends as the first column of the last row. With no rows it stays 0, so the
            // success text is returned.
            while (rd.Read())
            {
                resultado = Convert.ToInt32(rd[0]);
            }
                
            lCon.Cerrar();

           

            // -1 is read as the address already being registered. Any other value counts as
            // accepted, and the chosen text is returned to the caller as is.
            if (resultado == -1)
            {
                return ("No se puedo generar su solicitud ya que su casilla figura registrada. \n Si persiste con el inconviente consultenos a traves del area de contactos");
            }
            else
            {
                 return ("Se recibió su inscripción - en breve nos contactaremos");
            }

             
        }
    }
}
