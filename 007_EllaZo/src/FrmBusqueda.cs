using System.Data.Common;
using EvsaNor;

namespace EllaZo
{
    /// <summary>
    /// La búsqueda de artículos es la de EvsaNor (misma llamada: sentencia y conexión). Aquella abre y
    /// cierra la conexión ella misma, así que se le entrega cerrada y se devuelve abierta; el código
    /// elegido queda en idSeleccionado ("" si se salió sin elegir).
    /// </summary>
    public class FrmBusqueda : EvsaNor.FrmBusqueda
    {
        public string idSeleccionado = "";

        public FrmBusqueda(string sentencia, DbConnection conexionBD) : base(sentencia, conexionBD)
        {
            conexionBD.Close();
            FormClosed += delegate
            {
                conexionBD.Open();
                idSeleccionado = ComponentesNetGeneral.idBusqueda ?? "";
            };
        }
    }
}
