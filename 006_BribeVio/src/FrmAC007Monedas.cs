/*
 * Maintains a currency and its denominations. Load fills the code box and the grid, and leaving
 * the code box counts the matching rows in tblMonedas and passes the count to the display helper;
 * Buscar loads a picked code through that same handler. Saving checks four text boxes, commits any
 * open grid edit, passes the grid with a numeric code and exchange rate to the save helper, then
 * clears the form.
 */
using System;
using System.Data.Common;
using System.Drawing;
using System.Windows.Forms;

namespace BribeVio
{
    /// <summary>
    /// Monedas y sus denominaciones en una dependencia (según
    /// ConstruirForms.cargaFrmMonedas, AC_DespliegaDatos.DespliegaFrmAC007Monedas, AC_Guardar.GuardaFrmAC007Monedas,
    /// AC_Borrar.EliminaMonedas y AC_Limpiar.LimpiarFrmAC007Monedas). Las denominaciones van en una rejilla de cinco columnas.
    /// </summary>
    public class FrmAC007Monedas : Form
    {
        private DbConnection conexion;

        private TextBox txtCodigo, txtDescripcion, txtTipoCambio, txtAbreviacion, txtDenominaciones;
        private DataGridView dgvDenominaciones;
        private Button btnNuevo, btnGrabar, btnBorrar, btnBuscar, btnSalir;

        public FrmAC007Monedas(DbConnection conexion)
        {
            this.conexion = conexion;
            InitializeComponent();
        }

        private void FrmAC007Monedas_Load(object sender, EventArgs e)
        {
            ConstruirForms.cargaFrmMonedas(txtCodigo, dgvDenominaciones, conexion);
        }

        private int Existe()
        {
            // Called both when displaying and again at save time, so the save helper gets the
            // count as it stands when Grabar is pressed.
            return Convert.ToInt32(AC_General.Valor(conexion, "SELECT COUNT(*) FROM tblMonedas WHERE COD_MON = ?", txtCodigo.Text));
        }

        private void txtCodigo_Leave(object sender, EventArgs e)
        {
            AC_DespliegaDatos.DespliegaFrmAC007Monedas(Existe(), txtCodigo, txtDescripcion, txtTipoCambio, txtAbreviacion, dgvDenominaciones, conexion);
        }

        private void btnNuevo_Click(object sender, EventArgs e)
        {
            AC_Limpiar.LimpiarFrmAC007Monedas(txtCodigo, txtDescripcion, txtTipoCambio, txtAbreviacion, dgvDenominaciones, conexion, txtDenominaciones);
            // After clearing, focus goes to the description box, not the code box.
            txtDescripcion.Focus();
        }

        private void btnGrabar_Click(object sender, EventArgs e)
        {
            if (txtCodigo.Text != "" && txtDescripcion.Text != "" && txtTipoCambio.Text != "" && txtAbreviacion.Text != "")
            {
                // Commits the cell being edited; without it a value still in the cell editor would
                // be missing from the grid the save helper reads.
                dgvDenominaciones.EndEdit();
                AC_Guardar.GuardaFrmAC007Monedas(Existe(), dgvDenominaciones, Convert.ToInt32(txtCodigo.Text), txtDescripcion.Text, Convert.ToDouble(txtTipoCambio.Text),
                    txtAbreviacion.Text, conexion);
                btnNuevo_Click(sender, e);
            }
            else
                MessageBox.Show("Favor de llenar los campos necesarios.", "AC", MessageBoxButtons.OK);
        }

        private void btnBorrar_Click(object sender, EventArgs e)
        {
            // Deletion uses only the code, then clears the form.
            AC_Borrar.EliminaMonedas(txtCodigo.Text, conexion);
            btnNuevo_Click(sender, e);
        }

        private void btnBuscar_Click(object sender, EventArgs e)
        {
            ConstruirForms.ConstruyeFrmBusqueda("SELECT COD_MON AS Código, DES_MON AS Descripción FROM tblMonedas", true, conexion);
            if (FrmAC035Busqueda.codigoBuscado != "")
            {
                txtCodigo.Text = FrmAC035Busqueda.codigoBuscado;
                // Reuses the Leave handler so a picked code is counted and displayed exactly as a
                // typed one.
                txtCodigo_Leave(sender, e);
            }
        }

        private void btnSalir_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// The grid gets five 90-pixel columns headed 1 to 5 and no new-row line, so rows appear
        /// only when code adds them; the denominations box starts disabled at "1" and the exchange
        /// rate at "0.0000".
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.txtCodigo = FrmACDisenio.Campo<TextBox>(this, "txtCodigo", "Código:", 20, 20, 60);
            this.txtCodigo.Leave += new EventHandler(this.txtCodigo_Leave);
            this.txtDescripcion = FrmACDisenio.Campo<TextBox>(this, "txtDescripcion", "Descripción:", 20, 50, 250);
            this.txtTipoCambio = FrmACDisenio.Campo<TextBox>(this, "txtTipoCambio", "Tipo de cambio:", 20, 80, 100);
            this.txtTipoCambio.Text = "0.0000";
            this.txtAbreviacion = FrmACDisenio.Campo<TextBox>(this, "txtAbreviacion", "Abreviación:", 20, 110, 60);
            this.txtDenominaciones = FrmACDisenio.Campo<TextBox>(this, "txtDenominaciones", "Denominaciones:", 20, 140, 40);
            this.txtDenominaciones.Text = "1";
            this.txtDenominaciones.Enabled = false;
            this.dgvDenominaciones = new DataGridView();
            this.dgvDenominaciones.Name = "dgvDenominaciones";
            this.dgvDenominaciones.Location = new Point(20, 170);
            this.dgvDenominaciones.Size = new Size(470, 120);
            this.dgvDenominaciones.AllowUserToAddRows = false;
            this.dgvDenominaciones.RowHeadersVisible = false;
            for (int i = 1; i <= 5; i++)
                this.dgvDenominaciones.Columns[this.dgvDenominaciones.Columns.Add("colDenominacion" + i, i.ToString())].Width = 90;
            this.Controls.Add(this.dgvDenominaciones);
            this.btnNuevo = FrmACDisenio.Boton(this, "btnNuevo", "Nuevo", 20, 305, new EventHandler(this.btnNuevo_Click));
            this.btnGrabar = FrmACDisenio.Boton(this, "btnGrabar", "Grabar", 115, 305, new EventHandler(this.btnGrabar_Click));
            this.btnBorrar = FrmACDisenio.Boton(this, "btnBorrar", "Eliminar", 210, 305, new EventHandler(this.btnBorrar_Click));
            this.btnBuscar = FrmACDisenio.Boton(this, "btnBuscar", "Buscar", 305, 305, new EventHandler(this.btnBuscar_Click));
            this.btnSalir = FrmACDisenio.Boton(this, "btnSalir", "Salir", 400, 305, new EventHandler(this.btnSalir_Click));
            this.CancelButton = this.btnSalir;
            this.ClientSize = new Size(510, 360);
            this.Name = "FrmAC007Monedas";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Monedas";
            this.Load += new EventHandler(this.FrmAC007Monedas_Load);
            this.ResumeLayout(false);
        }
    }
}
