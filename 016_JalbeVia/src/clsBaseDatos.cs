/*
 * Keeps one ODBC connection in a static field and offers helpers over it: single-value lookups,
 * statements that return nothing, and table fills, plus queries on company, cash box, folio, user
 * and tax tables. ConectaBD must run first, because every helper reads the shared connection.
 * Carga asks a web service for carriers as XML and stores them in the shared table dc.
 * carriersServicio then filters that table against the locally active carriers, while
 * InsertaCarriers replaces tblEmpresasSE with it in one transaction. Several helpers show errors
 * in a message box instead of throwing.
 */
using System;
using System.Xml;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data.Common;
using JalbeVia.WServicios1;


namespace JalbeVia
{
    class clsBaseDatos
    {
        /// <summary>
        /// Shared by every instance of the class and null until ConectaBD runs.
        /// </summary>
        public static DbConnection conexionglobal;
        /// <summary>
        /// Builds the connection through the ODBC provider factory but does not open it; the DSN
        /// argument is used as the whole connection string.
        /// </summary>
        private DbConnection ConexionBD(string DSN)
        {
            DbConnection conexion = null;
            DbProviderFactory factory = null;

            //para el odbc de MySql
            factory = DbProviderFactories.GetFactory("System.Data.Odbc");
            conexion = factory.CreateConnection();
            conexion.ConnectionString = DSN;
            return conexion;
        }

        //esto conecta la bd. SE DEBE LLAMAR AL MENOS UNA VEZ ANTES DE OCUPAR LA CONEXION
        public void ConectaBD(string DSNG)
        {
            // A later call replaces the shared connection for all instances, and the previous
            // object is not closed here.
            conexionglobal = ConexionBD(DSNG);
        }

        /// <summary>
        /// DbDataAdapter.Fill opens a closed connection and closes it again afterwards. Exceptions
        /// are not caught here, so callers such as EsBaseDatosGlobal can detect failure.
        /// </summary>
        private DataTable ObtieneDatosParaDataTable(string sentencia, DbConnection conexion)
        {
            DbDataAdapter adaptador;
            DataTable tabla;

            DbProviderFactory factory = null;
            factory = DbProviderFactories.GetFactory("System.Data.Odbc");
            DbCommand comando = factory.CreateCommand();
            comando.CommandText = sentencia;
            comando.Connection = conexion;
            adaptador = factory.CreateDataAdapter();
            adaptador.SelectCommand = comando;
            tabla = new DataTable();
            adaptador.Fill(tabla);
            return tabla;
        }

        /// <summary>
        /// ODBC binds "?" placeholders by position, so the array order must match the placeholder
        /// order in the SQL. A null array adds no parameters.
        /// </summary>
        private void AgregaParametros(DbCommand comando, object[] parametros)
        {
            if (parametros == null)
            {
                return;
            }
            foreach (object valor in parametros)
            {
                DbParameter parametro = comando.CreateParameter();
                // A parameter whose Value is null counts as unset in ADO.NET, so DBNull.Value is
                // used to send SQL NULL.
                parametro.Value = valor ?? DBNull.Value;
                comando.Parameters.Add(parametro);
            }
        }

        //busca regsitroe en un stem especifico puede mantener una sola conexion
        public string BuscaRegistro(string sentencia, DbConnection conexion)
        {
            return BuscaRegistro(sentencia, conexion, new object[0]);
        }

        /// <summary>
        /// Returns the first column of the last row read, or "" when there are no rows. With rows
        /// "A" then "B", the result is "B".
        /// </summary>
        private string BuscaRegistro(string sentencia, DbConnection conexion, params object[] parametros)
        {
            string registroEst = "";
            string registrosalida = "";
            DbCommand comando = conexion.CreateCommand();
            comando.CommandText = sentencia;
            AgregaParametros(comando, parametros);

            try
            {
                // Open throws if the connection is already open, and the catch below reports that
                // like any other error.
                conexion.Open();
                DbDataReader adaptador = comando.ExecuteReader();
                if (adaptador.HasRows)
                {
                    while (adaptador.Read())
                    {
                       registrosalida=adaptador.GetValue(0).ToString();                     
                    }
                    conexion.Close();
                    registroEst = registrosalida;

                }
                conexion.Close();
            }
            catch (Exception ex)
            {
                // After the message the method returns registroEst, which is normally still empty
                // at this point.
                MessageBox.Show (ex.Message);
                conexion.Close();
                 return registroEst;

            }

       return registroEst;
        }

