/*
 * Builds SQL text for the access-control tables (users, profiles, menus, dependencies,
 * configuration) and for the currency, tax and seller-type catalogs, then runs it. Most methods go
 * through EvsaNor.ComponentesNetGeneral helpers over AC_General.conexionGlobal or a connection
 * passed in. consulta and GuardaCambios open and close AC_General.conexionPV themselves, so that
 * connection must be closed when they are called. String values go inside single quotes after
 * EscapaTexto, while integer values are concatenated unquoted. ConsultasDependencia builds one
 * query per checked tree group and merges their rows into a single-column table.
 */
using System;
using System.Windows.Forms;
using EvsaNor;
using System.Data.Common;
using System.Data;

namespace BribeVio
{
    internal class AC_Consultas
    {
        /// <summary>
        /// Shared by every call to consulta, which resets it and then holds the last value read
        /// there.
        /// </summary>
        internal static string resultadon;

        /// <summary>
        /// Doubles each single quote so the value can sit inside a '...' SQL literal, e.g. O'Neil
        /// becomes O''Neil. Null stays null, and concatenating null yields an empty literal ''.
        /// </summary>
        private static string EscapaTexto(string valor)
        {
            return valor == null ? null : valor.Replace("'", "''");
        }

        public static int ConsultaExistenciaUsuarios(string usuario)
        {

            return EvsaNor.ComponentesNetGeneral.CuentaRegistroConVariasCondiciones("SELECT COUNT(*) FROM tblac_usuarios WHERE " +
                                                                                "Id_Usuario = '" + EscapaTexto(usuario) + "'", AC_General.conexionGlobal);
        }

        public static int ConsultaExistenciaPerfiles(string perfil)
        {
            return EvsaNor.ComponentesNetGeneral.CuentaRegistroConVariasCondiciones("SELECT COUNT(*) FROM tblac_perfiles WHERE " +
                                                                                "Descripcion_Perfil = '" + EscapaTexto(perfil) + "'", AC_General.conexionGlobal);
        }

        public static int ConsultaNumeroDePerfiles()
        {
            return EvsaNor.ComponentesNetGeneral.CuentaRegistroConVariasCondiciones("SELECT COUNT(*) FROM tblac_perfiles", AC_General.conexionGlobal);
        }

        public static string ConsultaIdPerfil(string perfil)
        {
            return EvsaNor.ComponentesNetGeneral.BuscaRegistroConVariasCondiciones("SELECT Id_Perfil FROM tblac_perfiles WHERE " +
                                                                                "Descripcion_Perfil = '" + EscapaTexto(perfil) + "'", AC_General.conexionGlobal);
        }

        /// <summary>
        /// The profile code is an int, so it is concatenated without quotes.
        /// </summary>
        public static int ConsultaUsuariosConPerfilAEliminar(int codigoPerfil)
        {
            return EvsaNor.ComponentesNetGeneral.CuentaRegistroConVariasCondiciones("SELECT COUNT(*) FROM tblac_usuarios WHERE " +
                                                                                "Perfil_Usuario = " + codigoPerfil + "", AC_General.conexionGlobal);
        }

        public static string ConsultaDescripcionPerfil(int codigoPerfil)
        {
            return EvsaNor.ComponentesNetGeneral.BuscaRegistroConVariasCondiciones("SELECT Descripcion_Perfil FROM tblac_perfiles WHERE " +
                                                                                "Id_Perfil = " + codigoPerfil + "", AC_General.conexionGlobal);
        }

        /// <summary>
        /// Convert.ToInt32 throws FormatException when idPerfil is not numeric. Only rows whose
        /// Id_Usuario is the empty string can match.
        /// </summary>
        public static string ConsultaExistenciaMenu(string idPerfil, string nombre)
        {
            string sqlRegistroMenu = "SELECT Id_Opcion FROM tblac_menus WHERE " +
                                        "Id_Perfil = " + Convert.ToInt32(idPerfil) + " AND " +
                                         "Id_Opcion = '" + EscapaTexto(nombre) + "' AND " +
                                         "Id_Usuario = ''";

            return EvsaNor.ComponentesNetGeneral.BuscaRegistroConVariasCondiciones(sqlRegistroMenu, AC_General.conexionGlobal);
        }

