/*
 * Lets the user pick a dependency and open its catalogs. On load, CargaFrmAccederADependencia
 * fills both combos and sets which catalog buttons are enabled. The disabled base-data combo
 * follows the dependency combo by index. Each catalog button first checks that a base is chosen,
 * then opens a new ODBC connection "DSN=" plus that name and hands it to a ConstruirForms method.
 * OC y traspasos also copies the dependency name and branch code into static fields of
 * FrmAC036OCyTraspasos before opening it.
 */
using System;
using System.Data.Common;
using System.Drawing;
using System.Windows.Forms;

namespace BribeVio
{
    /// <summary>
    /// Acceder a una dependencia (según ConstruirForms.CargaFrmAccederADependencia):
    /// se elige la sucursal y su DSN, y cada botón abre el catálogo de esa base; tblAC_Config.Cen_* enciende
    /// los botones de lo que está centralizado.
    /// </summary>
    public class FrmAC003AccederADependencia : Form
    {
        private Label lblDependencia;
        private Label lblBaseDatos;
        private ComboBox cmbDependencia;
        private ComboBox cmbBaseDatos;
        private Button btnParametros;
        private Button btnClientes;
        private Button btnAlmacenes;
        private Button btnMonedas;
        private Button btnUsuarios;
        private Button btnVendedores;
        private Button btnFolios;
        private Button btnImpuestos;
        private Button btnOCyTraspasos;
        private Button btnSalir;

        public FrmAC003AccederADependencia()
        {
            InitializeComponent();
        }

        private void FrmAC003AccederADependencia_Load(object sender, EventArgs e)
        {
            ConstruirForms.CargaFrmAccederADependencia(cmbDependencia, cmbBaseDatos, btnParametros, btnClientes, btnAlmacenes, btnMonedas,
                btnUsuarios, btnVendedores, btnFolios, btnImpuestos);
        }

        private void cmbDependencia_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Los dos combos vienen de la misma tabla: la base de datos es la de la misma sucursal.
            cmbBaseDatos.SelectedIndex = cmbDependencia.SelectedIndex;
        }

        /// <summary>
        /// Conexión ODBC a la base de la dependencia elegida.
        /// </summary>
        private DbConnection ConexionDependencia()
        {
            // Each click builds a new connection object from the DSN name shown in the combo.
            return AC_General.CreaConexion("DSN=" + cmbBaseDatos.Text);
        }