        /// <summary>
        /// solo actualiza o ejecuta, usar solo cuando no importe el retorno u obtencion de datos 
        /// </summary>
        /// <param name="cadena"></param>
        /// <param name="conexion"></param>
        public void FuncionEjecucion(string cadena, DbConnection conexion)
        {
            FuncionEjecucion(cadena, conexion, new object[0]);
        }

        /// <summary>
        /// An empty statement does nothing. Exceptions are not caught, so they reach the caller.
        /// </summary>
        private void FuncionEjecucion(string cadena, DbConnection conexion, params object[] parametros)
        {
            if (cadena != "")
            {

                DbCommand comando = conexion.CreateCommand();
                // Closing an already closed connection is harmless, and it lets the Open below
                // succeed when a previous call left the connection open.
                conexion.Close();
                comando.CommandText = cadena;
                AgregaParametros(comando, parametros);
                conexion.Open();
                // ExecuteReader runs the statement, and its reader is never read.
                comando.ExecuteReader();
                conexion.Close();

            }


        }
        /// <summary>
        /// obtiene un datatable dependiendo del sql enviado 
        /// comando solo select 
        /// </summary>
        /// <param name="sentencia">comando sql</param>
        /// <returns></returns>
        public DataTable ObtieneDatosParaDataTable(string sentencia)
        {
            DbDataAdapter adaptador;
            DataTable tabla;

            DbProviderFactory factory = null;
            factory = DbProviderFactories.GetFactory("System.Data.Odbc");
            DbCommand comando = factory.CreateCommand();
            comando.CommandText = sentencia;
            comando.Connection = conexionglobal;
            adaptador = factory.CreateDataAdapter();
            adaptador.SelectCommand = comando;
            tabla = new DataTable();
            try
            {
                adaptador.Fill(tabla);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message.ToString());
            }
            return tabla;
        }
       

