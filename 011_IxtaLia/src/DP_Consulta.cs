using System;
using System.Data;
using System.Data.Common;
using EvsaNor;

namespace IxtaLia
{
    /// <summary>
    /// Consultas a la BD de la dependencia y a la de la administración, y los valores de la configuración que
    /// lee FrmDP003 (según sus llamadas).
    /// </summary>
    public static class DP_Consulta
    {
        //tbldp_config
        public static string NotaVenta, Factura, Pedidos, AuxCaja, Cartera, almancen;
        public static string ConAdministrador, ConBDlocal, Ruta, WebS, sAlmacen;

        //tbldp_disparador
        public static bool PEvento, CerrarAplicacion, CorteFinal, CorteParcial, PTiempo, PDia, PSemana;
        public static string PorTiempo = "", PorDia = "", PorSemana = "";

        static readonly string[] dias = { "Lunes", "Martes", "Miércoles", "Jueves", "Viernes", "Sábado", "Domingo" };

        /// <summary>
        /// Primer dato del resultado en la BD de la dependencia ("" sin renglones).
        /// </summary>
        public static string consulta(string sentencia)
        {
            return ComponentesNetGeneral.BuscaRegistroConVariasCondiciones(sentencia, DP_General.conexionGlobal);
        }

        /// <summary>
        /// Primer dato del resultado en la BD de la administración central.
        /// </summary>
        public static string consultaAC(string sentencia)
        {
            return ComponentesNetGeneral.BuscaRegistroConVariasCondiciones(sentencia, DP_General.ConexiondeAdministrador());
        }

        /// <summary>
        /// La configuración y el disparador son de un solo renglón (se actualizan sin WHERE): si falta, se crea vacío.
        /// </summary>
        public static void verificación()
        {
            if (consulta("SELECT COUNT(*) FROM tbldp_config") == "0")
                ComponentesNetGeneral.FunicionEjecucion("INSERT INTO tbldp_config (Enviar_NVE) VALUES (0)", DP_General.conexionGlobal);
            if (consulta("SELECT COUNT(*) FROM tbldp_disparador") == "0")
                ComponentesNetGeneral.FunicionEjecucion("INSERT INTO tbldp_disparador (EventoPV) VALUES (0)", DP_General.conexionGlobal);
        }

        /// <summary>
        /// Lee el renglón de tbldp_config (en el orden de columnas de FrmDP003).
        /// </summary>
        public static void busca(string sentencia)
        {
            DataTable tabla = ComponentesNetGeneral.ObtieneDatosParaDataTable(sentencia, DP_General.conexionGlobal);
            if (tabla.Rows.Count == 0)
                return;
            DataRow r = tabla.Rows[0];
            NotaVenta = r[0].ToString();
            Factura = r[1].ToString();
            Pedidos = r[2].ToString();
            AuxCaja = r[3].ToString();
            Cartera = r[4].ToString();
            almancen = r[5].ToString();
            ConAdministrador = r[6].ToString();
            ConBDlocal = r[7].ToString();
            Ruta = r[8] == DBNull.Value ? null : r[8].ToString();
            WebS = r[9].ToString();
            sAlmacen = r[10].ToString();
        }

        /// <summary>
        /// Lee el renglón de tbldp_disparador (EventoPV, PorTiempo, PorDia, PorSemana, EnLinea): EventoPV 1 corte
        /// parcial, 2 corte final, 3 al cerrar la aplicación; PorTiempo minutos; PorDia la hora (diario o de la
        /// semana); PorSemana el día 1 a 7.
        /// </summary>
        public static void Disparador(string sentencia)
        {
            DataTable tabla = ComponentesNetGeneral.ObtieneDatosParaDataTable(sentencia, DP_General.conexionGlobal);
            if (tabla.Rows.Count == 0)
                return;
            DataRow r = tabla.Rows[0];
            int evento = Convert.ToInt32(r[0]);
            PorTiempo = r[1].ToString();
            PorDia = r[2].ToString();
            PorSemana = r[3].ToString();
            PEvento = evento > 0;
            CorteParcial = evento == 1;
            CorteFinal = evento == 2;
            CerrarAplicacion = evento == 3;
            PTiempo = Convert.ToInt32(r[1]) > 0;
            PSemana = Convert.ToInt32(r[3]) > 0;
            PDia = !PEvento && !PTiempo && !PSemana && TimeSpan.Parse(PorDia) != TimeSpan.Zero;
        }

        public static bool convierte(string valor)
        {
            return valor == "1";
        }

        public static string CambioANumero(bool valor)
        {
            return valor ? "1" : "0";
        }

        /// <summary>
        /// Nombre del día (Lunes...Domingo) al número que guarda PorSemana (1 a 7; "0" si no es un día).
        /// </summary>
        public static string Dia(string nombreDia)
        {
            return (Array.IndexOf(dias, nombreDia) + 1).ToString();
        }

        /// <summary>
        /// Número de PorSemana (1 a 7) al nombre del día; "" para cualquier otro.
        /// </summary>
        public static string Dia1(string porSemana)
        {
            int dia;
            if (int.TryParse(porSemana, out dia) && dia >= 1 && dia <= 7)
                return dias[dia - 1];
            return "";
        }

        /// <summary>
        /// Corre la sentencia de comprobación en la conexión: si la base no tiene sus tablas, falla.
        /// </summary>
        public static void CompruebaBdAdministrador(DbConnection conexion, string sentencia)
        {
            ComponentesNetGeneral.CuentaRegistroConVariasCondiciones(sentencia, conexion);
        }

        /// <summary>
        /// Nombre de la base de datos detrás de la conexión.
        /// </summary>
        public static string nombreBaseDatos(DbConnection conexion)
        {
            conexion.Open();
            string nombre = conexion.Database;
            conexion.Close();
            return nombre;
        }
    }
}
