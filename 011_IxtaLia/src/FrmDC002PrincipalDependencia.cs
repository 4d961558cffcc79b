using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using EvsaNor;

namespace IxtaLia
{
    /// <summary>
    /// Pantalla principal de la dependencia (falta en el primer commit; escrita desde sus llamadas): arma y sube el
    /// paquete de transacciones pendientes cuando lo pide el disparador (tbldp_disparador) o el botón, reenvía
    /// un rango de fechas, consulta el estatus de la sucursal en la AC y abre la configuración. Mientras la
    /// configuración está abierta (_shouldStop) el disparador no corre.
    /// </summary>
    public partial class FrmDC002PrincipalDependencia : Form
    {
        public static volatile bool _shouldStop = false;

        private DateTime ultimoEnvio = DateTime.Now;
        private string ultimoMinuto = "";

        private Button btnEnviar, btnReenviar, btnEstatus, btnConfiguracion, btnSalir;
        private DateTimePicker dtpDesde, dtpHasta;
        private ComboBox cmbMovimientos;
        private DataGridView dgvPaquetes;
        private Label lblDisparador;
        private Timer tmrDisparador;

        public FrmDC002PrincipalDependencia()
        {
            Text = "Dependencia";
            ClientSize = new Size(760, 470);
            StartPosition = FormStartPosition.CenterScreen;
            btnEnviar = Boton("Enviar paquete", 12, 12, btnEnviar_Click);
            btnEstatus = Boton("Estatus en la AC", 180, 12, btnEstatus_Click);
            btnConfiguracion = Boton("Configuración", 348, 12, btnConfiguracion_Click);
            btnSalir = Boton("Salir", 590, 12, btnSalir_Click);
            Label lblDesde = new Label { Text = "Reenviar del", Location = new Point(12, 62), AutoSize = true };
            dtpDesde = new DateTimePicker { Format = DateTimePickerFormat.Short, Location = new Point(100, 58), Width = 120 };
            Label lblHasta = new Label { Text = "al", Location = new Point(228, 62), AutoSize = true };
            dtpHasta = new DateTimePicker { Format = DateTimePickerFormat.Short, Location = new Point(250, 58), Width = 120 };
            cmbMovimientos = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(380, 58), Width = 130 };
            cmbMovimientos.Items.AddRange(new object[] { "Todos", "No enviados", "Enviados" });
            cmbMovimientos.SelectedIndex = 0;
            btnReenviar = Boton("Reenviar", 590, 54, btnReenviar_Click);
            lblDisparador = new Label { Location = new Point(12, 96), Size = new Size(736, 20) };
            dgvPaquetes = new DataGridView { Location = new Point(12, 120), Size = new Size(736, 338), ReadOnly = true, AllowUserToAddRows = false, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill };
            Controls.AddRange(new Control[] { lblDesde, dtpDesde, lblHasta, dtpHasta, cmbMovimientos, lblDisparador, dgvPaquetes });
            tmrDisparador = new Timer { Interval = 60000 };
            tmrDisparador.Tick += tmrDisparador_Tick;
            Load += FrmDC002PrincipalDependencia_Load;
            FormClosing += FrmDC002PrincipalDependencia_FormClosing;
        }

        Button Boton(string texto, int x, int y, EventHandler clic)
        {
            Button boton = new Button { Text = texto, Location = new Point(x, y), Size = new Size(158, 32) };
            boton.Click += clic;
            Controls.Add(boton);
            return boton;
        }

        void FrmDC002PrincipalDependencia_Load(object sender, EventArgs e)
        {
            LlenaPaquetes();
            tmrDisparador.Start();
        }

        /// <summary>
        /// Los últimos paquetes (Envio_Recep: 0 armado, 1 enviado, 4 reenvío armado, -1 con error).
        /// </summary>
        void LlenaPaquetes()
        {
            dgvPaquetes.DataSource = ComponentesNetGeneral.ObtieneDatosParaDataTable("SELECT Nombre_Paquete, Fecha, Conexion, Envio_Recep, Sucursal FROM tbldp_paquetes ORDER BY Nombre_Paquete DESC", DP_General.conexionGlobal);
            DP_Consulta.Disparador("SELECT EventoPV, PorTiempo, PorDia, PorSemana, EnLinea FROM tbldp_disparador");
            if (DP_Consulta.PTiempo)
                lblDisparador.Text = "Envío automático cada " + DP_Consulta.PorTiempo + " minutos.";
            else if (DP_Consulta.PDia)
                lblDisparador.Text = "Envío automático diario a las " + DP_Consulta.PorDia + ".";
            else if (DP_Consulta.PSemana)
                lblDisparador.Text = "Envío automático cada " + DP_Consulta.Dia1(DP_Consulta.PorSemana) + " a las " + DP_Consulta.PorDia + ".";
            else if (DP_Consulta.PEvento)
                lblDisparador.Text = "Envío por evento del punto de venta.";
            else
                lblDisparador.Text = "Sin envío automático.";
        }

