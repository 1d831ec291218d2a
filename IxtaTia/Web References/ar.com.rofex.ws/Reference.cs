/*
 * Calls a SOAP web service through SoapHttpClientProtocol: the constructor takes the endpoint URL
 * from appSettings, and each method passes its arguments to Invoke and casts the first object
 * returned to a DataSet.
 */
using System;
using System.Configuration;
using System.Data;
using System.Web.Services;
using System.Web.Services.Protocols;

namespace IxtaTia.ar.com.rofex.ws
{
    /// <summary>
    /// Proxy del servicio web de ROFEX; la URL sale de la clave
    /// IxtaTia_ar_com_rofex_ws_ROFEXWebService de appSettings en Web.config.
    /// </summary>
    [WebServiceBinding(Name = "ROFEXWebServiceSoap", Namespace = "http://tempuri.org/")]
    public class ROFEXWebService : SoapHttpClientProtocol
    {
        public ROFEXWebService()
        {
            Url = ConfigurationManager.AppSettings["IxtaTia_ar_com_rofex_ws_ROFEXWebService"];
        }

        [SoapDocumentMethod("http://tempuri.org/Productos")]
        public DataSet Productos()
        {
            return (DataSet)Invoke("Productos", new object[0])[0];
        }

        [SoapDocumentMethod("http://tempuri.org/MarketData")]
        public DataSet MarketData(int mercado, DateTime desde, DateTime hasta, string posicion, int producto)
        {
            // Invoke matches these values to the service's parameters by position, so the array
            // must keep the method's parameter order.
            return (DataSet)Invoke("MarketData", new object[] { mercado, desde, hasta, posicion, producto })[0];
        }
    }
}
