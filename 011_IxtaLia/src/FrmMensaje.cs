using System;
using System.Drawing;
using System.Windows.Forms;

namespace IxtaLia
{
    /// <summary>
    /// Avance del armado del paquete (según sus llamadas en DP_CreaXML): una
    /// forma por etapa; valor es la etapa (0 a 6), delfin..delfin6 la etapa en curso, y DP_General.vista/palomita
    /// las etapas terminadas y las que se incluyeron en el paquete.
    /// </summary>
    public partial class FrmMensaje : Form
    {
        public static int valor;
        public static bool delfin, delfin2, delfin3, delfin4, delfin5, delfin6;

        static readonly string[] etapas = { "Notas de venta", "Facturas", "Pedidos", "Operaciones de caja", "Cartera", "Entradas y salidas de almacén" };

        private Label lblTitulo;
        private Label lblEtapas;
        private ProgressBar prbAvance;

        public FrmMensaje()
        {
            lblTitulo = new Label();
            lblEtapas = new Label();
            prbAvance = new ProgressBar();
            lblTitulo.Location = new Point(12, 9);
            lblTitulo.Size = new Size(376, 20);
            lblTitulo.Text = "Generando paquete de transacciones...";
            lblEtapas.Location = new Point(12, 34);
            lblEtapas.Size = new Size(376, 110);
            prbAvance.Location = new Point(12, 150);
            prbAvance.Size = new Size(376, 20);
            prbAvance.Maximum = 6;
            ClientSize = new Size(400, 182);
            Controls.Add(lblTitulo);
            Controls.Add(lblEtapas);
            Controls.Add(prbAvance);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            ControlBox = false;
            StartPosition = FormStartPosition.CenterScreen;
            ShowInTaskbar = false;
            Text = "DP";
            VisibleChanged += FrmMensaje_VisibleChanged;
        }

        void FrmMensaje_VisibleChanged(object sender, EventArgs e)
        {
            if (!Visible)
                return;
            bool[] enCurso = { delfin, delfin2, delfin3, delfin4, delfin5, delfin6 };
            bool[] terminada = { DP_General.vista, DP_General.vista2, DP_General.vista3, DP_General.vista4, DP_General.vista5, DP_General.vista6 };
            bool[] enviada = { DP_General.palomita, DP_General.palomita2, DP_General.palomita3, DP_General.palomita4, DP_General.palomita5, DP_General.palomita6 };
            string texto = "";
            for (int i = 0; i < etapas.Length; i++)
            {
                if (terminada[i])
                    texto += (enviada[i] ? "✔ " : "— ") + etapas[i] + Environment.NewLine;
                else if (enCurso[i])
                    texto += "» " + etapas[i] + "..." + Environment.NewLine;
            }
            lblEtapas.Text = texto;
            prbAvance.Value = Math.Min(Math.Max(valor, 0), 6);
            //El armado sigue en el mismo hilo: se deja mostrar y pintar ya para que se vea la etapa
            Application.DoEvents();
            Refresh();
        }
    }
}
