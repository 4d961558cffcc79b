/*
 * Runs SQL text against the database named by Globales.sCadenaDeConexionBD and
 * Globales.bytManejadorBD. Each method opens its own connection through Conexiones and closes it
 * before returning, so no connection is kept between calls. Results come back as a DataTable, as
 * one string value, or as the code the user picks in a FrmBusqueda dialog.
 */
using System.Data;
using System.Data.SqlClient;
using PS_Conexiones;
using System.Data.Common;
using PS_VariablesGlobales;

namespace PSInterfacesBasculas.BaseDatos
{
    class clsBaseDatos
    {
        public   DataTable dtBusca(string sentencia)
        {
            DataTable TablaDestino;
            DbConnection conexion = null;

            conexion = Conexiones.Conexion(Globales.sCadenaDeConexionBD, Globales.bytManejadorBD);
            TablaDestino = Conexiones.DevuelveDataTable(conexion, sentencia);
            conexion.Close();
            
            return TablaDestino;
        }

        public   string sBusca(string sentencia)
        {
            string valor;
            DbConnection conexion = null;

            conexion = Conexiones.Conexion(Globales.sCadenaDeConexionBD, Globales.bytManejadorBD);
            valor = Conexiones.DevuelveValorConSentencia(conexion, sentencia);
            conexion.Close();

            return valor;
        }

        public   string sCuadroBusca(string sentencia)
        {
            string valor;
            DbConnection conexion = null;

            conexion = Conexiones.Conexion(Globales.sCadenaDeConexionBD, Globales.bytManejadorBD);

            FrmBusqueda busqueda = new FrmBusqueda(sentencia, conexion);
            busqueda.ShowDialog();
            // The dialog returns its choice only through the shared global, not as a return value,
            // so this read has to come after ShowDialog returns.
            valor = Globales.sCodigoSeleccionado;

            conexion.Close();

            return valor;
        }



    }
}
