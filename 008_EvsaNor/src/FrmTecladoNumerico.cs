using System;
using System.Drawing;
using System.Windows.Forms;

namespace EvsaNor
{
    /// <summary>
    /// Teclado en pantalla numérico que abre Teclados.LlamaTeclado: como FrmTeclado, solo con dígitos,
    /// y con el punto decimal (uno) cuando Teclados.decimales lo permite.
    /// </summary>
    public class FrmTecladoNumerico : FrmTeclado
    {
        public FrmTecladoNumerico()
        {
            this.Name = "FrmTecladoNumerico";
            this.Text = "Teclado numérico";
            pnlTeclas.Controls.Clear();
            pnlTeclas.Width = 164;
            AgregaTeclas(Teclados.decimales ? new[] { "789", "456", "123", "0." } : new[] { "789", "456", "123", "0" });
            txtCaptura.Width = 164;
            txtCaptura.KeyPress += new KeyPressEventHandler(this.txtCaptura_KeyPress);
            pnlTeclas.Height = 5 * 54 + 4;
            btnAceptar.Location = new Point(8, pnlTeclas.Bottom + 6);
            btnAceptar.Width = 78;
            btnCancelar.Location = new Point(94, pnlTeclas.Bottom + 6);
            btnCancelar.Width = 78;
            this.ClientSize = new Size(180, btnAceptar.Bottom + 8);
        }

        protected override bool Admite(string texto)
        {
            if (texto == ".") return Teclados.decimales && txtCaptura.Text.Remove(txtCaptura.SelectionStart, txtCaptura.SelectionLength).IndexOf('.') < 0;
            return texto.Length == 1 && char.IsDigit(texto[0]);
        }

        /// <summary>Lo que se teclea en el teclado físico pasa por la misma regla.</summary>
        void txtCaptura_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!char.IsControl(e.KeyChar) && !Admite(e.KeyChar.ToString())) e.Handled = true;
        }
    }
}
