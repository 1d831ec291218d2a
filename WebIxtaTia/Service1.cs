/*
 * Exposes web methods that each run one stored procedure and return its result set as XML text
 * built by ClsXml. Each method follows the same path: it creates its own ClsConeccion, opens it,
 * adds at most one parameter, executes the procedure, copies the reader into a DataTable, closes
 * the connection, then passes the table to GenerarXml with a root and row element name chosen per
 * method. Service1 has no fields, so nothing is kept between calls. The attribute names clients
 * see are the column names each procedure returns. ScriptService lets script clients call these
 * methods as well as SOAP clients.
 */
using System;
using System.Web.Services;
using System.ComponentModel;
using WEBBraviRo;
using System.Data;

namespace WebIxtaTia
{
    /// <summary>
    /// Every method returns either the XML from ClsXml as a string or, on any exception, the bare
    /// exception message. Both are strings, so a caller tells them apart only by the content. The
    /// XML starts with its declaration.
    /// </summary>
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [ToolboxItem(false)]
    [System.Web.Script.Services.ScriptService]
    public class Service1 : System.Web.Services.WebService
    {
        

        /// <summary>
        /// The procedure is called with no parameters because Abrir has just reset the list.
        /// </summary>
        [WebMethod]
        public string GetArticuloPublicacion()
        {
            try
            {
                var cn = new ClsConeccion();
                cn.Abrir();

                // DataTable.Load reads every row into memory before the XML is built. A large
                // result set is held in memory twice, once as rows and once as the document.
                var idr = cn.EjecutarSpDataReader("spGetArticulosPublicacion");
                var dtArticulos = new DataTable();
                // Load copies the column schema and every row out of idr into the table, so the
                // XML below is built from dtArticulos and not from the reader, which lets Cerrar
                // run before GenerarXml.
                dtArticulos.Load(idr);
                cn.Cerrar();

                // Only ElementoInicial and Elemento are set; NombreArchivo is read only by
                // GenerarArchivo, which none of these methods call.
                var rss = new ClsXml
                {
                    ElementoInicial = "Articulos",
                    Elemento = "Articulo"
                };

                // Each row becomes one child of the root with one attribute per column. For
                // example, a row with Id = 5 and Titulo = Hola gives <Articulo Id="5"
                // Titulo="Hola" />. A DBNull cell becomes an empty attribute value, since DBNull's
                // ToString() returns an empty string.
                var xmlDocumento = rss.GenerarXml(dtArticulos);

                // InnerXml returns the declaration and the root as one unindented string. With no
                // rows, it is the declaration followed by an empty Articulos element.
                return xmlDocumento.InnerXml;

            }
            catch (Exception ex)
            {
                // Failures from opening the connection, the procedure, Load or GenerarXml all end
                // here, including an XmlException from GenerarXml when a result column name is not
                // a valid XML name.
                return ex.Message;
            }

           
        }

        [WebMethod]
        public string GetArticulo(string id)
        {
            try
            {
                var cn = new ClsConeccion();
                cn.Abrir();

                // The id is passed on as the string received, with no conversion or check here,
                // unlike GetImagen and the currency methods, which convert to int first.
                cn.AgregarParametros("idArticulo", id);

                var idr = cn.EjecutarSpDataReader("spGetArticulo");
                var dtArticulos = new DataTable();
                dtArticulos.Load(idr);
                cn.Cerrar();

                var rss = new ClsXml
                {
                    ElementoInicial = "Articulos",
                    Elemento = "Articulo"
                };

                // If spGetArticulo returns no row for the id, the table is empty and the result is
                // the bare Articulos root with no children, not an exception message.
                var xmlDocumento = rss.GenerarXml(dtArticulos);

                return xmlDocumento.InnerXml;

            }
            catch (Exception ex)
            {
                return ex.Message;
            }
            
        }

