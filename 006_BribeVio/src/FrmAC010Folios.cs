/*
 * A four-tab editor for code, description and folio records held in tblTipoConcepto, tblConceptos
 * and tblConceptoIE, working on one table per tab. The shared field pestana (1 to 4) records the
 * open tab, and every button and shortcut branches on it to decide which controls it reads. Search
 * and Enter put a code in the tab's code box, count the matching rows and hand that count with all
 * controls to AC_DespliegaDatos. Save checks the tab's required fields before calling AC_Guardar,
 * and delete calls AC_Borrar, each followed by AC_Limpiar. Choosing a movement type runs
 * ValidaCombo, which shows, hides and resets the CFDI, payment-complement and layaway checkboxes
 * from general parameters and the stored concept row.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Data.Common;
using EvsaNor;
using PSRegistros;
using System.IO;

namespace BribeVio
{
    public partial class FrmAC010Folios : Form
    {
        /// <summary>
        /// Connection passed in by the caller and used by every query and helper call on this form.
        /// </summary>
        internal DbConnection conexion;

        /// <summary>
        /// Kept in step with the selected tab by tbcFolios_SelectedIndexChanged; the starting value
        /// 1 matches the designer's SelectedIndex of 0, so actions work before any tab change.
        /// </summary>
        internal int pestana = 1;    // Variable que me indica en que tab estoy
        /// <summary>
        /// Stays empty until Load reads COD_SUCU, so a prefix label built before Load has no branch
        /// part.
        /// </summary>
        internal string codigoSucursal = "";

        /// <summary>
        /// The form uses the given connection for its whole life.
        /// </summary>
        public FrmAC010Folios(DbConnection conexion)
        {
            InitializeComponent();
            // Lets FrmAC010Folios_KeyDown see the F-key shortcuts even while a text box or combo
            // has focus.
            KeyPreview = true;
            this.conexion = conexion;
        }

        #region KeyDown

        /// <summary>
        /// Keyboard counterparts of the buttons: Escape closes, F2 clears, F3 deletes, F6 searches
        /// and F10 saves, each acting on the tab in pestana.
        /// </summary>
        private void FrmAC010Folios_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
                this.Close();

            if (e.KeyCode == Keys.F2)
            {
                // Same clearing that btnNuevo_Click does.
                AC_Limpiar.LimpiarFrmAC010Folios(pestana, txtCodigo, txtDescripcion, txtFolio, txtFolioExtra, chkGeneraArchivo, txtCodigoConceptos, txtDescripcionConceptos, txtFolioConceptos, txtFolioExtraConceptos, cmbTipoMovimientoConceptos, txtCodigoIR, txtDescripcionIR, cmbConceptoIR, txtcodigoSF, txtDescripcionSeriesFacturas, txtFolioSerieFactura, txtFolioExtraSeriesFacturas);
            }

            if (e.KeyCode == Keys.F3)
            {
                // Deletes by the current tab's code and then clears, the same pair of calls as
                // btnBorrar_Click.
                AC_Borrar.EliminaFolios(pestana, txtCodigo.Text, txtCodigoConceptos.Text, txtCodigoIR.Text, txtcodigoSF.Text, this.conexion);
                AC_Limpiar.LimpiarFrmAC010Folios(pestana, txtCodigo, txtDescripcion, txtFolio, txtFolioExtra, chkGeneraArchivo, txtCodigoConceptos, txtDescripcionConceptos, txtFolioConceptos, txtFolioExtraConceptos, cmbTipoMovimientoConceptos, txtCodigoIR, txtDescripcionIR, cmbConceptoIR, txtcodigoSF, txtDescripcionSeriesFacturas, txtFolioSerieFactura, txtFolioExtraSeriesFacturas);
            }

            // A copy of btnBuscar_Click; a change to either search should be made in both.
            if (e.KeyCode == Keys.F6)
            {
                // Number of rows matching the found code; it stays 0 if pestana is outside 1 to 4.
                int s = 0;

                if (pestana == 1)
                {
                    ConstruirForms.ConstruyeFrmBusqueda("SELECT COD_TIP AS Código, DES_TIP AS Descripción, FOL_TIP AS Tipo, FOL_EXTRA AS FOLIO FROM tblTipoConcepto", false, this.conexion);
                    // Assigning Text fires txtCodigo_TextChanged, so the prefix label is updated
                    // before the data is shown.
                    txtCodigo.Text = FrmAC035Busqueda.codigoBuscado;
                    s = ComponentesNetGeneral.CuentaRegistroConVariasCondiciones("SELECT COUNT(*) FROM tblTipoConcepto WHERE COD_TIP = '" + EscapaTexto(txtCodigo.Text) + "'", this.conexion);
                }

                if (pestana == 2)
                {
                    // The search leaves out the FACT, IFIS, PEDI and LIQU movement types; FACT
                    // rows are handled on tab 4.
                    ConstruirForms.ConstruyeFrmBusqueda("SELECT COD_CON, DES_CON, TIP_MOV, FOL_CON FROM tblConceptos WHERE TIP_MOV <> 'FACT' AND TIP_MOV <> 'IFIS' AND TIP_MOV <> 'PEDI' AND TIP_MOV <> 'LIQU'", false, this.conexion);
                    txtCodigoConceptos.Text = FrmAC035Busqueda.codigoBuscado;
                    s = ComponentesNetGeneral.CuentaRegistroConVariasCondiciones("SELECT COUNT(*) FROM tblConceptos WHERE COD_CON = '" + EscapaTexto(txtCodigoConceptos.Text) + "' AND TIP_MOV <> 'FACT' AND TIP_MOV <> 'IFIS' AND TIP_MOV <> 'PEDI' AND TIP_MOV <> 'LIQU'", this.conexion);
                }

                if (pestana == 3)
                {
                    ConstruirForms.ConstruyeFrmBusqueda("SELECT tblConceptoIE.COD_CIE AS Código, tblConceptoIE.DES_CIE AS Descripción, tblConceptos.DES_CON AS 'Ingreso/Egreso' FROM tblConceptoIE INNER JOIN tblConceptos ON tblConceptoIE.COD_CON = tblConceptos.COD_CON", false, this.conexion);
                    txtCodigoIR.Text = FrmAC035Busqueda.codigoBuscado;
                    s = ComponentesNetGeneral.CuentaRegistroConVariasCondiciones("SELECT COUNT(*) FROM tblConceptoIE WHERE COD_CIE = '" + EscapaTexto(txtCodigoIR.Text) + "'", this.conexion);
                }

                if (pestana == 4)
                {
                    ConstruirForms.ConstruyeFrmBusqueda("SELECT COD_CON, DES_CON, FOL_CON, FOL_EXTRA FROM tblConceptos WHERE TIP_MOV = 'FACT'", false, this.conexion);
                    txtcodigoSF.Text = FrmAC035Busqueda.codigoBuscado;
                    s = ComponentesNetGeneral.CuentaRegistroConVariasCondiciones("SELECT COUNT(*) FROM tblConceptos WHERE  COD_CON = '" + EscapaTexto(txtcodigoSF.Text) + "'", this.conexion);
                }

                AC_DespliegaDatos.DespliegaFrmAC010Folios(pestana, s, txtCodigo, txtDescripcion, txtFolio, txtFolioExtra, chkGeneraArchivo, txtCodigoConceptos, txtDescripcionConceptos, txtFolioConceptos, txtFolioExtraConceptos, cmbTipoMovimientoConceptos, txtCodigoIR, txtDescripcionIR, cmbConceptoIR, txtcodigoSF, txtDescripcionSeriesFacturas, txtFolioSerieFactura, txtFolioExtraSeriesFacturas, chkApartados,chkCfdi,chkComplemento, this.conexion);
            }

            if (e.KeyCode == Keys.F10)
            {
                // Reuses the button handler so the keyboard path gets the same per-tab validation.
                btnGrabar_Click(sender, EventArgs.Empty);
            }
        }

        #endregion

        #region Botones

        private void btnSalir_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Opens the search grid for the current tab and puts the chosen code from the static
        /// FrmAC035Busqueda.codigoBuscado into that tab's code box. It then counts rows with that
        /// code and passes the count with all controls to AC_DespliegaDatos.
        /// </summary>
        private void btnBuscar_Click(object sender, EventArgs e)
        {
            int s = 0;

            if (pestana == 1)
            {
                ConstruirForms.ConstruyeFrmBusqueda("SELECT COD_TIP AS Código, DES_TIP AS Descripción, FOL_TIP AS Tipo, FOL_EXTRA AS FOLIO FROM tblTipoConcepto", false, this.conexion);
                txtCodigo.Text = FrmAC035Busqueda.codigoBuscado;
                // EscapaTexto doubles single quotes so the code stays inside the SQL literal.
                s = ComponentesNetGeneral.CuentaRegistroConVariasCondiciones("SELECT COUNT(*) FROM tblTipoConcepto WHERE COD_TIP = '" + EscapaTexto(txtCodigo.Text) + "'", this.conexion);
            }

            if (pestana == 2)
            {
                ConstruirForms.ConstruyeFrmBusqueda("SELECT COD_CON, DES_CON, TIP_MOV, FOL_CON FROM tblConceptos WHERE TIP_MOV <> 'FACT' AND TIP_MOV <> 'IFIS' AND TIP_MOV <> 'PEDI' AND TIP_MOV <> 'LIQU'", false, this.conexion);
                // Setting this box fires txtCodigoConceptos_TextChanged, which rebuilds
                // lblPrefijoConcep.
                txtCodigoConceptos.Text = FrmAC035Busqueda.codigoBuscado;
                s = ComponentesNetGeneral.CuentaRegistroConVariasCondiciones("SELECT COUNT(*) FROM tblConceptos WHERE COD_CON = '" + EscapaTexto(txtCodigoConceptos.Text) + "' AND TIP_MOV <> 'FACT' AND TIP_MOV <> 'IFIS' AND TIP_MOV <> 'PEDI' AND TIP_MOV <> 'LIQU'", this.conexion);
            }

            if (pestana == 3)
            {
                // Tab 3 lists tblConceptoIE joined to tblConceptos so each row shows the
                // description of its linked concept.
                ConstruirForms.ConstruyeFrmBusqueda("SELECT tblConceptoIE.COD_CIE AS Código, tblConceptoIE.DES_CIE AS Descripción, tblConceptos.DES_CON AS 'Ingreso/Egreso' FROM tblConceptoIE INNER JOIN tblConceptos ON tblConceptoIE.COD_CON = tblConceptos.COD_CON", false, this.conexion);
                txtCodigoIR.Text = FrmAC035Busqueda.codigoBuscado;
                s = ComponentesNetGeneral.CuentaRegistroConVariasCondiciones("SELECT COUNT(*) FROM tblConceptoIE WHERE COD_CIE = '" + EscapaTexto(txtCodigoIR.Text) + "'", this.conexion);
            }

            if (pestana == 4)
            {
                // Tab 4 lists only FACT concepts, the invoice series.
                ConstruirForms.ConstruyeFrmBusqueda("SELECT COD_CON, DES_CON, FOL_CON, FOL_EXTRA FROM tblConceptos WHERE TIP_MOV = 'FACT'", false, this.conexion);
                txtcodigoSF.Text = FrmAC035Busqueda.codigoBuscado;
                s = ComponentesNetGeneral.CuentaRegistroConVariasCondiciones("SELECT COUNT(*) FROM tblConceptos WHERE  COD_CON = '" + EscapaTexto(txtcodigoSF.Text) + "'", this.conexion);
            }

            // Runs for every tab with the count from above; a count of 0 means the code was not
            // found in the queried table.
            AC_DespliegaDatos.DespliegaFrmAC010Folios(pestana, s, txtCodigo, txtDescripcion, txtFolio, txtFolioExtra, chkGeneraArchivo, txtCodigoConceptos, txtDescripcionConceptos, txtFolioConceptos, txtFolioExtraConceptos, cmbTipoMovimientoConceptos, txtCodigoIR, txtDescripcionIR, cmbConceptoIR, txtcodigoSF, txtDescripcionSeriesFacturas, txtFolioSerieFactura, txtFolioExtraSeriesFacturas, chkApartados, chkCfdi, chkComplemento, this.conexion);
        }
        private void FrmAC010Folios_Load(object sender, EventArgs e)
        {
            // Fills the movement-type and income/withdrawal combos before the user can choose from
            // them.
            ConstruirForms.cargaFrmFolios(cmbTipoMovimientoConceptos, cmbConceptoIR, this.conexion);
            // The branch code that the three TextChanged handlers put in front of the typed code.
            this.codigoSucursal = ComponentesNetGeneral.BuscaRegistroConVariasCondiciones("SELECT COD_SUCU FROM tblParametrosGenerales;", conexion);
        }

        /// <summary>
        /// Maps the selected tab page to pestana 1 to 4. Delete is disabled only on the general
        /// folios tab.
        /// </summary>
        private void tbcFolios_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (tbcFolios.SelectedTab == tbpFoliosGenerales)
            {
                pestana = 1;
                btnBorrar.Enabled = false;
            }
            if (tbcFolios.SelectedTab == tbpConceptos)
            {
                pestana = 2;
                btnBorrar.Enabled = true;
            }
            if (tbcFolios.SelectedTab == tbpIngresosRetiros)
            {
                pestana = 3;
                btnBorrar.Enabled = true;
            }
            if (tbcFolios.SelectedTab == tbpSeriesFactura)
            {
                pestana = 4;
                btnBorrar.Enabled = true;
            }
        }

        /// <summary>
        /// Clears the controls through AC_Limpiar, passing pestana so the helper knows the current
        /// tab.
        /// </summary>
        private void btnNuevo_Click(object sender, EventArgs e)
        {
            AC_Limpiar.LimpiarFrmAC010Folios(pestana, txtCodigo, txtDescripcion, txtFolio, txtFolioExtra, chkGeneraArchivo, txtCodigoConceptos, txtDescripcionConceptos, txtFolioConceptos, txtFolioExtraConceptos, cmbTipoMovimientoConceptos, txtCodigoIR, txtDescripcionIR, cmbConceptoIR, txtcodigoSF, txtDescripcionSeriesFacturas, txtFolioSerieFactura, txtFolioExtraSeriesFacturas);
        }

        /// <summary>
        /// Each tab has its own required fields, and a field counts as filled when its Text is not
        /// exactly "", so blanks of only spaces pass. Every AC_Guardar call gets all controls'
        /// values, and on success the tab is cleared.
        /// </summary>
        private void btnGrabar_Click(object sender, EventArgs e)
        {
            if (pestana == 1)
            {
                if ((txtCodigo.Text != "") && (txtDescripcion.Text != "") && (txtFolio.Text != "") && (txtFolioExtra.Text != ""))
                {
                    AC_Guardar.GuardaFrmAC010Folios(pestana, txtCodigo.Text, txtDescripcion.Text, txtFolio.Text, txtFolioExtra.Text, chkGeneraArchivo.Checked, txtCodigoConceptos.Text, txtDescripcionConceptos.Text, txtFolioConceptos.Text, txtFolioExtraConceptos.Text, cmbTipoMovimientoConceptos.ValueMember.ToString(), txtCodigoIR.Text, txtDescripcionIR.Text, cmbConceptoIR.ValueMember.ToString(), txtcodigoSF.Text, txtDescripcionSeriesFacturas.Text, txtFolioSerieFactura.Text, txtFolioExtraSeriesFacturas.Text, chkApartados.Checked, chkCfdi.Checked, chkComplemento.Checked, false, this.conexion);
                    AC_Limpiar.LimpiarFrmAC010Folios(pestana, txtCodigo, txtDescripcion, txtFolio, txtFolioExtra, chkGeneraArchivo, txtCodigoConceptos, txtDescripcionConceptos, txtFolioConceptos, txtFolioExtraConceptos, cmbTipoMovimientoConceptos, txtCodigoIR, txtDescripcionIR, cmbConceptoIR, txtcodigoSF, txtDescripcionSeriesFacturas, txtFolioSerieFactura, txtFolioExtraSeriesFacturas);
                }
                else
                {
                    MessageBox.Show("Favor de llenar los campos necesarios.", "AC", MessageBoxButtons.OK);                    
                }
            }

            if (pestana == 2)
            {
                if ((txtCodigoConceptos.Text != "") && (txtDescripcionConceptos.Text != "") && (txtFolioConceptos.Text != "") && (txtFolioExtraConceptos.Text != ""))
                {
                    // Reloaded so the chosen row's COD_TIP can be read by the combo's position
                    // instead of from ValueMember.
                    DataTable tabla = ComponentesNetGeneral.ObtieneDatosParaDataTable("SELECT COD_TIP,DES_TIP FROM tblTipoConcepto WHERE COD_TIP NOT IN('FACT','IFIS','PEDI','LIQU') ORDER BY COD_TIP", this.conexion);

                    // Works only while the combo lists these same rows in the same order. A
                    // SelectedIndex of -1 (nothing chosen) or past the row count throws; for
                    // example, SelectedIndex 2 takes COD_TIP from the third row in COD_TIP order.
                    AC_Guardar.GuardaFrmAC010Folios(pestana, txtCodigo.Text, txtDescripcion.Text, txtFolio.Text, txtFolioExtra.Text, chkGeneraArchivo.Checked, txtCodigoConceptos.Text, txtDescripcionConceptos.Text, txtFolioConceptos.Text, txtFolioExtraConceptos.Text, tabla.Rows[cmbTipoMovimientoConceptos.SelectedIndex]["COD_TIP"].ToString(), txtCodigoIR.Text, txtDescripcionIR.Text, cmbConceptoIR.ValueMember.ToString(), txtcodigoSF.Text, txtDescripcionSeriesFacturas.Text, txtFolioSerieFactura.Text, txtFolioExtraSeriesFacturas.Text, chkApartados.Checked,chkCfdi.Checked,chkComplemento.Checked, false, this.conexion);
                    AC_Limpiar.LimpiarFrmAC010Folios(pestana, txtCodigo, txtDescripcion, txtFolio, txtFolioExtra, chkGeneraArchivo, txtCodigoConceptos, txtDescripcionConceptos, txtFolioConceptos, txtFolioExtraConceptos, cmbTipoMovimientoConceptos, txtCodigoIR, txtDescripcionIR, cmbConceptoIR, txtcodigoSF, txtDescripcionSeriesFacturas, txtFolioSerieFactura, txtFolioExtraSeriesFacturas);
                }
                else
                {
                    MessageBox.Show("Favor de llenar los campos necesarios.", "AC", MessageBoxButtons.OK);
                }
            }

            if (pestana == 3)
            {
                // Tab 3 has no folio boxes, so only code and description are required.
                if ((txtCodigoIR.Text != "") && (txtDescripcionIR.Text != ""))
                {
                    // The concept code comes from cmbConceptoIR.ValueMember, holding whatever the
                    // selection handler last put there.
                    AC_Guardar.GuardaFrmAC010Folios(pestana, txtCodigo.Text, txtDescripcion.Text, txtFolio.Text, txtFolioExtra.Text, chkGeneraArchivo.Checked, txtCodigoConceptos.Text, txtDescripcionConceptos.Text, txtFolioConceptos.Text, txtFolioExtraConceptos.Text, cmbTipoMovimientoConceptos.ValueMember.ToString(), txtCodigoIR.Text, txtDescripcionIR.Text, cmbConceptoIR.ValueMember.ToString(), txtcodigoSF.Text, txtDescripcionSeriesFacturas.Text, txtFolioSerieFactura.Text, txtFolioExtraSeriesFacturas.Text, chkApartados.Checked, chkCfdi.Checked, chkComplemento.Checked, false, this.conexion);
                    AC_Limpiar.LimpiarFrmAC010Folios(pestana, txtCodigo, txtDescripcion, txtFolio, txtFolioExtra, chkGeneraArchivo, txtCodigoConceptos, txtDescripcionConceptos, txtFolioConceptos, txtFolioExtraConceptos, cmbTipoMovimientoConceptos, txtCodigoIR, txtDescripcionIR, cmbConceptoIR, txtcodigoSF, txtDescripcionSeriesFacturas, txtFolioSerieFactura, txtFolioExtraSeriesFacturas);
                }
                else
                {
                    MessageBox.Show("Favor de llenar los campos necesarios.", "AC", MessageBoxButtons.OK);
                }
            }

            if (pestana == 4)
            {
                if ((txtcodigoSF.Text != "") && (txtDescripcionSeriesFacturas.Text != "") && (txtFolioSerieFactura.Text != "") && (txtFolioExtraSeriesFacturas.Text != ""))
                {
                    AC_Guardar.GuardaFrmAC010Folios(pestana, txtCodigo.Text, txtDescripcion.Text, txtFolio.Text, txtFolioExtra.Text, chkGeneraArchivo.Checked, txtCodigoConceptos.Text, txtDescripcionConceptos.Text, txtFolioConceptos.Text, txtFolioExtraConceptos.Text, cmbTipoMovimientoConceptos.ValueMember.ToString(), txtCodigoIR.Text, txtDescripcionIR.Text, cmbConceptoIR.ValueMember.ToString(), txtcodigoSF.Text, txtDescripcionSeriesFacturas.Text, txtFolioSerieFactura.Text, txtFolioExtraSeriesFacturas.Text, chkApartados.Checked, chkCfdi.Checked, chkComplemento.Checked, false, this.conexion);
                    AC_Limpiar.LimpiarFrmAC010Folios(pestana, txtCodigo, txtDescripcion, txtFolio, txtFolioExtra, chkGeneraArchivo, txtCodigoConceptos, txtDescripcionConceptos, txtFolioConceptos, txtFolioExtraConceptos, cmbTipoMovimientoConceptos, txtCodigoIR, txtDescripcionIR, cmbConceptoIR, txtcodigoSF, txtDescripcionSeriesFacturas, txtFolioSerieFactura, txtFolioExtraSeriesFacturas);
                }
                else
                {
                    MessageBox.Show("Favor de llenar los campos necesarios.", "AC", MessageBoxButtons.OK);
                }
            }
        }

        /// <summary>
        /// Only reachable on tabs 2 to 4, where the button is enabled. AC_Borrar gets every tab's
        /// code plus pestana and picks the right one.
        /// </summary>
        private void btnBorrar_Click(object sender, EventArgs e)
        {
            AC_Borrar.EliminaFolios(pestana, txtCodigo.Text, txtCodigoConceptos.Text, txtCodigoIR.Text, txtcodigoSF.Text, this.conexion);
            AC_Limpiar.LimpiarFrmAC010Folios(pestana, txtCodigo, txtDescripcion, txtFolio, txtFolioExtra, chkGeneraArchivo, txtCodigoConceptos, txtDescripcionConceptos, txtFolioConceptos, txtFolioExtraConceptos, cmbTipoMovimientoConceptos, txtCodigoIR, txtDescripcionIR, cmbConceptoIR, txtcodigoSF, txtDescripcionSeriesFacturas, txtFolioSerieFactura, txtFolioExtraSeriesFacturas);
        }

        #endregion

        #region KeyDown TextBox        

        /// <summary>
        /// Enter on a non-empty code loads that concept, counting with the same type exclusions as
        /// the tab 2 search.
        /// </summary>
        private void txtCodigoConceptos_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter && txtCodigoConceptos.Text != "")
            {
                int s = ComponentesNetGeneral.CuentaRegistroConVariasCondiciones("SELECT COUNT(*) FROM tblConceptos WHERE COD_CON = '" + EscapaTexto(txtCodigoConceptos.Text) + "' AND TIP_MOV <> 'FACT' AND TIP_MOV <> 'IFIS' AND TIP_MOV <> 'PEDI' AND TIP_MOV <> 'LIQU'", this.conexion);
                AC_DespliegaDatos.DespliegaFrmAC010Folios(pestana, s, txtCodigo, txtDescripcion, txtFolio, txtFolioExtra, chkGeneraArchivo, txtCodigoConceptos, txtDescripcionConceptos, txtFolioConceptos, txtFolioExtraConceptos, cmbTipoMovimientoConceptos, txtCodigoIR, txtDescripcionIR, cmbConceptoIR, txtcodigoSF, txtDescripcionSeriesFacturas, txtFolioSerieFactura, txtFolioExtraSeriesFacturas, chkApartados, chkCfdi, chkComplemento, this.conexion);
            }
        }

        private void txtcodigoSF_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter && txtcodigoSF.Text != "")
            {
                int s = ComponentesNetGeneral.CuentaRegistroConVariasCondiciones("SELECT COUNT(*) FROM tblConceptos WHERE  COD_CON = '" + EscapaTexto(txtcodigoSF.Text) + "'", this.conexion);
                AC_DespliegaDatos.DespliegaFrmAC010Folios(pestana, s, txtCodigo, txtDescripcion, txtFolio, txtFolioExtra, chkGeneraArchivo, txtCodigoConceptos, txtDescripcionConceptos, txtFolioConceptos, txtFolioExtraConceptos, cmbTipoMovimientoConceptos, txtCodigoIR, txtDescripcionIR, cmbConceptoIR, txtcodigoSF, txtDescripcionSeriesFacturas, txtFolioSerieFactura, txtFolioExtraSeriesFacturas, chkApartados, chkCfdi, chkComplemento, this.conexion);
            }
        }

        /// <summary>
        /// Enter on a non-empty income/withdrawal code counts it in tblConceptoIE and shows it.
        /// </summary>
        private void txtCodigoIR_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter && txtCodigoIR.Text != "")
            {
                int s = ComponentesNetGeneral.CuentaRegistroConVariasCondiciones("SELECT COUNT(*) FROM tblConceptoIE WHERE COD_CIE = '" + EscapaTexto(txtCodigoIR.Text) + "'", this.conexion);
                AC_DespliegaDatos.DespliegaFrmAC010Folios(pestana, s, txtCodigo, txtDescripcion, txtFolio, txtFolioExtra, chkGeneraArchivo, txtCodigoConceptos, txtDescripcionConceptos, txtFolioConceptos, txtFolioExtraConceptos, cmbTipoMovimientoConceptos, txtCodigoIR, txtDescripcionIR, cmbConceptoIR, txtcodigoSF, txtDescripcionSeriesFacturas, txtFolioSerieFactura, txtFolioExtraSeriesFacturas, chkApartados, chkCfdi, chkComplemento, this.conexion);
            }
        }

        #endregion

        #region DoubleClick TeclaVirtual

        private void txtFolioSerieFactura_DoubleClick(object sender, EventArgs e)
        {
            //--> Accesando a usar la clase del teclado para los datos numericos
            txtFolioSerieFactura.Text = EvsaNor.Teclados.LlamaTeclado(false, false, false, 17, 0, 0);
        }

        /// <summary>
        /// Double-clicking opens the on-screen keyboard and replaces the box's text with what it
        /// returns.
        /// </summary>
        private void txtFolioExtraSeriesFacturas_DoubleClick(object sender, EventArgs e)
        {
            txtFolioExtraSeriesFacturas.Text = EvsaNor.Teclados.LlamaTeclado(false, false, false, 17, 0, 0);
        }

        /// <summary>
        /// The 4 matches the code box's MaxLength; setting the text fires txtcodigoSF_TextChanged.
        /// </summary>
        private void txtcodigoSF_DoubleClick(object sender, EventArgs e)
        {
            txtcodigoSF.Text = EvsaNor.Teclados.LlamaTeclado(false, false, false, 4, 0, 0);
        }

        private void txtDescripcionSeriesFacturas_DoubleClick(object sender, EventArgs e)
        {
            // The 30 matches the description boxes' MaxLength.
            txtDescripcionSeriesFacturas.Text = EvsaNor.Teclados.LlamaTeclado(false, false, false, 30, 0, 0);
        }

        private void txtCodigoIR_DoubleClick(object sender, EventArgs e)
        {
            txtCodigoIR.Text = EvsaNor.Teclados.LlamaTeclado(false, false, false, 4, 0, 0);
        }

        private void txtDescripcionIR_DoubleClick(object sender, EventArgs e)
        {
            txtDescripcionIR.Text = EvsaNor.Teclados.LlamaTeclado(false, false, false, 30, 0, 0);
        }

        private void txtFolio_DoubleClick(object sender, EventArgs e)
        {
            // Text assigned in code is not held to the box's MaxLength of 10, so that limit does
            // not bound what comes back here.
            txtFolio.Text = EvsaNor.Teclados.LlamaTeclado(false, false, false, 17, 0, 0);
        }

        private void txtFolioExtra_DoubleClick(object sender, EventArgs e)
        {
            txtFolioExtra.Text = EvsaNor.Teclados.LlamaTeclado(false, false, false, 17, 0, 0);
        }

        private void txtCodigoConceptos_DoubleClick(object sender, EventArgs e)
        {
            // Replacing the code this way also updates lblPrefijoConcep through TextChanged; no
            // lookup runs until Enter or search.
            txtCodigoConceptos.Text = EvsaNor.Teclados.LlamaTeclado(false, false, false, 4, 0, 0);
        }

        private void txtDescripcionConceptos_DoubleClick(object sender, EventArgs e)
        {
            txtDescripcionConceptos.Text = EvsaNor.Teclados.LlamaTeclado(false, false, false, 30, 0, 0);
        }

        private void txtFolioConceptos_DoubleClick(object sender, EventArgs e)
        {
            txtFolioConceptos.Text = EvsaNor.Teclados.LlamaTeclado(false, false, false, 17, 0, 0);
        }

        private void txtFolioExtraConceptos_DoubleClick(object sender, EventArgs e)
        {
            txtFolioExtraConceptos.Text = EvsaNor.Teclados.LlamaTeclado(false, false, false, 17, 0, 0);
        }

        #endregion

        #region Menu

        //*****AYUDA******
        private void btnAyuda_Click(object sender, EventArgs e)
        {
            string ruta;
            // The manual is looked for in the Ayuda folder next to the executable and opened with
            // the file type's associated program. A missing file is reported with a message;
            // Process.Start throws if the viewer is missing.
            ruta = System.IO.Path.Combine(Application.StartupPath, @"Ayuda\" + "PS_PVManual.pdf");
            if (!File.Exists(ruta)) { MessageBox.Show("No se encontró el manual: " + ruta, "AC"); return; }
            System.Diagnostics.Process.Start(ruta);
        }

        #endregion

        private void txtCodigoConceptos_TextChanged(object sender, EventArgs e)
        {
            // Prefix shown is branch code followed by the concept code, e.g. "01" and "ABCD" give
            // "01ABCD".
            lblPrefijoConcep.Text = this.codigoSucursal + txtCodigoConceptos.Text;
        }

        private void txtCodigo_TextChanged(object sender, EventArgs e)
        {
            // Same prefix rule for the general folio code.
            lblPrefijoFolGral.Text = this.codigoSucursal + txtCodigo.Text;
        }

        /// <summary>
        /// Same prefix rule for the invoice series code.
        /// </summary>
        private void txtcodigoSF_TextChanged(object sender, EventArgs e)
        {
            lblPrefijoSerie.Text = this.codigoSucursal + txtcodigoSF.Text;
        }

        /// <summary>
        /// Looks up the type code for the shown description and keeps it in ValueMember, which the
        /// save and ValidaCombo read. The lookup is parameterized (the ? placeholder) rather than
        /// built from the text.
        /// </summary>
        private void cmbTipoMovimientoConceptos_SelectedIndexChanged(object sender, EventArgs e)
        {
            object codigo = AC_General.Valor(conexion, "SELECT COD_TIP FROM tblTipoConcepto WHERE DES_TIP = ?", cmbTipoMovimientoConceptos.Text);
            // With no matching description, ValueMember keeps its previous code.
            if (codigo != null)
                cmbTipoMovimientoConceptos.ValueMember = codigo.ToString();
            // Rechecks the CFDI and layaway checkboxes for the newly chosen type.
            ValidaCombo();
        }

        /// <summary>
        /// The code of the chosen income/withdrawal concept is kept in ValueMember, which the save
        /// reads.
        /// </summary>
        private void cmbConceptoIR_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only concepts IEFE and RCAJ are accepted; a description of any other concept returns
            // null and leaves ValueMember unchanged.
            object codigo = AC_General.Valor(conexion, "SELECT COD_CON FROM tblConceptos WHERE DES_CON = ? AND (COD_CON = 'IEFE' OR COD_CON = 'RCAJ')", cmbConceptoIR.Text);
            if (codigo != null)
                cmbConceptoIR.ValueMember = codigo.ToString();
        }

        #region FUNCIONES & PROCEDIMIENTOS

        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted SQL literal, e.g. O'X
        /// becomes O''X; null is returned as null.
        /// </summary>
        private static string EscapaTexto(string valor)
        {
            return valor == null ? valor : valor.Replace("'", "''");
        }

        /// <summary>
        /// Sets visibility, enabled state and checks of the three option boxes from CFD_FACT and
        /// the type code in cmbTipoMovimientoConceptos.ValueMember. Setting chkCfdi.Checked here
        /// also runs chkCfdi_CheckedChanged, which changes chkApartados and chkComplemento.
        /// </summary>
        private void ValidaCombo()
        {
            string existe = ComponentesNetGeneral.BuscaRegistroConVariasCondiciones("SELECT CFD_FACT FROM tblParametrosGenerales", conexion);
            // An empty CFD_FACT and a value of "0" are both handled as CFDI off, hiding and
            // clearing both CFDI boxes.
            if (existe.Length > 0)
            {
                if (existe != "0")
                {
                    // Only types ACI and CCLI offer the CFDI box.
                    if (cmbTipoMovimientoConceptos.ValueMember.ToString() == "ACI" || cmbTipoMovimientoConceptos.ValueMember.ToString()=="CCLI")
                    {
                        chkCfdi.Visible = true;
                        // With no concept code there is no stored row, so both boxes start
                        // unchecked.
                        if (txtCodigoConceptos.Text == "")
                        {
                            chkCfdi.Checked = false;
                            chkComplemento.Checked = false;
                        }
                        else 
                        {
                            DataTable dt = new DataTable();
                            dt = ComponentesNetGeneral.ObtieneDatosParaDataTable("SELECT * FROM tblConceptos WHERE COD_CON='" + EscapaTexto(txtCodigoConceptos.Text) + "';", conexion);
                            if (dt.Rows.Count > 0)
                            {
                                // Convert.ToBoolean on the text accepts only "True" or "False"
                                // (any case); a column value like "1" throws FormatException.
                                chkCfdi.Checked = Convert.ToBoolean(dt.Rows[0]["CFD"].ToString());
                                chkComplemento.Checked = Convert.ToBoolean(dt.Rows[0]["CFDI_PAGO"].ToString());
                            }
                            else
                            {
                                // Code not found: treated as a new concept with both options off.
                                chkCfdi.Checked = false;
                                chkComplemento.Checked = false;
                            }
                        }
                    }
                    else
                    {
                        // Other types cannot generate a CFDI, so the box is hidden and both
                        // options are cleared.
                        chkCfdi.Visible = false;
                        chkCfdi.Checked = false;
                        chkComplemento.Checked = false;
                    }
                    // CCLI never offers a payment complement. For other types the box is visible
                    // but enabled only when the CFDI box is checked. For example, type ACI with
                    // CFD True gives both boxes visible, with the complement enabled.
                    if (cmbTipoMovimientoConceptos.ValueMember.ToString() == "CCLI")
                    {
                        chkComplemento.Checked = false;
                        chkComplemento.Visible = false;
                    }
                    else
                    {
                        chkComplemento.Visible = true;
                        // For types other than ACI and CCLI, chkCfdi was just unchecked, so this
                        // leaves the complement visible but disabled.
                        if (chkCfdi.Checked)
                        {
                            chkComplemento.Enabled = true;
                        }
                        else
                        {
                            chkComplemento.Enabled = false;
                        }
                    }
                }
                else
                {
                    chkCfdi.Visible = false;
                    chkCfdi.Checked = false;
                    chkComplemento.Visible = false;
                    chkComplemento.Checked = false;
                }
            }
            else
            {
                chkCfdi.Visible = false;
                chkCfdi.Checked = false;
                chkComplemento.Visible = false;
                chkComplemento.Checked = false;
            }
            // The layaway box is offered only for ACLI; for every other type it is cleared,
            // disabled and hidden.
            if (cmbTipoMovimientoConceptos.ValueMember.ToString() == "ACLI")
            {
                ValidarConceptoAbonoApartado(cmbTipoMovimientoConceptos.ValueMember.ToString());
            }
            else
            {
                chkApartados.Checked = false;
                chkApartados.Enabled = false;
                chkApartados.Visible = false;
            }
        }
        /// <summary>
        /// Shows the layaway option only where AP_ABONO is set on no concept or on the one being
        /// edited. For example, with concept A at AP_ABONO 1 and B at 0: editing A shows it, while
        /// editing B or starting a new concept hides it.
        /// </summary>
        public void ValidarConceptoAbonoApartado(string sCodFolio)
        {
            DataTable existe = new DataTable();
            // A new concept (blank code) may take the flag only if no concept has AP_ABONO set.
            if (txtCodigoConceptos.Text.Trim().Length == 0)
            {
                existe = ComponentesNetGeneral.ObtieneDatosParaDataTable("SELECT * FROM tblConceptos WHERE AP_ABONO<>0;", conexion);
                if (existe.Rows.Count > 0)
                {
                    chkApartados.Checked = false;
                    chkApartados.Enabled = false;
                    chkApartados.Visible = false;
                }
                else
                {
                    chkApartados.Enabled = true;
                    chkApartados.Visible = true;
                }
            }
            else
            {
                // ValidaCombo passes only "ACLI", so this branch runs only for other callers.
                if(sCodFolio!="ACLI")
                {
                    chkApartados.Enabled = false;
                    chkApartados.Visible = false;
                }
                else
                {
                    existe = ComponentesNetGeneral.ObtieneDatosParaDataTable("SELECT * FROM tblConceptos WHERE COD_CON='" + EscapaTexto(txtCodigoConceptos.Text) + "';", conexion);
                    // If the code is not found, the checkbox keeps its current state.
                    if (existe.Rows.Count > 0)
                    {                    
                        // The text comparison treats only exactly "0" as off; this concept already
                        // holds the flag, so it may keep editing it.
                        if (existe.Rows[0]["AP_ABONO"].ToString() != "0")
                        {
                            chkApartados.Enabled = true;
                            chkApartados.Visible = true;
                        }
                        else
                        {
                            // Looks for any other concept holding the flag; if one does, this
                            // concept cannot take it.
                            existe = ComponentesNetGeneral.ObtieneDatosParaDataTable("SELECT * FROM tblConceptos WHERE (AP_ABONO<>0) AND (COD_CON<>'" + EscapaTexto(txtCodigoConceptos.Text) + "');", conexion);
                            if (existe.Rows.Count > 0)
                            {
                                chkApartados.Enabled = false;
                                chkApartados.Visible = false;
                            }
                            else
                            {
                                chkApartados.Enabled = true;
                                chkApartados.Visible = true;
                            }
                        }
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Layaway and CFDI exclude each other, so checking one unchecks the other. Unchecking does
        /// nothing here, which keeps the two handlers from looping.
        /// </summary>
        private void chkApartados_CheckedChanged(object sender, EventArgs e)
        {
            if (chkApartados.Checked)
            {
                chkCfdi.Checked = false;
            }
        }

        /// <summary>
        /// The payment complement is enabled only while CFDI is checked.
        /// </summary>
        private void chkCfdi_CheckedChanged(object sender, EventArgs e)
        {
            if (chkCfdi.Checked)
            {
                // Setting this runs chkApartados_CheckedChanged, which does nothing for an
                // unchecked box.
                chkApartados.Checked = false;
                chkComplemento.Enabled = true;
            }
            else
            {
                chkComplemento.Enabled = false;
            }
        }
    }
}
