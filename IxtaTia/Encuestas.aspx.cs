/*
 * Serves a three-option poll to client script through two static page methods. Enviar reads the
 * current results into a DatosEncuestas object, which is returned to the caller as JSON. Votar
 * records one vote from a pipe-separated string. Each call opens and closes its own connection and
 * shares no state with the page instance.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.Services;
using Generico.Coneccion;
using System.Data.SqlClient;

namespace IxtaTia
{
    /// <summary>
    /// Plain holder for one poll: a title, three option texts, three vote counts, three percentages
    /// and a total, with no checks on any value.
    /// </summary>
    public class DatosEncuestas
    {
        private string _Titulo;
        private string _Opcion1;
        private string _Opcion2;
        private string _Opcion3;
        private int _Opcion1Vot;
        private int _Opcion2Vot;
        private int _Opcion3Vot;
        /// <summary>
        /// Percentages are kept exactly as the procedure returns them. Nothing here rescales them
        /// or checks that they add up.
        /// </summary>
        private double _Porcentaje1;
        private double _Porcentaje2;
        private double _Porcentaje3;
        private int _Total;

        public string Titulo
        {
            get { return _Titulo; }
            set { _Titulo = value; }
        }

        public string Opcion1
        {
            get { return _Opcion1; }
            set { _Opcion1 = value; }
        }

        public string Opcion2
        {
            get { return _Opcion2; }
            set { _Opcion2 = value; }
        }

        public string Opcion3
        {
            get { return _Opcion3; }
            set { _Opcion3 = value; }
        }

        public int Opcion1Vot
        {
            get { return _Opcion1Vot; }
            set { _Opcion1Vot = value; }
        }

        public int Opcion2Vot
        {
            get { return _Opcion2Vot; }
            set { _Opcion2Vot = value; }
        }

        public int Opcion3Vot
        {
            get { return _Opcion3Vot; }
            set { _Opcion3Vot = value; }
        }

        public double Porcentaje1
        {
            get { return _Porcentaje1; }
            set { _Porcentaje1 = value; }
        }

        public double Porcentaje2
        {
            get { return _Porcentaje2; }
            set { _Porcentaje2 = value; }
        }

        public double Porcentaje3
        {
            get { return _Porcentaje3; }
            set { _Porcentaje3 = value; }
        }

        public int Total
        {
            get { return _Total; }
            set { _Total = value; }
        }
     }


    public partial class Encuestas : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Calls sp_ObtenerResultadoEncuesta with no parameters.
        /// </summary>
        [WebMethod]
        public static DatosEncuestas Enviar()
        {
            ClsConeccion c = new ClsConeccion();
            DatosEncuestas oDatosEncuestas = new DatosEncuestas();

            c.Abrir();
            SqlDataReader dr = c.EjecutarSpDataReader("sp_ObtenerResultadoEncuesta");
            // Every row overwrites the same object, so with several rows the last one wins. With
            // no rows, strings stay null and numbers stay 0.
            while (dr.Read())
            {
                oDatosEncuestas.Titulo = dr["Titulo"].ToString();
                oDatosEncuestas.Opcion1 = dr["Opcion1"].ToString();
                oDatosEncuestas.Opcion2 = dr["Opcion2"].ToString();
                oDatosEncuestas.Opcion3 = dr["Opcion3"].ToString();
                // A DBNull in any numeric column makes these Convert calls throw.
                oDatosEncuestas.Porcentaje1 = Convert.ToDouble(dr["Porcentaje1"]);
                oDatosEncuestas.Porcentaje2 = Convert.ToDouble(dr["Porcentaje2"]);
                oDatosEncuestas.Porcentaje3 = Convert.ToDouble(dr["Porcentaje3"]);
                oDatosEncuestas.Total = Convert.ToInt32(dr["Total"]);

            }
            c.Cerrar();

            return oDatosEncuestas;
        }

        [WebMethod]
        public static string Votar( string obj)
        {
            ClsConeccion c = new ClsConeccion();
            // obj holds three boolean words separated by '|'. For example, "false|true|false"
            // sends 0, 1 and 0 to sp_CargarVoto.
            string[] datosVoto = obj.Split('|');

             c.Abrir();
             // Convert.ToBoolean accepts "true" or "false" in any case. Other text throws
             // FormatException, and fewer than three parts throws IndexOutOfRangeException.
             c.AgregarParametros("Opcion1Vot", Convert.ToInt32(Convert.ToBoolean(datosVoto[0])));
             c.AgregarParametros("Opcion2Vot", Convert.ToInt32(Convert.ToBoolean(datosVoto[1])));
             c.AgregarParametros("Opcion3Vot", Convert.ToInt32(Convert.ToBoolean(datosVoto[2])));
             c.EjecutarSp("sp_CargarVoto");

             c.Cerrar();

            // "OK" comes back whenever no exception was thrown. It does not report what the
            // procedure did.
            return "OK";
        }
    }
}