        public static int ConsultaExistenciaSucursal(string id)
        {
            return EvsaNor.ComponentesNetGeneral.CuentaRegistroConVariasCondiciones("SELECT COUNT(*) FROM tblac_dependencias WHERE " +
                                                                               "Id_Sucursal = '" + EscapaTexto(id) + "'", AC_General.conexionGlobal);
        }

        public static int ConsultaExistenciaConfiguracion()
        {
            return EvsaNor.ComponentesNetGeneral.CuentaRegistroConVariasCondiciones("SELECT COUNT(*) FROM tblac_config", AC_General.conexionGlobal);
        }

        public static string ConsultaConexionAC()
        {
            return EvsaNor.ComponentesNetGeneral.BuscaRegistroConVariasCondiciones("SELECT Cnx_BDCentral FROM tblac_config", AC_General.conexionGlobal);
        }

        /// <summary>
        /// sentencia must end so that appending " COD_GPO = '...'" forms a valid condition. For
        /// group 3 with child 5 checked and child 7 unchecked, the query ends "COD_GPO = '3' AND
        /// COD_GPO = '3' AND COD_AGR = '5' OR ", and that trailing "OR " is trimmed at the check
        /// below.
        /// </summary>
        public static DataTable ConsultasDependencia(TreeView arbol, string sentencia, string filtro, DbConnection conexion)
        {
            DataTable tabla = new DataTable();
            DataRow consulta;

            string sentenciaOriginal = sentencia;
            // The result has one column named by filtro, and every sub-query result must contain a
            // column of that name.
            tabla.Columns.Add(filtro);

            // Counts nodes in all subtrees. An empty tree returns the table with its column and no
            // rows.
            if (arbol.GetNodeCount(true) != 0)
            {
                foreach (TreeNode padre in arbol.Nodes)
                {
                    if (padre.Checked)
                    {
                        // Node names must parse as integers, otherwise Convert.ToInt32 throws
                        // FormatException.
                        sentencia = sentencia + " COD_GPO = '" + Convert.ToInt32(padre.Name) + "'";
                        if (padre.GetNodeCount(true) != 0)
                        {
                            sentencia = sentencia + " AND ";
                            // count is the number of children not yet visited. " OR " is skipped
                            // only when the checked child is the last one, so an unchecked last
                            // child leaves a trailing OR.
                            int count = padre.Nodes.Count;
                            foreach (TreeNode hijo in padre.Nodes)
                            {
                                if (hijo.Checked)
                                {
                                    // Each child repeats its group, since AND binds tighter than OR.
                                    sentencia = sentencia + "COD_GPO = '" + Convert.ToInt32(padre.Name) + "' AND COD_AGR = '" + Convert.ToInt32(hijo.Name) + "'";
                                    count--;
                                    if (count != 0)
                                    {
                                        sentencia = sentencia + " OR ";
                                    }
                                }
                                else
                                {
                                    count--;
                                }
                            }
                        }

                        // Checks the last three characters for "OR ", then drops four so the
                        // preceding space goes too.
                        string verificarOR = sentencia.Substring(sentencia.Length - 3, 3);
                        if (verificarOR == "OR ")
                        {
                            sentencia = sentencia.Substring(0, sentencia.Length - 4);
                        }

                        // A group with children but none checked ends in " AND ". Dropping five
                        // characters leaves just "COD_GPO = 'g'".
                        string verificarAND = sentencia.Substring(sentencia.Length - 4, 4);
                        if (verificarAND == "AND ")
                        {
                            sentencia = sentencia.Substring(0, sentencia.Length - 5);
                        }

                        DataTable tabla2 = ComponentesNetGeneral.ObtieneDatosParaDataTable(sentencia, conexion);
                        // Restores the base text so the next group's query does not carry this
                        // group's conditions.
                        sentencia = sentenciaOriginal;

                        // Values are copied as strings. Rows returned by several groups are added
                        // again, since nothing removes duplicates.
                        for (int i = 0; i < tabla2.Rows.Count; i++)
                        {
                            consulta = tabla.NewRow();
                            consulta[filtro] = tabla2.Rows[i][filtro].ToString();
                            tabla.Rows.Add(consulta);
                        }
                    }
                }
            }
            return tabla;
        }
        public static int ConsultaRegistrosConfiguracion()
        {
            return EvsaNor.ComponentesNetGeneral.CuentaRegistroConVariasCondiciones("SELECT COUNT(*) FROM tblAC_Config", AC_General.conexionGlobal);
        }

