/*
 * Holds the answers of one form as a plain data object: contact and company text, a set of
 * true/false flags, a number for FacturacionPromedioAnual, an integer term and free-text fields.
 * Each property reads and writes only its own private field, with no checks, conversions or links
 * to other properties. The object therefore keeps exactly what a caller sets, and unset members
 * keep their type defaults.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Generico.Coneccion;

namespace IxtaTia.Jornada
{
    /// <summary>
    /// No rule here ties members together. Several MontoReq flags can be true at once, and Otros
    /// can be false while OtrosDescripcion holds text.
    /// </summary>
    public class DatosJornadaSGR
    {
        /// <summary>
        /// String fields start as null until set, so reading an unset Apellido, Email or Lugar
        /// gives null, not an empty string.
        /// </summary>
        private string _Apellido;
        private string _Nombre;
        private string _Email;
        /// <summary>
        /// Boolean fields start false, so a flag that was never set cannot be told apart from one
        /// set to false.
        /// </summary>
        private Boolean _EntrevistaSGR;
        private string _Empresa;
        private string _Cargo;
        private string _TipoSocietario;
        private string _Telefono;
        private string _PaginaWeb;
        private string _RubroActividad;
        /// <summary>
        /// Stored as a double with no range check. Negative values, zero or NaN are kept as given.
        /// </summary>
        private Double _FacturacionPromedioAnual;
        private Boolean _BienesCapital;
        private Boolean _CapitalTrabajo;
        private Boolean _Ampliaciones;
        private Boolean _Otros;
        /// <summary>
        /// Holds text whether or not Otros is true. A caller that needs them consistent must set
        /// both.
        /// </summary>
        private string _OtrosDescripcion;
        /// <summary>
        /// An integer with no unit or bounds enforced here. 0 is both its default and a value a
        /// caller can set.
        /// </summary>
        private int _PlazoFinanciamiento;
        /// <summary>
        /// The four MontoReq flags are independent booleans. This class does not make them mutually
        /// exclusive or require one of them.
        /// </summary>
        private Boolean _MontoReq200000;
        private Boolean _MontoReq499999;
        private Boolean _MontoReq999999;
        private Boolean _MontoReq1000000;
        /// <summary>
        /// Free text with no length limit here. Like the other strings it stays null until
        /// assigned.
        /// </summary>
        private string _Observaciones;
        private string _Lugar;

        public string Apellido
        {
            get { return _Apellido; }
            set { _Apellido = value; }
        }

        public string Nombre
        {
            get { return _Nombre; }
            set { _Nombre = value; }
        }

        public string Email
        {
            get { return _Email; }
            set { _Email = value; }
        }

        public Boolean EntrevistaSGR
        {
            get { return _EntrevistaSGR; }
            set { _EntrevistaSGR = value; }
        }

        public string Empresa
        {
            get { return _Empresa; }
            set { _Empresa = value; }
        }

        public string Cargo
        {
            get { return _Cargo; }
            set { _Cargo = value; }
        }

        public string TipoSocietario
        {
            get { return _TipoSocietario; }
            set { _TipoSocietario = value; }
        }

        public string Telefono
        {
            get { return _Telefono; }
            set { _Telefono = value; }
        }

        public string PaginaWeb
        {
            get { return _PaginaWeb; }
            set { _PaginaWeb = value; }
        }

        public string RubroActividad
        {
            get { return _RubroActividad; }
            set { _RubroActividad = value; }
        }

        public Double FacturacionPromedioAnual
        {
            get { return _FacturacionPromedioAnual; }
            set { _FacturacionPromedioAnual = value; }
        }

        public Boolean BienesCapital
        {
            get { return _BienesCapital; }
            set { _BienesCapital = value; }
        }

        public Boolean CapitalTrabajo
        {
            get { return _CapitalTrabajo; }
            set { _CapitalTrabajo = value; }
        }

        public Boolean Ampliaciones
        {
            get { return _Ampliaciones; }
            set { _Ampliaciones = value; }
        }

        public Boolean Otros
        {
            get { return _Otros; }
            set { _Otros = value; }
        }

        public string OtrosDescripcion
        {
            get { return _OtrosDescripcion; }
            set { _OtrosDescripcion = value; }
        }

        public int PlazoFinanciamiento
        {
            get { return _PlazoFinanciamiento; }
            set { _PlazoFinanciamiento = value; }
        }

        public Boolean MontoReq200000
        {
            get { return _MontoReq200000; }
            set { _MontoReq200000 = value; }
        }

        public Boolean MontoReq499999
        {
            get { return _MontoReq499999; }
            set { _MontoReq499999 = value; }
        }

        public Boolean MontoReq999999
        {
            get { return _MontoReq999999; }
            set { _MontoReq999999 = value; }
        }

        public Boolean MontoReq1000000
        {
            get { return _MontoReq1000000; }
            set { _MontoReq1000000 = value; }
        }

        public string Observaciones
        {
            get { return _Observaciones; }
            set { _Observaciones = value; }
        }

        public string Lugar
        {
            get { return _Lugar; }
            set { _Lugar = value; }
        }
    }
}
