/*
 * Loads, edits and saves the dependency configuration: which transaction types are sent, the
 * administrator and local DSNs, the package folder, the web service address, the warehouse code
 * and the schedule that triggers sending. The load handler first fills both DSN lists, then has
 * DP_Consulta read tbldp_config and tbldp_disparador into its static fields, and copies those
 * fields into the controls. The four mode radios each enable only the inputs of their own mode.
 * Saving writes one UPDATE to tbldp_disparador and one to tbldp_config. Every way of closing
 * resets the DP_Consulta trigger fields, so they do not carry over to the next time the form
 * opens.
 */
using PS_BaseDatos;
using System;
using System.Data.Common;
using System.Windows.Forms;

using EvsaNor;
using ZenneTra;

using IxtaLia.Comparte;

namespace IxtaLia
{
    public partial class FrmDP003ConfiguracionDependencia : Form
    {

        /// <summary>
        /// Holds the test connection opened by the most recent Leave check on either DSN combo;
        /// each check overwrites it.
        /// </summary>
        private System.Data.Common.DbConnection Conexion;

        public FrmDP003ConfiguracionDependencia()
        {
            InitializeComponent();
            // Lets the form's KeyDown handler see Escape before the focused control receives it.
            KeyPreview = true;
        }

        /// <summary>
        /// Escape discards edits: it resets the trigger fields, clears the weekday text, sets the
        /// main form's _shouldStop flag to false and closes without saving.
        /// </summary>
        void Frm_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                DP_Consulta.PEvento = false;
                DP_Consulta.CerrarAplicacion = false;
                DP_Consulta.CorteFinal = false;
                DP_Consulta.CorteParcial = false;
                DP_Consulta.PTiempo = false;
                DP_Consulta.PorTiempo = "";
                DP_Consulta.PDia = false;
                DP_Consulta.PorDia = "";
                DP_Consulta.PSemana = false;
                DP_Consulta.PorDia = "";
                DP_Consulta.PorSemana = "";
                cmbPorSemana.Text = "";
                FrmDC002PrincipalDependencia._shouldStop = false;
                Close();
            }
        }

        /// <summary>
        /// Closes without writing anything, after resetting the same trigger fields that FormClosed
        /// resets.
        /// </summary>
        void btnSalir_Click(object sender, EventArgs e)
        {
            DP_Consulta.PEvento = false;
            DP_Consulta.CerrarAplicacion = false;
            DP_Consulta.CorteFinal = false;
            DP_Consulta.CorteParcial = false;
            DP_Consulta.PTiempo = false;
            DP_Consulta.PorTiempo = "";
            DP_Consulta.PDia = false;
            DP_Consulta.PorDia = "";
            DP_Consulta.PSemana = false;
            DP_Consulta.PorDia = "";
            DP_Consulta.PorSemana = "";
            cmbPorSemana.Text = "";
            Close();
        }

        /// <summary>
        /// Event mode enables the event group and its three sub-options, and disables the interval,
        /// daily and weekly inputs.
        /// </summary>
        void radPorEvento_CheckedChanged(object sender, EventArgs e)
        {
            gpbPorEvento.Enabled = true;
            radCorteParcial.Enabled = true;
            radCorteFinal.Enabled = true;
            radAlCerrarLaAplicacion.Enabled = true;

            txtPortiempo.Enabled = false;
            lblCada.Enabled = false;
            lblMinutosPorTiempo.Enabled = false;

            dtpDiario.Enabled = false;
            lblALasDiario.Enabled = false;

            dtpDiario.Enabled = false;
            cmbPorSemana.Enabled = false;
            lblALasPorSemana.Enabled = false;
            dtpPorSemana.Enabled = false;
        }

        void radPorTiempo_CheckedChanged(object sender, EventArgs e)
        {
            gpbPorEvento.Enabled = false;
            radCorteParcial.Enabled = false;
            radCorteFinal.Enabled = false;
            radAlCerrarLaAplicacion.Enabled = false;

            // Clears the event sub-options so that none is preselected if the user returns to
            // event mode.
            radCorteParcial.Checked = false;
            radCorteFinal.Checked = false;
            radAlCerrarLaAplicacion.Checked = false;

            txtPortiempo.Enabled = true;
            // Entering interval mode always restarts the interval at 30, the same minimum that
            // txtPortiempo_Leave enforces.
            txtPortiempo.Text = "30";
            lblCada.Enabled = true;
            lblMinutosPorTiempo.Enabled = true;

            dtpDiario.Enabled = false;
            lblALasDiario.Enabled = false;
            cmbPorSemana.Enabled = false;
            lblALasPorSemana.Enabled = false;
            dtpPorSemana.Enabled = false;
        }

        void radDiario_CheckedChanged(object sender, EventArgs e)
        {
            gpbPorEvento.Enabled = false;
            radCorteParcial.Enabled = false;
            radCorteFinal.Enabled = false;
            radAlCerrarLaAplicacion.Enabled = false;

            radCorteParcial.Checked = false;
            radCorteFinal.Checked = false;
            radAlCerrarLaAplicacion.Checked = false;

            txtPortiempo.Enabled = false;
            lblCada.Enabled = false;
            lblMinutosPorTiempo.Enabled = false;

            dtpDiario.Enabled = true;
            lblALasDiario.Enabled = true;
            cmbPorSemana.Enabled = false;
            lblALasPorSemana.Enabled = false;
            dtpPorSemana.Enabled = false;
        }

        void radPorSemana_CheckedChanged(object sender, EventArgs e)
        {
            gpbPorEvento.Enabled = false;
            radCorteParcial.Enabled = false;
            radCorteFinal.Enabled = false;
            radAlCerrarLaAplicacion.Enabled = false;

            radCorteParcial.Checked = false;
            radCorteFinal.Checked = false;
            radAlCerrarLaAplicacion.Checked = false;

            txtPortiempo.Enabled = false;
            lblCada.Enabled = false;
            lblMinutosPorTiempo.Enabled = false;

            dtpDiario.Enabled = false;
            lblALasDiario.Enabled = false;
            cmbPorSemana.Enabled = true;
            lblALasPorSemana.Enabled = true;
            dtpPorSemana.Enabled = true;
        }

        /// <summary>
        /// The order matters. The DSN lists are filled before Text is assigned, because a
        /// DropDownList combo selects only text that is already an item. busca fills the config
        /// fields, and Disparador fills the trigger fields that are read further down.
        /// </summary>
        void FrmDP003ConfiguracionDependencia_Load(object sender, EventArgs e)
        {
            DP_Consulta.verificación();
            ControlesNetGeneral.LlenaComboBDLocal(cmbBDLocal, ComponentesNetGeneral.ObtieneDSNs());
            ControlesNetGeneral.LlenaComboBDLocal(cmbBDAdministrador, ComponentesNetGeneral.ObtieneDSNs());
            DP_Consulta.busca("SELECT Enviar_NVE, Enviar_FAC, Enviar_PED, Enviar_CAJ, Enviar_CXC, Enviar_ALM, Cnx_Administrador, Cnx_BDLocal, Ruta_Paquetes, Cnx_WebService, Almacen_AC FROM tbldp_config");
            chkNotasDeVenta.Checked = DP_Consulta.convierte(DP_Consulta.NotaVenta);
            chkFacturas.Checked = DP_Consulta.convierte(DP_Consulta.Factura);
            chkPedidos.Checked = DP_Consulta.convierte(DP_Consulta.Pedidos);
            chkAuxiliarDeCaja.Checked = DP_Consulta.convierte(DP_Consulta.AuxCaja);
            chkCartera.Checked = DP_Consulta.convierte(DP_Consulta.Cartera);
            chkAlmacen.Checked = DP_Consulta.convierte(DP_Consulta.almancen);
            cmbBDAdministrador.Text = DP_Consulta.ConAdministrador;
            cmbBDLocal.Text = DP_Consulta.ConBDlocal;
            txtAlmacen.Text = DP_Consulta.sAlmacen;
            // The path is stored with forward slashes and shown with backslashes; btnGuardar_Click
            // reverses the swap. A null path is shown as empty.
            if ((DP_Consulta.Ruta == null))
            {
                txtRutaDePaquete.Text = "";
            }
            else
            {
                txtRutaDePaquete.Text = EvsaNor.ComponentesNetGeneral.ReemplazarCadena(DP_Consulta.Ruta, "/", @"\");
            }

            txtWebServer.Text = DP_Consulta.WebS;
            DP_Consulta.Disparador("SELECT EventoPV, PorTiempo, PorDia, PorSemana, EnLinea FROM tbldp_disparador");
            // Setting Checked fires the mode handlers, which enable the matching inputs. PorTiempo
            // is copied after radPorTiempo is set, so the stored interval replaces the "30" that
            // the handler writes.
            radPorEvento.Checked = DP_Consulta.PEvento;
            radAlCerrarLaAplicacion.Checked = DP_Consulta.CerrarAplicacion;
            radCorteFinal.Checked = DP_Consulta.CorteFinal;
            radCorteParcial.Checked = DP_Consulta.CorteParcial;
            radPorTiempo.Checked = DP_Consulta.PTiempo;
            txtPortiempo.Text = DP_Consulta.PorTiempo;
            radDiario.Checked = DP_Consulta.PDia;
            // Both pickers are filled from PorDia. Convert.ToDateTime throws FormatException on an
            // empty or unparsable string. Only the time part is shown, because the pickers use the
            // Time format.
            dtpDiario.Value = System.Convert.ToDateTime(DP_Consulta.PorDia);
            radPorSemana.Checked = DP_Consulta.PSemana;
            dtpPorSemana.Value = System.Convert.ToDateTime(DP_Consulta.PorDia);
            cmbPorSemana.Text = DP_Consulta.Dia1(DP_Consulta.PorSemana);

            // The warehouse code can be edited only while Almacén is checked, the same rule that
            // chkAlmacen_CheckedChanged keeps.
            if (chkAlmacen.Checked)
            {
                txtAlmacen.Enabled = true;
            }
            else
            {
                txtAlmacen.Enabled = false;
            }
        }

        void btnExaminarAdministrador_Click(object sender, EventArgs e)
        {
        }

        void btnExaminarRutaPaquete_Click(object sender, EventArgs e)
        {
            ComponentesNetGeneral.BuscarCarpeta(txtRutaDePaquete);
        }

        /// <summary>
        /// On leaving the combo, opens a test connection to the chosen DSN and runs a count query
        /// on tblac_perfiles. Any exception shows a message and refills the list, and clearing the
        /// items drops the current selection.
        /// </summary>
        void cmbBDAdministrador_Leave(object sender, EventArgs e)
        {

            try
            {
                Conexion = DP_General.ConexiondepruebaBD(cmbBDAdministrador.Text);
                DP_Consulta.CompruebaBdAdministrador(Conexion, "SELECT COUNT(Id_Perfil) FROM  tblac_perfiles WHERE Descripcion_Perfil = 'Super Usuario'");
            }
            catch (Exception ex)
            {
                MessageBox.Show("El DSN no corresponde a la base de datos de ADMINISTRADOR.");
                cmbBDAdministrador.Items.Clear();
                ControlesNetGeneral.LlenaComboBDLocal(cmbBDAdministrador, ComponentesNetGeneral.ObtieneDSNs());
            }

        }

        /// <summary>
        /// Same check as the administrator combo, but the query runs against tblempresa.
        /// </summary>
        void cmbBDLocal_Leave(object sender, EventArgs e)
        {
            try
            {
                Conexion = DP_General.ConexiondepruebaBD(cmbBDLocal.Text);
                DP_Consulta.CompruebaBdAdministrador(Conexion, "SELECT COUNT(NOM_EMP) FROM  tblempresa WHERE COD_EMPRESA = 1");
            }
            catch (Exception ex)
            {
                MessageBox.Show("El DSN no corresponte a la base de datos de PV Global.");
                cmbBDLocal.Items.Clear();
                ControlesNetGeneral.LlenaComboBDLocal(cmbBDLocal, ComponentesNetGeneral.ObtieneDSNs());
            }
        }

        /// <summary>
        /// Doubles each single quote so a value can sit inside a quoted SQL literal; null becomes
        /// "". Example: a'b becomes a''b.
        /// </summary>
        static string Sql(string valor)
        {
            return valor == null ? "" : valor.Replace("'", "''");
        }

        /// <summary>
        /// Nothing is written unless at least one send checkbox is checked, but the form closes
        /// either way. The first checked mode, tested in event, interval, daily, weekly order,
        /// decides the trigger UPDATE. In event mode with no sub-option checked, no trigger row is
        /// written.
        /// </summary>
        void btnGuardar_Click(object sender, EventArgs e)
        {
            if (chkAlmacen.Checked || chkAuxiliarDeCaja.Checked || chkCartera.Checked || chkFacturas.Checked || chkNotasDeVenta.Checked || chkPedidos.Checked)
            {


                ///Grabar
                ///en tbldp_disparador 
                ///Eventopv, Portiempo, Pordia, Porsemana, Enlinea
                ///Eventopv 1 		Corte parcial
                ///		      2		Corte final
                ///		      3		Al cerrar la aplicación
                ///Portiempo 		en números
                ///Porsemana		1 a 7

                if (radPorEvento.Checked == true)
                {
                    if (radCorteParcial.Checked == true)
                    {
                        DP_Guarda.GuardaCambios("UPDATE tbldp_disparador SET EventoPV = 1, PorTiempo = 0, PorDia = '00:00:00', PorSemana = 0, EnLinea = 0");
                    }
                    else if (radCorteFinal.Checked == true)
                    {
                        DP_Guarda.GuardaCambios("UPDATE tbldp_disparador SET EventoPV = 2, PorTiempo = 0, PorDia = '00:00:00', PorSemana = 0, EnLinea = 0");
                    }
                    else if (radAlCerrarLaAplicacion.Checked == true)
                    {
                        DP_Guarda.GuardaCambios("UPDATE tbldp_disparador SET EventoPV = 3, PorTiempo = 0, PorDia = '00:00:00', PorSemana = 0, EnLinea = 0");
                    }
                }
                else if (radPorTiempo.Checked == true)
                {
                    // The interval is written as a quoted string, so "45" becomes PorTiempo ='45'.
                    DP_Guarda.GuardaCambios("UPDATE tbldp_disparador SET EventoPV = 0, PorTiempo ='" + Sql(txtPortiempo.Text) + "', PorDia = '00:00:00', PorSemana = 0, EnLinea = 0");
                }
                else if (radDiario.Checked == true)
                {
                    // Only hours and minutes are stored; a picker at 14:05:37 writes PorDia
                    // ='14:05'.
                    DP_Guarda.GuardaCambios("UPDATE tbldp_disparador SET EventoPV = 0, PorTiempo = 0, PorDia ='" + dtpDiario.Value.ToString("HH:mm") + "', PorSemana = 0, EnLinea = 0");
                }
                else if (radPorSemana.Checked == true)
                {
                    // The weekday text passes through DP_Consulta.Dia, and the time comes from
                    // dtpPorSemana in HH:mm format.
                    DP_Guarda.GuardaCambios("UPDATE tbldp_disparador SET EventoPV = 0, PorTiempo = 0, PorDia ='" + dtpPorSemana.Value.ToString("HH:mm") + "', PorSemana ='" + Sql(DP_Consulta.Dia(cmbPorSemana.Text)) + "', EnLinea = 0");
                }
                else
                {
                    // With no mode chosen, every trigger column is zeroed.
                    DP_Guarda.GuardaCambios("UPDATE tbldp_disparador SET EventoPV = 0, PorTiempo = 0, PorDia = '00:00:00', PorSemana = 0, EnLinea = 0");
                }

                // Turns the path's backslashes back into forward slashes. CambioANumero turns each
                // checkbox state into the number written to its Enviar_ column.
                DP_Guarda.GuardaCambios("UPDATE  tbldp_config SET Cnx_Administrador ='" + Sql(cmbBDAdministrador.Text) + "', Cnx_BDLocal ='" + Sql(cmbBDLocal.Text) + "', Ruta_Paquetes='" + Sql(EvsaNor.ComponentesNetGeneral.ReemplazarCadena(txtRutaDePaquete.Text, @"\", "/")) + "', Enviar_NVE=" + DP_Consulta.CambioANumero(chkNotasDeVenta.Checked) + ", Enviar_FAC=" + DP_Consulta.CambioANumero(chkFacturas.Checked) + ", Enviar_PED=" + DP_Consulta.CambioANumero(chkPedidos.Checked) + ", Enviar_CAJ=" + DP_Consulta.CambioANumero(chkAuxiliarDeCaja.Checked) + ", Enviar_CXC=" + DP_Consulta.CambioANumero(chkCartera.Checked) + ", Enviar_ALM=" + DP_Consulta.CambioANumero(chkAlmacen.Checked) + ", Cnx_WebService='" + Sql(txtWebServer.Text) + "', Almacen_AC='" + Sql(txtAlmacen.Text) + "'");
                MessageBox.Show("Datos guardados.");
            }
            // Closing fires FormClosed, which resets the trigger fields after the save.
            Close();
        }

        void txtPortiempo_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Each keystroke is handed to DP_General.SoloNumeros, which can filter it before it
            // reaches the text box.
            DP_General.SoloNumeros(e);
        }

        /// <summary>
        /// Runs on every close path, including the save and Salir paths that reset the same fields
        /// beforehand.
        /// </summary>
        void FrmDP003ConfiguracionDependencia_FormClosed(object sender, FormClosedEventArgs e)
        {
            DP_Consulta.PEvento = false;
            DP_Consulta.CerrarAplicacion = false;
            DP_Consulta.CorteFinal = false;
            DP_Consulta.CorteParcial = false;
            DP_Consulta.PTiempo = false;
            DP_Consulta.PorTiempo = "";
            DP_Consulta.PDia = false;
            DP_Consulta.PorDia = "";
            DP_Consulta.PSemana = false;
            DP_Consulta.PorDia = "";
            DP_Consulta.PorSemana = "";
            cmbPorSemana.Text = "";
        }

        void gpbEnviarTransacciones_Enter(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Points the web service proxy at the typed URL and shows the string that DarClick
        /// returns. Any exception, including a malformed URL, shows the inactive-service message.
        /// </summary>
        void btnComprobar_Click(object sender, EventArgs e)
        {
            try
            {
                Tranferencia.Service ws = new Tranferencia.Service();
                string rutaServicioWeb = txtWebServer.Text;
                ws.Url = rutaServicioWeb;
                MessageBox.Show(ws.DarClick());
            }
            catch (Exception ex)
            {
                MessageBox.Show("El servicio se encuenta inactivo.", "DP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }private void txtWebServer_DoubleClick(object sender, EventArgs e)
        {
            // Replaces the whole address with the text returned by the on-screen keyboard.
            txtWebServer.Text = Teclados.LlamaTeclado(false, false, false, 0x7FFF, 0, 0);
        }

        void chkAlmacen_CheckedChanged(object sender, EventArgs e)
        {
            if (chkAlmacen.Checked)
            {
                txtAlmacen.Enabled = true;
            }
            else
            {
                txtAlmacen.Enabled = false;
            }
        }

        /// <summary>
        /// Any text that is not a number, or is below 30, is reset to 30 and focus returns to the
        /// box. "15" and "abc" both become 30, while "45" stays. MaxLength 4 caps the value at
        /// 9999.
        /// </summary>
        void txtPortiempo_Leave(object sender, EventArgs e)
        {
            int minutos;
            if (!int.TryParse(txtPortiempo.Text, out minutos) || minutos < 30)
            {
                MessageBox.Show("El tiempo minimo es de 30 minutos.", "", MessageBoxButtons.OK, MessageBoxIcon.Information);
                txtPortiempo.Text = "30";
                txtPortiempo.Focus();
            }
        }
    }

}
