/*
 * Links each branch to the DSN of its database, the DSN of its DP and a blocked flag. Selecting a
 * branch stores its COD_SUCU in idSucursal, clears the three values and asks
 * DespliegaFrmAC030Dependencia to fill them. Grabar and Eliminar act only on idSucursal. On Load,
 * the branch and DSN combos are filled.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace BribeVio
{
    /// <summary>
    /// Dependencias (según ConstruirForms.CargaFrmDependencia,
    /// AC_DespliegaDatos.DespliegaFrmAC030Dependencia, AC_Guardar.GuardaFrmAC030Dependencia y
    /// AC_Borrar.EliminaDependencia): a cada sucursal le toca el DSN de su base y el de su DP, y si está bloqueada.
    /// </summary>
    public class FrmAC030Dependencia : Form
    {
        /// <summary>
        /// idSucursal stays empty until a branch is picked; Grabar and Eliminar send whatever it
        /// holds.
        /// </summary>
        private string idSucursal = "";

        private ComboBox cmbSucursal;
        private ComboBox cmbConexion;
        private ComboBox cmbConexionDP;
        private CheckBox chkEstatus;
        private Button btnGrabar;
        private Button btnBorrar;
        private Button btnSalir;

        public FrmAC030Dependencia()
        {
            InitializeComponent();
        }

        private void FrmAC030Dependencia_Load(object sender, EventArgs e)
        {
            ConstruirForms.CargaFrmDependencia(cmbSucursal, cmbConexion, cmbConexionDP);
            // La sucursal se eligió antes de llenar los DSN: se despliega otra vez con los combos llenos.
            if (cmbSucursal.SelectedIndex >= 0)
                cmbSucursal_SelectedIndexChanged(sender, e);
        }

        private void cmbSucursal_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Los renglones del combo son los de la tabla que lo llenó, en el mismo orden.
            idSucursal = ConstruirForms.tablaDeDatos.Rows[cmbSucursal.SelectedIndex]["COD_SUCU"].ToString();
            // The values are cleared before the display call, so a branch with nothing stored does
            // not keep the previous branch's values.
            cmbConexion.SelectedIndex = -1;
            cmbConexionDP.SelectedIndex = -1;
            chkEstatus.Checked = false;
            AC_DespliegaDatos.DespliegaFrmAC030Dependencia(idSucursal, cmbSucursal, cmbConexion, chkEstatus, cmbConexionDP);
        }

        private void btnGrabar_Click(object sender, EventArgs e)
        {
            // The checkbox becomes 1 when blocked and 0 otherwise. The combos' Text is sent rather
            // than a selected item.
            AC_Guardar.GuardaFrmAC030Dependencia(idSucursal, cmbConexion.Text, Convert.ToInt32(chkEstatus.Checked), cmbConexionDP.Text);
        }

        private void btnBorrar_Click(object sender, EventArgs e)
        {
            AC_Borrar.EliminaDependencia(idSucursal);
            // Only the DSN fields and the status are cleared; the branch stays selected, so
            // idSucursal still names it.
            cmbConexion.SelectedIndex = -1;
            cmbConexionDP.SelectedIndex = -1;
            chkEstatus.Checked = false;
        }

        private void btnSalir_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.cmbSucursal = FrmACDisenio.Campo<ComboBox>(this, "cmbSucursal", "Sucursal:", 20, 20, 250);
            this.cmbSucursal.SelectedIndexChanged += new EventHandler(this.cmbSucursal_SelectedIndexChanged);
            this.cmbConexion = FrmACDisenio.Campo<ComboBox>(this, "cmbConexion", "Base de datos (DSN):", 20, 55, 250);
            this.cmbConexionDP = FrmACDisenio.Campo<ComboBox>(this, "cmbConexionDP", "Base de la DP (DSN):", 20, 90, 250);
            this.chkEstatus = FrmACDisenio.Campo<CheckBox>(this, "chkEstatus", null, 175, 125, 250);
            this.chkEstatus.Text = "Bloqueada (no envía ni recibe)";
            this.btnGrabar = FrmACDisenio.Boton(this, "btnGrabar", "Grabar", 140, 170, new EventHandler(this.btnGrabar_Click));
            this.btnBorrar = FrmACDisenio.Boton(this, "btnBorrar", "Eliminar", 235, 170, new EventHandler(this.btnBorrar_Click));
            this.btnSalir = FrmACDisenio.Boton(this, "btnSalir", "Salir", 330, 170, new EventHandler(this.btnSalir_Click));
            this.CancelButton = this.btnSalir;
            this.ClientSize = new Size(450, 225);
            this.Name = "FrmAC030Dependencia";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Dependencias";
            this.Load += new EventHandler(this.FrmAC030Dependencia_Load);
            this.ResumeLayout(false);
        }
    }
}
