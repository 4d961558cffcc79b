using System.Data.Common;
using System.Windows.Forms;
using EvsaNor;

namespace PS_Recodificar
{
    /// <summary>
    /// La búsqueda de artículos es la de EvsaNor (misma llamada: sentencia y conexión). Aquella abre y
    /// cierra la conexión ella misma, así que se le entrega cerrada y se devuelve abierta a frmActualiza;
    /// el código elegido queda en frmActualiza.sCodActual. Con tiempo aire (TA_ACT) aquella lee la
    /// descripción como Nombre, así que la columna Descripción de la sentencia se le entrega con ese nombre.
    /// </summary>
    public class FrmBusqueda : EvsaNor.FrmBusqueda
    {
        public FrmBusqueda(string sentencia, DbConnection conexionBD) : base(sentencia.Replace("AS Descripción", "AS Nombre"), conexionBD)
        {
            conexionBD.Close();
            FormClosed += delegate
            {
                conexionBD.Open();
                if (ComponentesNetGeneral.idBusqueda != "")
                    frmActualiza.sCodActual = ComponentesNetGeneral.idBusqueda;
            };
        }
    }
}
