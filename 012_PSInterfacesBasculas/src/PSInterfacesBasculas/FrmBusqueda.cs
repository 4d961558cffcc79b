using System.Data.Common;
using EvsaNor;
using PS_VariablesGlobales;

namespace PSInterfacesBasculas
{
    /// <summary>
    /// La búsqueda es la de EvsaNor (misma llamada: sentencia y conexión). Aquella abre y cierra la
    /// conexión ella misma, así que se le entrega cerrada; el código elegido queda en
    /// Globales.sCodigoSeleccionado ("" si no se eligió ninguno).
    /// </summary>
    public class FrmBusqueda : EvsaNor.FrmBusqueda
    {
        public FrmBusqueda(string sentencia, DbConnection conexionBD) : base(sentencia, conexionBD)
        {
            conexionBD.Close();
            FormClosed += delegate { Globales.sCodigoSeleccionado = ComponentesNetGeneral.idBusqueda; };
        }
    }
}