        private bool HayDependencia()
        {
            // The text is empty while no dependency has been picked, because the base combo is
            // only set through the dependency combo.
            if (cmbBaseDatos.Text == "")
            {
                MessageBox.Show("Seleccione una dependencia", "AC", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            return true;
        }

        private void btnParametros_Click(object sender, EventArgs e)
        {
            if (HayDependencia()) ConstruirForms.ConstruyeFrmParametrosDeEmpresa(ConexionDependencia());
        }

        private void btnClientes_Click(object sender, EventArgs e)
        {
            if (HayDependencia()) ConstruirForms.ConstruyeFrmParametrosClientes(ConexionDependencia());
        }

        private void btnAlmacenes_Click(object sender, EventArgs e)
        {
            if (HayDependencia()) ConstruirForms.ConstruyeFrmAlmacenes(ConexionDependencia());
        }

        private void btnMonedas_Click(object sender, EventArgs e)
        {
            if (HayDependencia()) ConstruirForms.ConstruyeFrmMonedas(ConexionDependencia());
        }

        private void btnUsuarios_Click(object sender, EventArgs e)
        {
            if (HayDependencia()) ConstruirForms.ConstruyeFrmParametrosUsuarios(ConexionDependencia());
        }

        private void btnVendedores_Click(object sender, EventArgs e)
        {
            if (HayDependencia()) ConstruirForms.ConstruyeFrmVendedores(ConexionDependencia());
        }

        private void btnFolios_Click(object sender, EventArgs e)
        {
            if (HayDependencia()) ConstruirForms.ConstruyeFrmFolios(ConexionDependencia());
        }

        private void btnImpuestos_Click(object sender, EventArgs e)
        {
            if (HayDependencia()) ConstruirForms.ConstruyeFrmImpuestos(ConexionDependencia());
        }

        /// <summary>
        /// Órdenes de compra y traspasos (FrmAC036) con la dependencia elegida.
        /// </summary>
        private void btnOCyTraspasos_Click(object sender, EventArgs e)
        {
            if (!HayDependencia()) return;
            FrmAC036OCyTraspasos.Dependencia = cmbDependencia.Text;
            // TablaDependenciaOCyTC is read by the same index, so its rows must be in the combo's
            // order.
            FrmAC036OCyTraspasos.IdSucursalDep = AC_General.TablaDependenciaOCyTC.Rows[cmbDependencia.SelectedIndex]["COD_SUCU"].ToString();
            // The statics are set before loading, so the order screen opens with this dependency
            // and branch.
            ConstruirForms.CargaFrmOCyTraspasos(ConexionDependencia());
        }

        private void btnSalir_Click(object sender, EventArgs e)
        {
            Close();
        }

        private Button Boton(string nombre, string texto, int renglon, int columna, EventHandler clic)
        {
            // There are five rows and two columns, 220 by 65 apart. For example, row 4, column 1
            // gives x 240 and y 360.
            return FrmACDisenio.Boton(this, nombre, texto, 20 + columna * 220, 100 + renglon * 65, clic, 200, 50);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.lblDependencia = new Label();
            this.lblDependencia.Location = new Point(20, 23);
            this.lblDependencia.Size = new Size(110, 20);
            this.lblDependencia.Text = "Dependencia:";
            this.cmbDependencia = new ComboBox();
            this.cmbDependencia.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbDependencia.Location = new Point(135, 20);
            this.cmbDependencia.Name = "cmbDependencia";
            this.cmbDependencia.Size = new Size(305, 21);
            this.cmbDependencia.SelectedIndexChanged += new EventHandler(this.cmbDependencia_SelectedIndexChanged);
            this.lblBaseDatos = new Label();
            this.lblBaseDatos.Location = new Point(20, 58);
            this.lblBaseDatos.Size = new Size(110, 20);
            this.lblBaseDatos.Text = "Base de datos:";
            this.cmbBaseDatos = new ComboBox();
            this.cmbBaseDatos.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbBaseDatos.Enabled = false;
            this.cmbBaseDatos.Location = new Point(135, 55);
            this.cmbBaseDatos.Name = "cmbBaseDatos";
            this.cmbBaseDatos.Size = new Size(305, 21);
            this.Controls.Add(this.lblDependencia);
            this.Controls.Add(this.cmbDependencia);
            this.Controls.Add(this.lblBaseDatos);
            this.Controls.Add(this.cmbBaseDatos);
            this.btnParametros = Boton("btnParametros", "Parámetros de empresa", 0, 0, new EventHandler(this.btnParametros_Click));
            this.btnClientes = Boton("btnClientes", "Clientes", 0, 1, new EventHandler(this.btnClientes_Click));
            this.btnAlmacenes = Boton("btnAlmacenes", "Almacenes", 1, 0, new EventHandler(this.btnAlmacenes_Click));
            this.btnMonedas = Boton("btnMonedas", "Monedas", 1, 1, new EventHandler(this.btnMonedas_Click));
            this.btnUsuarios = Boton("btnUsuarios", "Usuarios", 2, 0, new EventHandler(this.btnUsuarios_Click));
            this.btnVendedores = Boton("btnVendedores", "Vendedores", 2, 1, new EventHandler(this.btnVendedores_Click));
            this.btnFolios = Boton("btnFolios", "Folios", 3, 0, new EventHandler(this.btnFolios_Click));
            this.btnImpuestos = Boton("btnImpuestos", "Impuestos", 3, 1, new EventHandler(this.btnImpuestos_Click));
            this.btnOCyTraspasos = Boton("btnOCyTraspasos", "OC y traspasos", 4, 0, new EventHandler(this.btnOCyTraspasos_Click));
            this.btnSalir = Boton("btnSalir", "Salir", 4, 1, new EventHandler(this.btnSalir_Click));
            this.CancelButton = this.btnSalir;
            this.ClientSize = new Size(460, 430);
            this.Name = "FrmAC003AccederADependencia";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Acceder a dependencia";
            this.Load += new EventHandler(this.FrmAC003AccederADependencia_Load);
            this.ResumeLayout(false);
        }
    }
}
