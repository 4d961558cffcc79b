/*
 * Shows a touch keyboard that types into a single text box and returns the result through static
 * fields of Teclados. InitializeComponent reads Teclados.tipoCampo, tamaño, x and y, so those must
 * be set before the form is created. Every key goes through Escribe, which checks the virtual
 * Admite and the length limit, so a derived keyboard can restrict input and pass its own rows to
 * AgregaTeclas.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace EvsaNor
{
    /// <summary>
    /// Teclado en pantalla alfanumérico que abre Teclados.LlamaTeclado: toma de Teclados si es
    /// contraseña (tipoCampo), la longitud máxima (tamaño) y la posición (x, y); al aceptar deja el texto
    /// en Teclados.cadenaDeEnvio y Teclados.cancelado en false, al cancelar Teclados.cancelado en true.
    /// </summary>
    public class FrmTeclado : Form
    {
        protected TextBox txtCaptura;
        protected Button btnAceptar, btnCancelar;
        protected FlowLayoutPanel pnlTeclas;
        protected bool bMayusculas = true;

        public FrmTeclado()
        {
            InitializeComponent();
            AgregaTeclas(new[] { "1234567890", "QWERTYUIOP", "ASDFGHJKLÑ", "ZXCVBNM,.-" });
        }

        protected void InitializeComponent()
        {
            this.txtCaptura = new TextBox();
            this.pnlTeclas = new FlowLayoutPanel();
            this.btnAceptar = new Button();
            this.btnCancelar = new Button();
            this.SuspendLayout();
            this.txtCaptura.Font = new Font("Microsoft Sans Serif", 14F);
            this.txtCaptura.Location = new Point(8, 8);
            this.txtCaptura.Name = "txtCaptura";
            this.txtCaptura.Width = 520;
            this.txtCaptura.UseSystemPasswordChar = Teclados.tipoCampo;
            this.txtCaptura.MaxLength = Teclados.tamaño > 0 ? Teclados.tamaño : 32767;
            this.pnlTeclas.Location = new Point(8, 48);
            this.pnlTeclas.Name = "pnlTeclas";
            this.pnlTeclas.Size = new Size(524, 274);
            this.pnlTeclas.BackgroundImage = global::EvsaNor.Properties.Resources.fondoTeclado;
            this.btnAceptar.Image = global::EvsaNor.Properties.Resources.botonEnter;
            this.btnAceptar.ImageAlign = ContentAlignment.MiddleLeft;
            this.btnAceptar.Location = new Point(300, 328);
            this.btnAceptar.Name = "btnAceptar";
            this.btnAceptar.Size = new Size(112, 40);
            this.btnAceptar.Text = "Aceptar";
            this.btnAceptar.Click += new EventHandler(this.btnAceptar_Click);
            this.btnCancelar.Image = global::EvsaNor.Properties.Resources.Cancel;
            this.btnCancelar.ImageAlign = ContentAlignment.MiddleLeft;
            this.btnCancelar.Location = new Point(420, 328);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new Size(112, 40);
            this.btnCancelar.Text = "Cancelar";
            this.btnCancelar.Click += new EventHandler(this.btnCancelar_Click);
            this.AcceptButton = this.btnAceptar;
            this.CancelButton = this.btnCancelar;
            this.ClientSize = new Size(540, 376);
            this.Controls.Add(this.txtCaptura);
            this.Controls.Add(this.pnlTeclas);
            this.Controls.Add(this.btnAceptar);
            this.Controls.Add(this.btnCancelar);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.KeyPreview = true;
            this.Name = "FrmTeclado";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.Manual;
            this.Location = new Point(Teclados.x, Teclados.y);
            this.Text = "Teclado";
            this.TopMost = true;
            this.FormClosing += new FormClosingEventHandler(this.FrmTeclado_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>Un botón por carácter de cada renglón, más las teclas especiales.</summary>
        protected void AgregaTeclas(string[] renglones)
        {
            foreach (string renglon in renglones)
            {
                foreach (char c in renglon)
                    pnlTeclas.Controls.Add(Tecla(c.ToString(), 44, new EventHandler(this.Tecla_Click)));
                // Breaks the flow after each row's last key, so every string in renglones starts a
                // new row.
                pnlTeclas.SetFlowBreak(pnlTeclas.Controls[pnlTeclas.Controls.Count - 1], true);
            }
            // Only the exact FrmTeclado type gets the shift and space keys. Derived types get
            // backspace and clear keys 72 pixels wide instead of 100.
            if (this.GetType() == typeof(FrmTeclado))
            {
                Button mayus = Tecla("Mayús", 100, new EventHandler(this.Mayusculas_Click));
                mayus.Image = global::EvsaNor.Properties.Resources.botonVertical;
                pnlTeclas.Controls.Add(mayus);
                Button espacio = Tecla(" ", 200, new EventHandler(this.Tecla_Click));
                espacio.Image = global::EvsaNor.Properties.Resources.botonEspacio;
                pnlTeclas.Controls.Add(espacio);
            }
            int ancho = this.GetType() == typeof(FrmTeclado) ? 100 : 72;
            pnlTeclas.Controls.Add(Tecla("←", ancho, new EventHandler(this.Borrar_Click)));
            pnlTeclas.Controls.Add(Tecla("Limpiar", ancho, new EventHandler(this.Limpiar_Click)));
        }

        protected Button Tecla(string texto, int ancho, EventHandler clic)
        {
            Button b = new Button();
            b.Text = texto;
            b.Name = "btnTecla" + texto;
            b.Size = new Size(ancho, 48);
            b.Font = new Font("Microsoft Sans Serif", 12F);
            b.TabStop = false;
            b.Click += clic;
            return b;
        }

        protected virtual bool Admite(string texto)
        {
            return true;
        }

        protected void Escribe(string texto)
        {
            // Typing replaces the selection, so the limit is checked on the length that would
            // remain. With MaxLength 4 and text ABCD, one selected character leaves 3 and the key
            // is accepted; with nothing selected it leaves 4 and the key is ignored.
            if (!Admite(texto) || txtCaptura.TextLength - txtCaptura.SelectionLength >= txtCaptura.MaxLength) return;
            txtCaptura.SelectedText = texto;
            txtCaptura.Focus();
        }

        void Tecla_Click(object sender, EventArgs e)
        {
            string t = ((Button)sender).Text;
            // Shift starts on, so letters come out upper case until Mayús is pressed. Digits and
            // punctuation are unchanged either way.
            Escribe(bMayusculas ? t.ToUpper() : t.ToLower());
        }

        void Mayusculas_Click(object sender, EventArgs e)
        {
            bMayusculas = !bMayusculas;
            txtCaptura.Focus();
        }

        void Borrar_Click(object sender, EventArgs e)
        {
            // With no selection, this selects the character before the caret so the next line
            // deletes it. At the start of the text, nothing is removed.
            if (txtCaptura.SelectionLength == 0 && txtCaptura.SelectionStart > 0)
                txtCaptura.Select(txtCaptura.SelectionStart - 1, 1);
            txtCaptura.SelectedText = "";
            txtCaptura.Focus();
        }

        void Limpiar_Click(object sender, EventArgs e)
        {
            txtCaptura.Clear();
            txtCaptura.Focus();
        }

        void btnAceptar_Click(object sender, EventArgs e)
        {
            Teclados.cadenaDeEnvio = txtCaptura.Text;
            Teclados.cancelado = false;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        void btnCancelar_Click(object sender, EventArgs e)
        {
            Teclados.cancelado = true;
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>Cerrar con la X también cuenta como cancelar.</summary>
        void FrmTeclado_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Accept sets DialogResult to OK before closing, so only that path leaves cancelado
            // false.
            if (this.DialogResult != DialogResult.OK) Teclados.cancelado = true;
        }
    }
}
