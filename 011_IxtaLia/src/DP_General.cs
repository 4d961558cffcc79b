using System;
using System.Configuration;
using System.Data.Common;
using System.Windows.Forms;

namespace IxtaLia
{
    /// <summary>
    /// Conexiones y banderas que comparten las pantallas y el armado de paquetes de la dependencia
    /// (según sus llamadas).
    /// </summary>
    public static class DP_General
    {
        //Conexiones: Delfin (lista de empresas), BD de la dependencia (tbldp_*) y BD local del punto de venta
        public static DbConnection conexionD;
        public static DbConnection conexionGlobal;
        public static DbConnection conexionGlobal1;
        public static DbConnection conexionPrueba;

        public static string idEmpresa;

        //Avance del armado del paquete que muestra FrmMensaje: vista = etapa terminada, palomita = etapa enviada
        public static bool palomita, palomita2, palomita3, palomita4, palomita5, palomita6;
        public static bool vista, vista2, vista3, vista4, vista5, vista6;

        /// <summary>
        /// Crea la conexión con el manejador que pide la cadena: Jet por OleDb, DSN por ODBC y las demás por SqlClient.
        /// </summary>
        public static DbConnection CreaConexion(string cadena)
        {
            string manejador;
            if (cadena.StartsWith("Provider=Microsoft.Jet.OLEDB"))
                manejador = "System.Data.OleDb";
            else if (cadena.StartsWith("DSN="))
                manejador = "System.Data.Odbc";
            else
                manejador = "System.Data.SqlClient";
            DbConnection conexion = DbProviderFactories.GetFactory(manejador).CreateConnection();
            conexion.ConnectionString = cadena;
            return conexion;
        }

        /// <summary>
        /// Abre Delfin (cadena del ajuste Delfin) y toma de tblEmpresas la BD de la dependencia (CONX_DP) de la
        /// empresa; la BD local es el DSN de tbldp_config.Cnx_BDLocal.
        /// </summary>
        public static void ConectaBD(string empresa)
        {
            idEmpresa = empresa;
            conexionD = CreaConexion(ConfigurationManager.AppSettings["Delfin"]);
            conexionD.Open();
            string cadenaDP = Convert.ToString(PS_Folios.Conexion.Valor(conexionD, "SELECT CONX_DP FROM tblEmpresas WHERE NUM_EMP = ?", Convert.ToInt32(idEmpresa)));
            conexionD.Close();
            conexionGlobal = CreaConexion(cadenaDP);
            conexionPrueba = CreaConexion(cadenaDP);
            ConexiondeLecturaBD();
        }

        /// <summary>
        /// BD local del punto de venta: "DSN=" + tbldp_config.Cnx_BDLocal ("DSN=" solo cuando no está configurada);
        /// también queda en conexionGlobal1, así cada armado usa la BD local configurada en ese momento.
        /// </summary>
        public static DbConnection ConexiondeLecturaBD()
        {
            conexionGlobal1 = CreaConexion("DSN=" + DP_Consulta.consulta("SELECT Cnx_BDLocal FROM tbldp_config"));
            return conexionGlobal1;
        }

        /// <summary>
        /// BD de la administración central: "DSN=" + tbldp_config.Cnx_Administrador.
        /// </summary>
        public static DbConnection ConexiondeAdministrador()
        {
            return CreaConexion("DSN=" + DP_Consulta.consulta("SELECT Cnx_Administrador FROM tbldp_config"));
        }

        /// <summary>
        /// Conexión al DSN elegido en la configuración, para comprobar que es la base correcta.
        /// </summary>
        public static DbConnection ConexiondepruebaBD(string dsn)
        {
            return CreaConexion("DSN=" + dsn);
        }

        /// <summary>
        /// Solo deja pasar dígitos y la tecla de borrar.
        /// </summary>
        public static void SoloNumeros(KeyPressEventArgs e)
        {
            if (!char.IsDigit(e.KeyChar) && e.KeyChar != (char)Keys.Back)
                e.Handled = true;
        }
    }
}
