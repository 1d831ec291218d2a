using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Xml;
namespace WEBBraviRo
{
    public class ClsConeccion
    {
        //Declaraciones
        private SqlConnection _cn;          //Conexion



        readonly string _base;              //Base de datos
        readonly string _servidor;          //Servidor
        readonly string _usuario;           //Usuario
        readonly string _pwd;               //Clave
        readonly string _conecctionString;  //String Conexion

        //Parametros para el stored procedure
        private List<SqlParameter> _parametros;

        public SqlConnection Cn
        {
            get => _cn;
            set => _cn = value;
        }

        public ClsConeccion()
        {
            // Uses Windows authentication against the local SQLEXPRESS instance, so the database
            // login is the identity the service process runs under.
            _conecctionString = "data source=.\\SQLEXPRESS;integrated security=SSPI;initial catalog=IxtaTia";
            // The connection is only created here. Nothing can run until Abrir opens it.
            Cn = new SqlConnection(_conecctionString);
        }
        /// <summary>
        /// Call this before AgregarParametros or any Ejecutar method. The parameter list exists
        /// only after this call, so adding a parameter first throws NullReferenceException.
        /// </summary>
        public void Abrir()
        {
            Cn.Open();
            // Each Abrir starts an empty parameter list. Parameters added later go to the next
            // stored procedure call, which empties the list.
            _parametros = new List<SqlParameter>();
        }

        public void Cerrar()
        {
            Cn.Close();
        }

        /// <summary>
        /// Returns the rows affected, or -1 when any exception occurs. ExecuteNonQuery also returns
        /// -1 for statements that affect no row count, so -1 alone does not mean failure.
        /// </summary>
        public int EjecutarSql(string strsql)
        {
            try
            {
                var cmd = new SqlCommand {Connection = Cn, CommandText = strsql};
                return cmd.ExecuteNonQuery();
            }
            catch (Exception)
            {
                return -1;
            }
        }

        /// <summary>
        /// The reader is returned open and the caller must close it. Without MARS the connection
        /// cannot run another command while this reader is open.
        /// </summary>
        public SqlDataReader EjecutarSqlDataReader(string strsql)
        {
            var cmd = new SqlCommand { Connection = Cn, CommandText = strsql };
            return cmd.ExecuteReader();
        }

        /// <summary>
        /// Este metodo recupera todos los registros
        /// </summary>
        /// <param name="strsql"></param>
        /// <returns></returns>
        public XmlReader EjecutarSqlXmlDataReader(string strsql)
        {
            var cmd = new SqlCommand { Connection = Cn, CommandText = strsql };
            return cmd.ExecuteXmlReader();
        }

        /// <summary>
        /// Ejecuta el stroe procedures y retorna numeros enteros
        /// </summary>
        /// <param name="strStoreProcedure"></param>
        /// <returns></returns>
        public Int16 EjecutarSp(string strStoreProcedure)
        {
            var cmd = new SqlCommand
            {
                Connection = Cn,
                CommandText = strStoreProcedure,
                CommandType = CommandType.StoredProcedure
            };
            // A SqlParameter can belong to only one command, so the list is emptied once its
            // parameters pass to this one.
            foreach (SqlParameter param in _parametros)
            {
                cmd.Parameters.Add(param);
            }
            _parametros.Clear();
            cmd.ExecuteNonQuery();
            return 0; // anda
        }

        /// <summary>
        /// Ejecuta un StoreProcedure que retorna un DataReader
        /// </summary>
        /// <param name="strStoreProcedure"></param>
        /// <returns></returns>
        public SqlDataReader EjecutarSpDataReader(string strStoreProcedure)
        {
            var cmd = new SqlCommand
            {
                Connection = Cn,
                CommandText = strStoreProcedure,
                CommandType = CommandType.StoredProcedure
            };
            foreach (SqlParameter param in _parametros)
            {
                cmd.Parameters.Add(param);
            }
            _parametros.Clear();
            return cmd.ExecuteReader();
        }

        //agrego un parmetro 
        public void AgregarParametros(string strNombre, object objValue)
        {
            var parametro = new SqlParameter(strNombre, objValue);
            _parametros.Add(parametro);
        }
    }
}