        /// <summary>
        /// Revisa el disparador una vez por minuto: cada N minutos, diario a la hora o el día de la semana a la hora.
        /// </summary>
        void tmrDisparador_Tick(object sender, EventArgs e)
        {
            if (_shouldStop)
                return;
            DateTime ahora = DateTime.Now;
            string minuto = ahora.ToString("HH:mm");
            DP_Consulta.Disparador("SELECT EventoPV, PorTiempo, PorDia, PorSemana, EnLinea FROM tbldp_disparador");
            bool toca = false;
            if (DP_Consulta.PTiempo)
                toca = (ahora - ultimoEnvio).TotalMinutes >= Convert.ToInt32(DP_Consulta.PorTiempo);
            else if (DP_Consulta.PDia || DP_Consulta.PSemana)
            {
                int dia = ahora.DayOfWeek == DayOfWeek.Sunday ? 7 : (int)ahora.DayOfWeek;
                toca = minuto != ultimoMinuto && minuto == Convert.ToDateTime(DP_Consulta.PorDia).ToString("HH:mm")
                    && (DP_Consulta.PDia || DP_Consulta.PorSemana == dia.ToString());
            }
            if (toca)
            {
                ultimoMinuto = minuto;
                Envia();
            }
        }

        void Envia()
        {
            tmrDisparador.Stop();
            Cursor = Cursors.WaitCursor;
            try
            {
                DP_CreaXML.crear();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "DP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            ultimoEnvio = DateTime.Now;
            Cursor = Cursors.Default;
            LlenaPaquetes();
            tmrDisparador.Start();
        }

        void btnEnviar_Click(object sender, EventArgs e)
        {
            Envia();
        }

        /// <summary>
        /// Rearma y sube el paquete de las fechas dadas; los movimientos son el rango de ENVIADO que se incluye.
        /// </summary>
        void btnReenviar_Click(object sender, EventArgs e)
        {
            string[] movimientos = { "0 AND 1", "0 AND 0", "1 AND 1" };
            Cursor = Cursors.WaitCursor;
            try
            {
                DP_CreaXML.crear1(dtpDesde.Value.ToString("yyyyMMdd"), dtpHasta.Value.ToString("yyyyMMdd"), movimientos[cmbMovimientos.SelectedIndex]);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "DP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            Cursor = Cursors.Default;
            LlenaPaquetes();
        }

        /// <summary>
        /// Estatus de esta sucursal en la AC (tblac_dependencias): 0 habilitada.
        /// </summary>
        void btnEstatus_Click(object sender, EventArgs e)
        {
            try
            {
                string sucursal = ComponentesNetGeneral.BuscaRegistroConVariasCondiciones("SELECT COD_SUCU FROM tblsucursales WHERE ES_PRINCIPAL <> 0", DP_General.ConexiondeLecturaBD());
                string estatus = DP_Guarda.consutaEstatusDependencia(sucursal);
                if (estatus == "0")
                    MessageBox.Show("La dependencia " + sucursal + " está habilitada en la administración central.", "DP", MessageBoxButtons.OK, MessageBoxIcon.Information);
                else if (estatus == "")
                    MessageBox.Show("La dependencia " + sucursal + " no está registrada en la administración central.", "DP", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                else
                    MessageBox.Show("La dependencia " + sucursal + " está bloqueada en la administración central.", "DP", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "DP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        void btnConfiguracion_Click(object sender, EventArgs e)
        {
            _shouldStop = true;
            new FrmDP003ConfiguracionDependencia().ShowDialog();
            _shouldStop = false;
            LlenaPaquetes();
        }

        void btnSalir_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Con el disparador "al cerrar la aplicación" se envía el paquete antes de salir.
        /// </summary>
        void FrmDC002PrincipalDependencia_FormClosing(object sender, FormClosingEventArgs e)
        {
            tmrDisparador.Stop();
            DP_Consulta.Disparador("SELECT EventoPV, PorTiempo, PorDia, PorSemana, EnLinea FROM tbldp_disparador");
            if (DP_Consulta.CerrarAplicacion)
                Envia();
        }
    }
}
