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
            // The getter assigns the field to itself through the setter and returns it, so reading
            // Cn never changes the connection.
            get { return Cn = _cn; }
            set { _cn = value; }
        }

        public ClsConeccion()
        {
            _conecctionString = @"data source=.\SQLEXPRESS;integrated security=SSPI;initial catalog=IxtaTia";

            var cn = new SqlConnection(_conecctionString);
            Cn = cn;
        }
        public ClsConeccion(string ConeccionString)
        {
            var cn = new SqlConnection(ConeccionString);
            Cn = cn;
        }

        public void Abrir()
        {
            Cn.Open();
            // Each call to Abrir replaces the parameter list, so parameters must be added after
            // opening; before the first Abrir the list is null and AgregarParametros or EjecutarSp
            // would throw.
            _parametros = new List<SqlParameter>();
        }
        public void Cerrar()
        {
            Cn.Close();
        }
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
                // Any failure is reported as -1 rather than thrown, so callers cannot tell a
                // failed statement from a real row count.
                return -1;
            }
        }
        public SqlDataReader EjecutarSqlDataReader(string strsql)
        {
                SqlCommand comando = new SqlCommand();
                comando.Connection = Cn;
                comando.CommandText = strsql;
                // The reader keeps the connection busy, so it must be closed before running
                // another command on this connection.
                return comando.ExecuteReader();
        }
        public XmlReader EjecutarSqlXmlDataReader(string strsql)
        {
                SqlCommand comando = new SqlCommand();
                comando.Connection = Cn;
                comando.CommandText = strsql;
                return comando.ExecuteXmlReader();
        }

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
            try
            {
                return comando.ExecuteReader();
            }
            catch (Exception ex)
            {
                // The failure reaches the caller with its own message.
                throw;
            }
        }

        public void AgregarParametros(string strNombre, object objValue)
        {
            SqlParameter newparametro = new SqlParameter(strNombre,objValue);
            _parametros.Add(newparametro);
        }

    }
}
