using System;
using System.Data.Common;

namespace BribeVio
{
    partial class AC_creaXML
    {
        // Falta en el primer commit (el armado del paquete de actualización); se escribe con el trabajo
        // de enviar paquetes (FrmAC018).
        public static void crear(DbConnection conexion)
        {
            throw new NotImplementedException("AC_creaXML.crear");
        }
    }
}