        /// <summary>
        /// PSS1: carriers de PS
        /// </summary>
        /// <param name="usuarioPS"></param>
        /// <param name="clavePS"></param>
        /// <returns></returns>
        public DataTable carriersServicio( string usuarioPS, string clavePS)
        {
            DataTable salida;
            DataTable dtCarriers = new DataTable();
            DataRow renglon;

            try
            {
                Carga(usuarioPS, clavePS);
                dtCarriers = dc.Clone();
            }
            catch (Exception ex)
            {
                MessageBox.Show("No es posible obtener carriers." + Environment.NewLine + Environment.NewLine + ex.Message + " --- " + ex.InnerException,
                                 "MENSAJE", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return dtCarriers;
            }


            // Not reached after the catch above, which returns an empty table with no columns.
            if (dc != null)
            {
                //consultamos la db local
                salida = ObtieneDatosParaDataTable("SELECT ID_CARRIER FROM tblservicios WHERE ACTIVO_ELEC <> 0 ORDER BY ID_CARRIER", conexionglobal);

                foreach (DataRow row in dc.Rows)
                {
                    foreach (DataRow item in salida.Rows)
                    {
                        if (item["ID_CARRIER"].ToString() == row["IdCarrier"].ToString())
                        {
                            dtCarriers.Rows.Add();
                            // The row is added empty and then filled through the last index.
                            // "idCarrier" finds the IdCarrier column because DataTable column
                            // lookup ignores case when only one column matches.
                            dtCarriers.Rows[dtCarriers.Rows.Count - 1]["idCarrier"] = row["IdCarrier"].ToString();
                            dtCarriers.Rows[dtCarriers.Rows.Count - 1]["Nombre"] = row["Nombre"].ToString();
                            // Stops at the first match, so a carrier listed twice locally is still
                            // added only once.
                            break;
                        }
                    }

                }
            }

            return dtCarriers;
        }

        public DataTable DatosCaja(int idCaja)
        {
            // idCaja is an int and is appended as a number; for example, 4 gives COD_CAJ=4.
            return ObtieneDatosParaDataTable("SELECT * FROM tblcajas WHERE COD_CAJ=" + idCaja, conexionglobal);
        }

        /// <summary>
        /// Reads company row 1 and replaces its city, state and country codes in place with their
        /// names. The row must exist, because Rows[0] throws on an empty table. A lookup that finds
        /// nothing writes "" over the code.
        /// </summary>
        public DataTable DatosEmpresa()
        {
            // basado en EPV id_receptor/sucursal= 1
            DataTable dtInfoEmpresa;
            dtInfoEmpresa = ObtieneDatosParaDataTable("SELECT * FROM tblempresa where COD_EMPRESA=1;", conexionglobal);
            dtInfoEmpresa.Rows[0]["COD_CD"].ToString();
            if (dtInfoEmpresa.Rows[0]["COD_CD"].ToString().Length > 0)
            {
                dtInfoEmpresa.Rows[0]["COD_CD"] = BuscaRegistro("SELECT DES_CID FROM tblciudad WHERE COD_CID=?", conexionglobal, dtInfoEmpresa.Rows[0]["COD_CD"].ToString());
            }
            if (dtInfoEmpresa.Rows[0]["COD_EDO"].ToString().Length > 0)
            {
                dtInfoEmpresa.Rows[0]["COD_EDO"] = BuscaRegistro("SELECT DES_EST FROM tblEstado WHERE COD_EST=?", conexionglobal, dtInfoEmpresa.Rows[0]["COD_EDO"].ToString());
            }
            if (dtInfoEmpresa.Rows[0]["COD_PAIS"].ToString().Length > 0)
            {
                dtInfoEmpresa.Rows[0]["COD_PAIS"] = BuscaRegistro("SELECT DES_PAIS FROM tblpais WHERE COD_PAIS=?", conexionglobal, dtInfoEmpresa.Rows[0]["COD_PAIS"].ToString());
            }

            return dtInfoEmpresa;
        }

        public string sSucursal()
        {
            // Returns the branch code from the last row of the general parameters table.
            return BuscaRegistro("SELECT COD_SUCU FROM tblParametrosGenerales", conexionglobal);
        }

        public string sBuscaFolio(string folio)
        {
            // Returns the folio itself when it exists and "" when it does not, so callers can use
            // it as an existence check.
            return BuscaRegistro("SELECT FOL_SERV FROM tblPagoServicios WHERE FOL_SERV=?", conexionglobal, folio);
        }

        public string sBuscaUsuario(string usuario)
        {
            return BuscaRegistro("SELECT NOM_USU FROM tblusuarios WHERE COD_USU=?", conexionglobal, usuario);
        }

        public string sBuscaIVA()
        {
            // The tax value comes back as text, so callers must parse it.
            return BuscaRegistro("SELECT IMPTO_SER FROM tblparametrosgenerales", conexionglobal);
        }

        public void GurdaFolio(string folio, string fecha)
        {
            // Inserts a placeholder row in which every other field is zero or empty;
            // GurdaFolioResto later fills it in, so this insert must come first.
            FuncionEjecucion("INSERT INTO tblPagoServicios (FOL_SERV, FEC_SERV, REF_ADI, COD_CAJA, EXITOSO, IMPOR_PAGO, ID_CARRIER,COMIS_PAGO)" +
                             "VALUES(?, ?,'', 0, 0,0, 0,0)", conexionglobal, folio, fecha);
        }

        public void GurdaFolioResto(string folio, string fecha, string referencia, short caja, short exito, decimal importe, short idCarrier,decimal ComisionPago)
        {
            // The argument order follows the placeholders, with folio last for the WHERE. If no
            // row has that folio, nothing changes and no error is raised.
            FuncionEjecucion("UPDATE tblPagoServicios SET REF_ADI=?, COD_CAJA=?, EXITOSO=?, IMPOR_PAGO=?, ID_CARRIER=?" +
                             ", COMIS_PAGO=?" + 
                             " WHERE FOL_SERV=?;", conexionglobal, referencia, caja, exito, importe, idCarrier, ComisionPago, folio);
            
        }

        /// <summary>
        /// Returns true whenever the query runs, even if it returns no rows. It uses the private
        /// overload, which lets errors reach the catch.
        /// </summary>
        public bool EsBaseDatosGlobal()
        {
            try
            {
                ObtieneDatosParaDataTable("SELECT * FROM tblempresa where COD_EMPRESA=1;", conexionglobal);
                return true;
            }
            catch (Exception ex)
            {
                if (conexionglobal.State == ConnectionState.Open)
                {
                    conexionglobal.Close();
                }
                return false;
            }
        }
        //esta funcion regresa un solo registro y solo el primero que encuentre
        public string DevuelveUnSoloRegistro(string sentencia)
        {
            // Each row read overwrites registro, so with several rows the value comes from the
            // last one. Exceptions propagate, and Open throws if the connection is already open.
            string registro = "";
            DbCommand comando = conexionglobal.CreateCommand();
            comando.CommandText = sentencia;
            conexionglobal.Open();
            DbDataReader adaptador = comando.ExecuteReader();

            while (adaptador.Read())
            {
                registro = adaptador.GetValue(0).ToString();
            }
            conexionglobal.Close();
            return registro;

        }

        /// <summary>
        /// Gets carriers from the service, then deletes and re-inserts tblEmpresasSE inside one
        /// transaction. It returns true only after the commit, and on any error it shows a message
        /// and returns false.
        /// </summary>
        public bool InsertaCarriers(string usuarioPS, string clavePS)
        {
            bool bandera = false;
            try
            {
                Carga(usuarioPS, clavePS);

                string query = "";
                query = "INSERT INTO `tblEmpresasSE` (COD_SERV, DES_SERV) VALUES ";
                List<object> valores = new List<object>();

                foreach (DataRow row in dc.Rows)
                {
                    // Adds two placeholders per carrier. Three carriers give "(?,?),(?,?),(?,?),"
                    // and six values, with the id first and the name second.
                    query += "(?,?),";
                    valores.Add(row[0]);
                    valores.Add(row[1].ToString());
                }

                {
                    // Drops the trailing comma. With zero rows only the space after VALUES is
                    // removed, the statement is left with no row groups, and the insert fails,
                    // which leaves the delete uncommitted.
                    string queryN = query.Remove(query.Length - 1);
                    queryN += ";";
                    // Close followed by Open makes sure the transaction starts on a freshly opened
                    // connection, even if an earlier call left it open.
                    conexionglobal.Close();
                    conexionglobal.Open();
                    DbTransaction transaccion = conexionglobal.BeginTransaction();
                    DbCommand comando = conexionglobal.CreateCommand();
                    comando.Transaction = transaccion;
                    // This MySQL session setting allows the DELETE below, which has no keyed WHERE
                    // clause.
                    comando.CommandText = "SET SQL_SAFE_UPDATES=0;";
                    comando.ExecuteNonQuery();
                    //limpiamos tas las empresas de se 
                    comando.CommandText = "DELETE FROM tblEmpresasSE;";
                    comando.ExecuteNonQuery();
                    //se ejecuta la insersion nueva
                    comando.CommandText = queryN;
                    AgregaParametros(comando, valores.ToArray());
                    comando.ExecuteNonQuery();
                    transaccion.Commit();
                    conexionglobal.Close();
                    //si se va bien, mandamos true
                    bandera = true;
                }
            }
            catch (Exception ex)
            {
                //cerramos la conexion si esta abierta
                if (conexionglobal.State == ConnectionState.Open)
                {
                    // Closing a connection rolls back its pending transaction, so the delete and
                    // insert are discarded together.
                    conexionglobal.Close();
                }
                MessageBox.Show("No se pueden obtener carriers, inténtelo de nuevo.", "Mensaje", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                bandera = false;

            }

            return bandera;
        }

        /// <summary>
        /// Holds the result of the last Carga call and is shared by carriersServicio and
        /// InsertaCarriers. It is null before the first call.
        /// </summary>
        public DataTable dc;

        /// <summary>
        /// Expects an Empresas element that contains Empresa elements with Id and Nombre
        /// attributes, and GetAttribute returns "" for a missing attribute. Without an Empresas
        /// element the indexer returns null and the next call throws. If the service call itself
        /// throws, dc keeps its previous table, because dc is replaced only afterwards.
        /// </summary>
        public void Carga(string usuarioPS, string clavePS)
        {
            string result1=serviciospacific.Empresas(usuarioPS,clavePS);

            dc = new DataTable();
            dc.Columns.Add("IdCarrier", typeof(string));
            dc.Columns.Add("Nombre", typeof(string));
            XmlDocument xmldoc = new XmlDocument();
            xmldoc.LoadXml(result1);

            XmlNodeList Empresas = xmldoc.GetElementsByTagName("Empresas");
            XmlNodeList ListaEmpresas = ((XmlElement)Empresas[0]).GetElementsByTagName("Empresa");

            foreach (XmlElement empresa in ListaEmpresas)
            {
                string Id = empresa.GetAttribute("Id").ToString();
                string Estado = empresa.GetAttribute("Nombre").ToString();
                dc.Rows.Add(Id, Estado);
            }
            
        }
        /// <summary>
        /// Each instance creates its own service client along with the object.
        /// </summary>
        JalbeViaPDS serviciospacific = new JalbeViaPDS();
    }
}