        /// <summary>
        /// Returns the highest COD_MON, the first row of the descending sort, not a count. For
        /// codes 1, 2 and 5 it returns 5. An empty table makes Rows[0] throw.
        /// </summary>
        public static int ConsultaNumeroDeMonedas(DbConnection conexion)
        {
            DataTable tabla = ComponentesNetGeneral.ObtieneDatosParaDataTable("SELECT COD_MON FROM tblMonedas ORDER BY COD_MON DESC", conexion);
            int nuevoIndiceMonedaAInsertar = Convert.ToInt32(tabla.Rows[0]["COD_MON"]);
            return nuevoIndiceMonedaAInsertar;
        }

        /// <summary>
        /// Same pattern: the largest COD_IMP. It throws when tblImpuestos has no rows.
        /// </summary>
        public static int ConsultaNumeroImpuestos(DbConnection conexion)
        {
            DataTable tabla = ComponentesNetGeneral.ObtieneDatosParaDataTable("SELECT COD_IMP FROM tblImpuestos ORDER BY COD_IMP DESC", conexion);
            int nuevoIndiceImpuestosAInsertar = Convert.ToInt32(tabla.Rows[0]["COD_IMP"]);
            return nuevoIndiceImpuestosAInsertar;
        }

        /// <summary>
        /// Same pattern: the largest COD_TIP. It throws when tblTipoVendedor has no rows.
        /// </summary>
        public static int ConsultaNumeroTipoVendedores(DbConnection conexion)
        {
            DataTable tabla = ComponentesNetGeneral.ObtieneDatosParaDataTable("SELECT COD_TIP FROM tblTipoVendedor ORDER BY COD_TIP DESC", conexion);
            int nuevoIndiceTipoVendedoresAInsertar = Convert.ToInt32(tabla.Rows[0]["COD_TIP"]);
            return nuevoIndiceTipoVendedoresAInsertar;
        }

        public static string consulta(string cadena)
        {
            // Se crea un nuevo comando con la cadena que entra por parámetro y se ejecuta el reader.
            DbCommand comando = AC_General.conexionPV.CreateCommand();
            comando.CommandText = cadena;
            // Open throws if the connection is already open. If ExecuteReader throws, Close below
            // is not reached.
            AC_General.conexionPV.Open();
            DbDataReader dr2 = comando.ExecuteReader();
            // Each row overwrites resultadon, so the first column of the last row read is
            // returned. With no rows, null is returned.
            resultadon = null;
            while (dr2.Read())
            {
                string resultado;
                // A DBNull value becomes an empty string through ToString.
                resultado = dr2.GetValue(0).ToString();
                resultadon = resultado;
            }

            AC_General.conexionPV.Close();
            return resultadon;
        }

        /// <summary>
        /// Guarda los cambios realizados por los parametros dados
        /// </summary>
        /// <param name="cadena">La cadena con los parámetros a modificar en el UPDATE</param>
        public static void GuardaCambios(string cadena)
        {
            // An empty string skips the command entirely. Any other text, including null, reaches
            // CommandText.
            if (cadena != "")
            {
                DbCommand comando = AC_General.conexionPV.CreateCommand();
                comando.CommandText = cadena;
                AC_General.conexionPV.Open();
                // Runs the statement through a reader that is never read. Closing the connection
                // on the next line also ends that reader.
                comando.ExecuteReader();
                AC_General.conexionPV.Close();
            }
        }

        public static DataTable ConsultaPaquetes(string sentencia)
        {
            // The caller's SQL is executed exactly as given against conexionGlobal.
            return EvsaNor.ComponentesNetGeneral.ObtieneDatosParaDataTable(sentencia, AC_General.conexionGlobal);
        }

        /// <summary>
        /// Método para hacer seleccionar tabla pasada por cadena
        /// </summary>
        /// <param name="Conexion">Conexion del administrador</param>
        /// <param name="cadena">Cadena que entra por parámetro</param>
        public static void CompruebaBdAdministrador(DbConnection Conexion, string cadena)
        {
            // Nothing is returned. The only result is whether the query runs and every row can be
            // read, or an exception propagates.
            DbCommand comando = Conexion.CreateCommand();
            comando.CommandText = cadena;
            Conexion.Open();
            DbDataReader dr = comando.ExecuteReader();
            while (dr.Read())
            {
                // Each first-column value is read and discarded.
                dr.GetValue(0).ToString();
            }
            Conexion.Close();
        }
    }
}
