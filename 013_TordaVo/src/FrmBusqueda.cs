using System;
using System.Windows.Forms;

namespace TordaVo
{
    /// <summary>
    /// Búsqueda de TordaVo sobre la de EvsaNor, con la conexión de clsDAL.
    /// </summary>
    public class FrmBusqueda : EvsaNor.FrmBusqueda
    {
        /// <summary>
        /// Texto con el que se llena el filtro al abrir.
        /// </summary>
        public string strPreBusqueda = string.Empty;

        /// <summary>
        /// Código elegido (vacío si se canceló).
        /// </summary>
        public string strCODIGO
        {
            get { return EvsaNor.ComponentesNetGeneral.idBusqueda; }
        }

        public FrmBusqueda(string strSql) : base(strSql, clsDAL.Conexion())
        {
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            this.Controls.Find("txtFiltro", true)[0].Text = strPreBusqueda;
        }
    }
}
