/*
 * Turns each row of a DataTable into one XML element whose attributes hold that row's column
 * values, all nested under a single root element. NombreArchivo, ElementoInicial and Elemento must
 * be set before either generator runs. GenerarArchivo streams the result to the file at
 * NombreArchivo through CrearElemento, while GenerarXml builds the same shape in memory through
 * ElementoXml and returns the XmlDocument.
 */
using System.Data;
using System.IO;
using System.Xml;

namespace WEBBraviRo
{
    public class ClsXml
    {
        private string _nombreArchivo;
        public  string NombreArchivo
        {
            get => _nombreArchivo;
            set => _nombreArchivo = value;
        }

        private string _elementoInicial;
        public string ElementoInicial
        {
            get => _elementoInicial;
            set => _elementoInicial = value;
        }

        private string _elemento;
        public  string Elemento
        {
            get => _elemento;
            set => _elemento = value;
        }

        public void GenerarArchivo(DataTable dt)
        {
            // The StreamWriter path constructor creates the file or overwrites an existing one.
            var stream = new StreamWriter(NombreArchivo);
            var sxml = new XmlTextWriter(stream);
            sxml.Indentation = 4;
            // Passing true writes standalone="yes" in the XML declaration.
            sxml.WriteStartDocument(true);
            sxml.WriteStartElement(ElementoInicial);
            DataColumnCollection dts = dt.Columns;
            foreach (DataRow dr in dt.Rows)
            {
                CrearElemento(sxml, dts, dr, Elemento);
            }
            // Closes the root element; a table with no rows still yields an empty root.
            sxml.WriteEndElement();
            sxml.WriteEndDocument();
            sxml.Flush();
            sxml.Close();
        }

        /// <summary>
        /// Genera el elemento
        /// </summary>
        /// <param name="sxml"></param>
        /// <param name="dts"></param>
        /// <param name="dr"></param>
        /// <param name="element"></param>
        private static void CrearElemento(XmlTextWriter sxml, DataColumnCollection dts, DataRow dr, string element)
        {
            sxml.WriteStartElement(element);
            // Each column becomes one attribute, its value taken with ToString, so DBNull gives an
            // empty string; a row with Id=5 and Nombre=Ana becomes an element with Id="5"
            // Nombre="Ana".
            foreach (DataColumn dc in dts)
                sxml.WriteAttributeString(dc.ColumnName, dr[dc.ColumnName].ToString());
            sxml.WriteEndElement();
        }

        /// <summary>
        /// Este metodo genera el documento xml sin generarlo como un achivo fisico
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public XmlDocument GenerarXml(DataTable dt)
        {
            var xdoc = new XmlDocument();
            var xnode = xdoc.CreateXmlDeclaration("1.0", "utf-8", "yes");
            xdoc.AppendChild(xnode);
            
            XmlElement root = xdoc.CreateElement("", ElementoInicial, "");
            xdoc.AppendChild(root);

            DataColumnCollection dts = dt.Columns;

            foreach (DataRow dr in dt.Rows)
            {
                var element = xdoc.CreateElement("", Elemento, "");
                ElementoXml(xdoc, dts, dr, element);

                // Child 0 is the declaration appended first, so Item(1) is the root element.
                xdoc.ChildNodes.Item(1).AppendChild(element);

            }
            return xdoc;
        }
        private static XmlElement ElementoXml(XmlDocument xDoc, DataColumnCollection dts, DataRow dr, XmlElement element)
        {
            foreach (DataColumn dc in dts)
                element.SetAttribute(dc.ColumnName, dr[dc.ColumnName].ToString());
            return element;
        }
    }
}
