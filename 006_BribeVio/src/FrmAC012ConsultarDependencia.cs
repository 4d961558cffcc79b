/*
 * Lets the user pick a dependency from a drop-down and open its stock, client-balance or
 * supplier-balance query against that dependency's own database. On load, ConstruirForms fills the
 * combo. Each of the three query buttons goes through ConexionDependencia. When nothing is
 * selected it warns and returns null. Otherwise it reads the Conexion column of tblac_Dependencias
 * over the global connection and builds a DSN connection from the row at the selected index. That
 * connection is handed to the matching ConstruirForms builder, which opens the query form.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Drawing;
using System.Windows.Forms;
using EvsaNor;

namespace BribeVio
{
    /// <summary>
    /// Consultar una dependencia (según ConstruirForms.CargaFrmConsultarDependencia):
    /// se elige la sucursal y se consultan sus existencias o los saldos de sus clientes y proveedores.
    /// </summary>
    public class FrmAC012ConsultarDependencia : Form
    {
        private Label lblDependencia;
        private ComboBox cmbDependencia;
        private Button btnExistencias;
        private Button btnSaldoClientes;
        private Button btnSaldoProveedores;
        private Button btnSalir;

        public FrmAC012ConsultarDependencia()
        {
            InitializeComponent();
        }

        private void FrmAC012ConsultarDependencia_Load(object sender, EventArgs e)
        {
            ConstruirForms.CargaFrmConsultarDependencia(cmbDependencia);
        }

        /// <summary>
        /// El combo sigue el orden de tblac_Dependencias: su DSN es el Conexion del mismo renglón.
        /// </summary>
        private DbConnection ConexionDependencia()
        {
            // SelectedIndex is -1 when no item is chosen; each caller treats the null return as
            // doing nothing.
            if (cmbDependencia.SelectedIndex < 0)
            {
                MessageBox.Show("Seleccione una dependencia", "AC", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return null;
            }
            DataTable dependencias = ComponentesNetGeneral.ObtieneDatosParaDataTable("SELECT Conexion FROM tblac_Dependencias", AC_General.conexionGlobal);
            // The selected index doubles as the row index: picking the third item (index 2) reads
            // Conexion from row 2 and passes "DSN=" followed by that value.
            return AC_General.CreaConexion("DSN=" + dependencias.Rows[cmbDependencia.SelectedIndex]["Conexion"]);
        }

        private void btnExistencias_Click(object sender, EventArgs e)
        {
            DbConnection conexion = ConexionDependencia();
            if (conexion != null) ConstruirForms.ConstruyeFrmConsultarExistencias(conexion);
        }

        private void btnSaldoClientes_Click(object sender, EventArgs e)
        {
            DbConnection conexion = ConexionDependencia();
            if (conexion != null) ConstruirForms.ConstruyeFrmConsultarSaldoDeClientes(conexion);
        }

        private void btnSaldoProveedores_Click(object sender, EventArgs e)
        {
            DbConnection conexion = ConexionDependencia();
            if (conexion != null) ConstruirForms.ConstruyeFrmConsultarSaldoDeProveedores(conexion);
        }

        private void btnSalir_Click(object sender, EventArgs e)
        {
            Close();
        }

        private Button Boton(string nombre, string texto, int renglon, EventHandler clic)
        {
            // The fourth argument steps by 55 per row, giving 65, 120, 175 and 230 for rows 0 to
            // 3; every other value is the same for all four buttons.
            return FrmACDisenio.Boton(this, nombre, texto, 70, 65 + renglon * 55, clic, 300, 45);
        }

        /// <summary>
        /// Setting CancelButton makes Escape raise the Salir click, so this form closes with Escape
        /// without a KeyDown handler.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.lblDependencia = new Label();
            this.lblDependencia.Location = new Point(20, 23);
            this.lblDependencia.Size = new Size(100, 20);
            this.lblDependencia.Text = "Dependencia:";
            this.cmbDependencia = new ComboBox();
            this.cmbDependencia.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbDependencia.Location = new Point(125, 20);
            this.cmbDependencia.Name = "cmbDependencia";
            this.cmbDependencia.Size = new Size(290, 21);
            this.Controls.Add(this.lblDependencia);
            this.Controls.Add(this.cmbDependencia);
            this.btnExistencias = Boton("btnExistencias", "Consultar existencias", 0, new EventHandler(this.btnExistencias_Click));
            this.btnSaldoClientes = Boton("btnSaldoClientes", "Consultar saldo de clientes", 1, new EventHandler(this.btnSaldoClientes_Click));
            this.btnSaldoProveedores = Boton("btnSaldoProveedores", "Consultar saldo de proveedores", 2, new EventHandler(this.btnSaldoProveedores_Click));
            this.btnSalir = Boton("btnSalir", "Salir", 3, new EventHandler(this.btnSalir_Click));
            this.CancelButton = this.btnSalir;
            this.ClientSize = new Size(440, 290);
            this.Name = "FrmAC012ConsultarDependencia";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Consultar dependencia";
            this.Load += new EventHandler(this.FrmAC012ConsultarDependencia_Load);
            this.ResumeLayout(false);
        }
    }
}