        [WebMethod]
        public string GetNoticia(string id)
        {
            try
            {
                var cn = new ClsConeccion();
                cn.Abrir();

                cn.AgregarParametros("idNoticia", id);

                var idr = cn.EjecutarSpDataReader("spGetNoticia");
                var dtArticulos = new DataTable();
                dtArticulos.Load(idr);
                cn.Cerrar();

                // This is the only method that uses the Noticias and Noticia names. The id reaches
                // the procedure as a string under idNoticia.
                var rss = new ClsXml
                {
                    ElementoInicial = "Noticias",
                    Elemento = "Noticia"
                };

                var xmlDocumento = rss.GenerarXml(dtArticulos);

                return xmlDocumento.InnerXml;

            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }

        [WebMethod]
        public string GetArticulos()
        {
            try
            {
                var cn = new ClsConeccion();
                cn.Abrir();

                // No parameter is added, so the procedure's full result is returned in the same
                // Articulos/Articulo shape as GetArticuloPublicacion.
                var idr = cn.EjecutarSpDataReader("spGetArticulos");
                var dtArticulos = new DataTable();
                dtArticulos.Load(idr);
                cn.Cerrar();

                var rss = new ClsXml
                {
                    ElementoInicial = "Articulos",
                    Elemento = "Articulo"
                };

                var xmlDocumento = rss.GenerarXml(dtArticulos);

                return xmlDocumento.InnerXml;
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }

        [WebMethod]
        public string GetPagina(string id)
        {
            try
            {
                var cn = new ClsConeccion();
                cn.Abrir();

                cn.AgregarParametros("idPagina", id);

                var idr = cn.EjecutarSpDataReader("spGetPagina");
                var dtArticulos = new DataTable();
                dtArticulos.Load(idr);
                cn.Cerrar();

                // GetPagina reuses the Articulos and Articulo names, so its output has the same
                // root and row names as the article methods and differs only in the columns
                // spGetPagina returns.
                var rss = new ClsXml
                {
                    ElementoInicial = "Articulos",
                    Elemento = "Articulo"
                };

                var xmlDocumento = rss.GenerarXml(dtArticulos);

                return xmlDocumento.InnerXml;

            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }

        [WebMethod]
        public string GetImagen(string id)
        {
            try
            {
                var cn = new ClsConeccion();
                cn.Abrir();

                // Convert.ToInt32 turns "12" into 12 and a null id into 0. A non-numeric id such
                // as "abc" throws FormatException, and a value outside the Int32 range throws
                // OverflowException; the catch returns either message.
                cn.AgregarParametros("idImagen", Convert.ToInt32(id));

                var idr = cn.EjecutarSpDataReader("spGetImagen");
                var dtArticulos = new DataTable();
                dtArticulos.Load(idr);
                cn.Cerrar();

                // GetImagen and GetImagenes both use Imagenes/Imagen, so a single image and the
                // full list have the same root and row names.
                var rss = new ClsXml
                {
                    ElementoInicial = "Imagenes",
                    Elemento = "Imagen"
                };

                var xmlDocumento = rss.GenerarXml(dtArticulos);

                return xmlDocumento.InnerXml;

            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }

        [WebMethod]
        public string GetImagenes()
        {
            try
            {
                var cn = new ClsConeccion();
                cn.Abrir();

                // The procedure name does not follow the spGet pattern. The root and element names
                // Imagenes/Imagen are what clients see.
                var idr = cn.EjecutarSpDataReader("spImagenesDatos");
                var dtArticulos = new DataTable();
                dtArticulos.Load(idr);
                cn.Cerrar();

                var rss = new ClsXml
                {
                    ElementoInicial = "Imagenes",
                    Elemento = "Imagen"
                };

                var xmlDocumento = rss.GenerarXml(dtArticulos);

                return xmlDocumento.InnerXml;

            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }

        [WebMethod]
        public string Cotizaciones()
        {
            try
            {
                var cn = new ClsConeccion();
                cn.Abrir();

                // No parameter is added here. CotizacionesMoneda runs a different procedure that
                // takes an intMoneda value.
                var idr = cn.EjecutarSpDataReader("sp_ADM_COTIZACIONES");
                var dtCotizacion = new DataTable();

                dtCotizacion.Load(idr);
                cn.Cerrar();

                // Cotizaciones and CotizacionesMoneda use the same Cotizaciones/Cotizacion names,
                // so their outputs differ only in the columns and rows their procedures return.
                var rss = new ClsXml
                {
                    ElementoInicial = "Cotizaciones",
                    Elemento = "Cotizacion"
                };
                
                var xmlDocumento = rss.GenerarXml(dtCotizacion);

                return xmlDocumento.InnerXml;                    

            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }

        [WebMethod]
        public string GetObjetosPaginas(string URL)
        {
            try
            {
                var cn = new ClsConeccion();
                cn.Abrir();

                // The URL string is forwarded unchanged under the parameter name URL, with no
                // encoding or normalisation here.
                cn.AgregarParametros("URL", URL);

                var idr = cn.EjecutarSpDataReader("spGetObjetosPaginas");
                var dtPaginas = new DataTable();
                dtPaginas.Load(idr);
                cn.Cerrar();

                var rss = new ClsXml
                {
                    ElementoInicial = "Objetos",
                    Elemento = "Objeto"
                };

                var xmlDocumento = rss.GenerarXml(dtPaginas);

                return xmlDocumento.InnerXml;                   

            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }

        [WebMethod]
        public string GetMonedasActivas()
        {
            try
            {
                var cn = new ClsConeccion();
                cn.Abrir();


                var idr = cn.EjecutarSpDataReader("spGetMonedasActivas");
                var dtCotizacion = new DataTable();

                dtCotizacion.Load(idr);
                cn.Cerrar();

                // GetMonedasActivas and GetMoneda share the Monedas/Moneda names, so one currency
                // and the active list come back with the same root and row names.
                var rss = new ClsXml
                {
                    ElementoInicial = "Monedas",
                    Elemento = "Moneda"
                };

                var xmlDocumento = rss.GenerarXml(dtCotizacion);

                return xmlDocumento.InnerXml;

            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }

        [WebMethod]
        public string CotizacionesMoneda(string idMoneda)
        {
            try
            {
                var cn = new ClsConeccion();
                cn.Abrir();

                // The conversion follows the same rules as in GetImagen: null becomes 0 and
                // non-numeric text throws. The converted value is sent as intMoneda, while
                // GetMoneda sends its value as idMoneda.
                cn.AgregarParametros("intMoneda", Convert.ToInt32(idMoneda));

                var idr = cn.EjecutarSpDataReader("sp_ADM_COTIZACIONESMONEDA");
                var dtCotizacion = new DataTable();

                dtCotizacion.Load(idr);
                cn.Cerrar();

                var rss = new ClsXml
                {
                    ElementoInicial = "Cotizaciones",
                    Elemento = "Cotizacion"
                };

                var xmlDocumento = rss.GenerarXml(dtCotizacion);

                return xmlDocumento.InnerXml;

            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }

        [WebMethod]
        public string GetMoneda(string idMoneda)
        {
            try
            {
                var cn = new ClsConeccion();
                cn.Abrir();

                // The converted value goes to sp_ADM_GetMoneda under idMoneda. A string such as
                // "3" becomes 3 before the call.
                cn.AgregarParametros("idMoneda", Convert.ToInt32(idMoneda));

                var idr = cn.EjecutarSpDataReader("sp_ADM_GetMoneda");
                var dtCotizacion = new DataTable();
                dtCotizacion.Load(idr);
                cn.Cerrar();

                var rss = new ClsXml
                {
                    ElementoInicial = "Monedas",
                    Elemento = "Moneda"
                };

                var xmlDocumento = rss.GenerarXml(dtCotizacion);

                return xmlDocumento.InnerXml;

            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }

        /// <summary>
        /// Este metodo devuelve los temas y subtemas 
        /// </summary>
        /// <returns></returns>
        [WebMethod]
        public string GetTemasSubTemas()
        {
            try
            {
                var cn = new ClsConeccion();
                cn.Abrir();

                var idr = cn.EjecutarSpDataReader("sp_TemasSubtemas");
                var dtCotizacion = new DataTable();

                dtCotizacion.Load(idr);
                cn.Cerrar();

                // GetTemasSubTemas and GetSubtemas both use the Menus/Menu names, so a client
                // reads the full list and the filtered list with the same element names.
                var rss = new ClsXml
                {
                    ElementoInicial = "Menus",
                    Elemento = "Menu"
                };

                var xmlDocumento = rss.GenerarXml(dtCotizacion);

                return xmlDocumento.InnerXml;

            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }

        /// <summary>
        /// Este metodo devuelve todo los subtemas
        /// </summary>
        /// <returns></returns>
        [WebMethod]
        public string GetSubtemas(string Temas)
        {
            try
            {
                var cn = new ClsConeccion();
                cn.Abrir();
                // The Temas argument is sent under the parameter name Seccion, so the web method's
                // argument name and the procedure's parameter name differ.
                cn.AgregarParametros("Seccion", Temas);

                var idr = cn.EjecutarSpDataReader("sp_GetSubtemas");
                var dtCotizacion = new DataTable();

                dtCotizacion.Load(idr);
                cn.Cerrar();

                var rss = new ClsXml
                {
                    ElementoInicial = "Menus",
                    Elemento = "Menu"
                };

                // Column names from sp_GetSubtemas become attribute names on each Menu element,
                // just as in GetTemasSubTemas.
                var xmlDocumento = rss.GenerarXml(dtCotizacion);

                return xmlDocumento.InnerXml;

            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }
    }
}
