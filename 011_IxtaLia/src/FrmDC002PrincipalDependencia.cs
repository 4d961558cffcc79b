using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using EvsaNor;

namespace IxtaLia
{
    /// <summary>
    /// Pantalla principal de la dependencia (según sus llamadas): arma y sube el
    /// paquete de transacciones pendientes cuando lo pide el disparador (tbldp_disparador) o el botón, reenvía el
    /// rango de fechas que pide la AC (tbldp_disparador.Envio_Archivo, escrito por FrmAC026RecibirTransacciones),
    /// consulta el estatus de la sucursal en la AC y abre la configuración. Mientras la configuración está abierta
    /// (_shouldStop) el disparador no corre.
    /// </summary>
    public partial class FrmDC002PrincipalDependencia : Form
    {
        public static volatile bool _shouldStop = false;

        private DateTime ultimoEnvio = DateTime.Now;
        private string ultimoMinuto = "";

        private Button btnEnviar, btnEstatus, btnConfiguracion, btnSalir;
        private DataGridView dgvPaquetes;
        private Label lblDisparador;
        private Timer tmrDisparador;

        public FrmDC002PrincipalDependencia()
        {
            Text = "Dependencia";
            ClientSize = new Size(760, 436);
            StartPosition = FormStartPosition.CenterScreen;
            btnEnviar = Boton("Enviar paquete", 12, 12, btnEnviar_Click);
            btnEstatus = Boton("Estatus en la AC", 180, 12, btnEstatus_Click);
            btnConfiguracion = Boton("Configuración", 348, 12, btnConfiguracion_Click);
            btnSalir = Boton("Salir", 590, 12, btnSalir_Click);
            lblDisparador = new Label { Location = new Point(12, 62), Size = new Size(736, 20) };
            dgvPaquetes = new DataGridView { Location = new Point(12, 86), Size = new Size(736, 338), ReadOnly = true, AllowUserToAddRows = false, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill };
            Controls.AddRange(new Control[] { lblDisparador, dgvPaquetes });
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
        /// Revisa una vez por minuto la solicitud de la AC y el disparador: cada N minutos, diario a la hora o el día de
        /// la semana a la hora.
        /// </summary>
        void tmrDisparador_Tick(object sender, EventArgs e)
        {
            if (_shouldStop)
                return;
            // Solicitud de la AC: "<del>_<al>_<1 con los ya enviados, 0 sin ellos>" (fechas yyyy-MM-dd); se atiende una vez.
            string solicitud = DP_Consulta.consulta("SELECT Envio_Archivo FROM tbldp_disparador");
            if (solicitud != "")
            {
                string[] partes = solicitud.Split('_');
                ComponentesNetGeneral.FunicionEjecucion("UPDATE tbldp_disparador SET Envio_Archivo = ''", DP_General.conexionGlobal);
                Reenvia(partes[0], partes[1], partes[2] == "1" ? "0 AND 1" : "0 AND 0");
            }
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
        void Reenvia(string del, string al, string movimientos)
        {
            tmrDisparador.Stop();
            Cursor = Cursors.WaitCursor;
            try
            {
                DP_CreaXML.crear1(del, al, movimientos);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "DP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            Cursor = Cursors.Default;
            LlenaPaquetes();
            tmrDisparador.Start();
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
