using System;

namespace PS_BaseDatos
{
    // Biblioteca propia del fabricante (PS_BaseDatos), escrita desde sus llamadas: la fecha como
    // literal SQL según el manejador (2 OleDb/Jet, 3 SqlClient, 4 ODBC), como PS_Formatos.GenerarFecha.
    public interface clsFormato
    {
        string GenerarFecha(DateTime fecha, byte manejador);
    }

    public class clsFormatoClass : clsFormato
    {
        public string GenerarFecha(DateTime fecha, byte manejador)
        {
            if (manejador == 2)
                return "#" + fecha.ToString("yyyy/MM/dd", System.Globalization.CultureInfo.InvariantCulture) + "#";
            if (manejador == 4)
                return "'" + fecha.ToString("yyyy-MM-dd") + "'";
            return "'" + fecha.ToString("yyyyMMdd") + "'";
        }
    }
}
