/*
 * Wraps one SqlConnection for running plain SQL text and stored procedures. Callers open it with
 * Abrir, which also creates the list of pending parameters. AgregarParametros queues values in
 * that list, and the next stored-procedure call takes them and clears it. Non-query methods report
 * failure as -1 instead of throwing, while the reader methods let exceptions reach the caller.
 * Cerrar closes the connection.
 */
using System;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Xml;
using System.Data;

namespace Generico.Coneccion
{
    public class ClsConeccion
    {

        SqlConnection _cn;
        readonly string _base;
        readonly string _servidor;
        readonly string _usuario;
        readonly string _pwd;

        readonly string _conecctionString;

        List<SqlParameter> _parametros;

        public SqlConnection Cn
        {
            get { return _cn; }
            set { _cn = value; }
        }

        public ClsConeccion()
        {
            _conecctionString = @"data source=.\SQLEXPRESS;integrated security=SSPI;initial catalog=IxtaTia";

            Cn = new SqlConnection(_conecctionString);
        }
        public ClsConeccion(string ConeccionString)
        {
            Cn = new SqlConnection(ConeccionString);
        }

        /// <summary>
        /// Must run before AgregarParametros or either stored-procedure method, because those
        /// methods use the list created here.
        /// </summary>
        public void Abrir()
        {
            Cn.Open();
            _parametros = new List<SqlParameter>();
        }
        public void Cerrar()
        {
            Cn.Close();
        }
        /// <summary>
        /// Returns the row count from ExecuteNonQuery, or -1 if any exception occurs.
        /// ExecuteNonQuery also returns -1 for statements other than inserts, updates and deletes,
        /// so -1 alone does not prove failure.
        /// </summary>
        public int EjecutarSql(string strsql)
        {
            try
            {
                var comando = new SqlCommand();
                comando.Connection = Cn;
                comando.CommandText = strsql;
                return comando.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                return -1;
            }
        }
        /// <summary>
        /// The reader holds the open connection, so close it before running another command on the
        /// same connection unless the connection string enables multiple active result sets.
        /// </summary>
        public SqlDataReader EjecutarSqlDataReader(string strsql)
        {
                SqlCommand comando = new SqlCommand();
                comando.Connection = Cn;
                comando.CommandText = strsql;
                return comando.ExecuteReader();
        }
        /// <summary>
        /// ExecuteXmlReader expects a query that returns XML, such as one using FOR XML.
        /// </summary>
        public XmlReader EjecutarSqlXmlDataReader(string strsql)
        {
                SqlCommand comando = new SqlCommand();
                comando.Connection = Cn;
                comando.CommandText = strsql;
                return comando.ExecuteXmlReader();
        }

        /// <summary>
        /// Returns 0 on success and -1 on any exception. The list is cleared before execution, so a
        /// failed call still loses its queued parameters.
        /// </summary>
        public short EjecutarSp(string strStoreProcedure)
        {
            SqlCommand comando = new SqlCommand();
            comando.Connection = Cn;
            comando.CommandText = strStoreProcedure;
            comando.CommandType = CommandType.StoredProcedure;
            // The parameters pass to this command and the list is emptied, so the next procedure on
            // the same open connection starts with its own parameters.
            foreach (var parametro in _parametros)
            {
                comando.Parameters.Add(parametro);
            }
            _parametros.Clear();
            try
            {
                comando.ExecuteNonQuery();
                return 0;
            }
            catch (Exception ex)
            {
                return -1;
            }
        }
        /// <summary>
        /// Takes and clears the queued parameters like EjecutarSp, but returns the reader and lets
        /// exceptions reach the caller.
        /// </summary>
        public SqlDataReader EjecutarSpDataReader(string strStoreProcedure)
        {
            SqlCommand comando = new SqlCommand();
            comando.Connection = Cn;
            comando.CommandText = strStoreProcedure;
            comando.CommandType = CommandType.StoredProcedure;
            foreach (var parametro in _parametros)
            {
                comando.Parameters.Add(parametro);
            }
            _parametros.Clear();
            return comando.ExecuteReader();
        }

        public void AgregarParametros(string strNombre, object objValue)
        {
            SqlParameter newparametro = new SqlParameter(strNombre,objValue);
            _parametros.Add(newparametro);
        }

    }
}
