/*
 * Edits the selectable lists. The combo is filled from tblListasSeleccNombre, and choosing an
 * entry loads that list's name and ingredients into the grid. Ingredients are added by catalog
 * code or removed one at a time. Saving sends the list code, the name and every grid code to
 * clsBLL in one call, then rebuilds the combo and starts a blank list.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace TordaVo
{
    /// <summary>
    /// Definición de las listas seleccionables (tblListasSeleccNombre y tblListasSeleccionables).
    /// </summary>
    public class FrmListaIngredientes : Form
    {
        /// <summary>
        /// Parallel to cboListas.Items by position, so SelectedIndex picks the list code here; both
        /// are rebuilt together in ActualizarComboDeListas.
        /// </summary>
        private ListItem[] arrLista;

        public FrmListaIngredientes()
        {
            this.InitializeComponent();
            // Controls must exist before the combo and fields are filled, so InitializeComponent
            // runs first.
            this.ActualizarComboDeListas();
            this.NuevaLista();
        }

        private void ActualizarComboDeListas()
        {
            DataTable dataTable = clsBLL.ExecuteSearchQuery("SELECT COD_LISTA AS CODIGO, NOM_LISTA AS NOMBRE FROM tblListasSeleccNombre ORDER BY COD_LISTA");
            this.arrLista = new ListItem[dataTable.Rows.Count];
            // SelectedIndex drops to -1 here; the change handler ignores -1, so no list is loaded
            // during the refill.
            this.cboListas.Items.Clear();
            for (int i = 0; i < dataTable.Rows.Count; i++)
            {
                this.arrLista[i] = new ListItem(dataTable.Rows[i][0].ToString(), dataTable.Rows[i][1].ToString());
                // The shown text joins code and name, e.g. code "3" and name "Salsas" give "3 -
                // Salsas".
                this.cboListas.Items.Add(this.arrLista[i].ID + " - " + this.arrLista[i].Name);
            }
        }

        private void NuevaLista()
        {
            // txtCodLista is read-only, so this value is the code GuardaLista will save under.
            this.txtCodLista.Text = clsBLL.GetIngredienteMaxCodLista();
            this.txtNombre.Text = string.Empty;
            this.txtIngrediente.Text = string.Empty;
            this.dgvIngredientes.Rows.Clear();
            this.txtNombre.Focus();
        }

        private void MostrarLista(string strCodLista)
        {
            this.txtCodLista.Text = strCodLista;
            DataTable nombre = clsBLL.GetListaSeleccionableNombre(strCodLista);
            this.txtNombre.Text = (nombre.Rows.Count > 0) ? nombre.Rows[0][0].ToString() : string.Empty;
            // Clearing first keeps the previous list's rows from mixing with the loaded ones.
            this.dgvIngredientes.Rows.Clear();
            DataTable ingredientes = clsBLL.GetIngredientesParaAgregarLista(strCodLista);
            for (int i = 0; i < ingredientes.Rows.Count; i++)
            {
                this.dgvIngredientes.Rows.Add(ingredientes.Rows[i][0].ToString(), ingredientes.Rows[i][1].ToString());
            }
        }

        private void AgregaIngrediente()
        {
            // Trimming and upper-casing make " ab12 " search as "AB12"; blank input does nothing.
            string strCodigo = this.txtIngrediente.Text.Trim().ToUpper();
            if (strCodigo == string.Empty)
            {
                return;
            }

            DataTable articulo = clsBLL.GetIngredienteParaAgregarLista(strCodigo);
            if (articulo.Rows.Count == 0)
            {
                new FrmMessageBox("El código no se encuentra", "en el catálogo.", true).ShowDialog();
                return;
            }

            // Each code may appear at most once; column 0 of every row is compared against the
            // catalog code found.
            for (int i = 0; i < this.dgvIngredientes.Rows.Count; i++)
            {
                if (this.dgvIngredientes.Rows[i].Cells[0].Value.ToString() == articulo.Rows[0][0].ToString())
                {
                    new FrmMessageBox("El ingrediente ya existe.", "No es posible agregarlo.", true).ShowDialog();
                    return;
                }
            }

            this.dgvIngredientes.Rows.Add(articulo.Rows[0][0].ToString(), articulo.Rows[0][1].ToString());
            // The text is cleared only on success, so a rejected code stays in the box for
            // correction.
            this.txtIngrediente.Text = string.Empty;
        }

        private void BorraIngrediente()
        {
            if (this.dgvIngredientes.CurrentRow == null)
            {
                return;
            }

            FrmMessageBox frmMessageBox = new FrmMessageBox("¿Está seguro que desea quitar", "el ingrediente?");
            frmMessageBox.ShowDialog();
            // bMessageResponse is true only after "Sí"; closing the dialog any other way keeps the
            // row.
            if (frmMessageBox.bMessageResponse)
            {
                this.dgvIngredientes.Rows.RemoveAt(this.dgvIngredientes.CurrentRow.Index);
            }
        }

        private void GuardaLista()
        {
            if (this.txtNombre.Text.Trim() == string.Empty)
            {
                new FrmMessageBox("Debe definir el nombre", "de la lista.", true).ShowDialog();
                return;
            }

            if (this.dgvIngredientes.Rows.Count == 0)
            {
                new FrmMessageBox("Debe agregar al menos un", "ingrediente a la lista.", true).ShowDialog();
                return;
            }

            // One-column table of codes in grid order, passed as the list's full set of
            // ingredients.
            DataTable dataTable = new DataTable();
            dataTable.Columns.Add("COD_ART", typeof(string));
            for (int i = 0; i < this.dgvIngredientes.Rows.Count; i++)
            {
                dataTable.Rows.Add(this.dgvIngredientes.Rows[i].Cells[0].Value.ToString());
            }

            // On failure the form keeps its edits, so the user can retry.
            if (!clsBLL.SetIngredientesAgregadosLista(this.txtCodLista.Text, this.txtNombre.Text.Trim(), dataTable))
            {
                new FrmMessageBox("Ha ocurrido un error al querer", "guardar los datos.", true).ShowDialog();
                return;
            }

            // The combo is rebuilt so a new or renamed list appears, then the form resets.
            this.ActualizarComboDeListas();
            this.NuevaLista();
        }

        private void EliminaLista()
        {
            FrmMessageBox frmMessageBox = new FrmMessageBox("¿Está seguro que desea eliminar", "la lista?");
            frmMessageBox.ShowDialog();
            if (frmMessageBox.bMessageResponse)
            {
                // Deletes by the code shown in txtCodLista, then refreshes like a save.
                clsBLL.DelListaIngredientes(this.txtCodLista.Text);
                this.ActualizarComboDeListas();
                this.NuevaLista();
            }
        }

        private void cboListas_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.cboListas.SelectedIndex >= 0)
            {
                this.MostrarLista(this.arrLista[this.cboListas.SelectedIndex].ID);
            }
        }

        private void txtIngrediente_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyValue 13 is Enter; suppressing it keeps the key from also reaching the text box.
            if (e.KeyValue == 13)
            {
                this.AgregaIngrediente();
                e.Handled = true;
                e.SuppressKeyPress = true;
            }
        }

        private void txtIngrediente_DoubleClick(object sender, EventArgs e)
        {
            // The text returned by LlamaTeclado replaces the box content and is added at once.
            this.txtIngrediente.Text = EvsaNor.Teclados.LlamaTeclado(false, false, false, this.txtIngrediente.MaxLength, 0, 0);
            this.AgregaIngrediente();
        }

        private void txtNombre_DoubleClick(object sender, EventArgs e)
        {
            this.txtNombre.Text = EvsaNor.Teclados.LlamaTeclado(false, false, false, this.txtNombre.MaxLength, 0, 0);
        }

        private void FrmListaIngredientes_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is set, so these keys work whichever control has focus; "Eliminar lista"
            // has no key.
            switch (e.KeyCode)
            {
                case Keys.Escape:
                    this.Close();
                    break;
                case Keys.F2:
                    this.NuevaLista();
                    break;
                case Keys.F3:
                    this.BorraIngrediente();
                    break;
                case Keys.F10:
                    this.GuardaLista();
                    break;
            }
        }

        /// <summary>
        /// Buttons share y = 440 and a 100×50 size; callers step x by 110 (12…452), leaving
        /// 10-pixel gaps and ending at 552 within the 560-wide client area.
        /// </summary>
        private Button Boton(string strTexto, int x, EventHandler clic)
        {
            Button boton = new Button();
            boton.Font = new Font("Calibri", 11.25F);
            boton.Location = new Point(x, 440);
            boton.Size = new Size(100, 50);
            boton.Text = strTexto;
            boton.Click += clic;
            this.Controls.Add(boton);
            return boton;
        }

        private void InitializeComponent()
        {
            this.lblLista = new Label();
            this.cboListas = new ComboBox();
            this.lblCodLista = new Label();
            this.txtCodLista = new TextBox();
            this.lblNombre = new Label();
            this.txtNombre = new TextBox();
            this.lblIngrediente = new Label();
            this.txtIngrediente = new TextBox();
            this.dgvIngredientes = new clsDataGrid();
            ((System.ComponentModel.ISupportInitialize)(this.dgvIngredientes)).BeginInit();
            this.SuspendLayout();
            this.lblLista.Location = new Point(12, 15);
            this.lblLista.Size = new Size(120, 26);
            this.lblLista.Text = "Listas:";
            this.cboListas.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboListas.Location = new Point(140, 12);
            this.cboListas.Name = "cboListas";
            this.cboListas.Size = new Size(400, 26);
            this.cboListas.SelectedIndexChanged += new EventHandler(this.cboListas_SelectedIndexChanged);
            this.lblCodLista.Location = new Point(12, 50);
            this.lblCodLista.Size = new Size(120, 26);
            this.lblCodLista.Text = "Lista:";
            this.txtCodLista.Location = new Point(140, 47);
            this.txtCodLista.Name = "txtCodLista";
            this.txtCodLista.ReadOnly = true;
            this.txtCodLista.Size = new Size(80, 26);
            this.lblNombre.Location = new Point(12, 85);
            this.lblNombre.Size = new Size(120, 26);
            this.lblNombre.Text = "Nombre:";
            this.txtNombre.Location = new Point(140, 82);
            this.txtNombre.MaxLength = 50;
            this.txtNombre.Name = "txtNombre";
            this.txtNombre.Size = new Size(400, 26);
            this.txtNombre.DoubleClick += new EventHandler(this.txtNombre_DoubleClick);
            this.lblIngrediente.Location = new Point(12, 120);
            this.lblIngrediente.Size = new Size(120, 26);
            this.lblIngrediente.Text = "Ingrediente:";
            this.txtIngrediente.CharacterCasing = CharacterCasing.Upper;
            this.txtIngrediente.Location = new Point(140, 117);
            this.txtIngrediente.MaxLength = 20;
            this.txtIngrediente.Name = "txtIngrediente";
            this.txtIngrediente.Size = new Size(200, 26);
            this.txtIngrediente.KeyDown += new KeyEventHandler(this.txtIngrediente_KeyDown);
            this.txtIngrediente.DoubleClick += new EventHandler(this.txtIngrediente_DoubleClick);
            this.dgvIngredientes.AllowUserToAddRows = false;
            this.dgvIngredientes.AllowUserToDeleteRows = false;
            this.dgvIngredientes.Columns.Add("COD_ART", "Código");
            this.dgvIngredientes.Columns.Add("DES1_ART", "Ingrediente");
            this.dgvIngredientes.Columns[0].Width = 130;
            this.dgvIngredientes.Columns[1].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.dgvIngredientes.Location = new Point(12, 155);
            this.dgvIngredientes.MultiSelect = false;
            this.dgvIngredientes.Name = "dgvIngredientes";
            this.dgvIngredientes.ReadOnly = true;
            this.dgvIngredientes.RowHeadersVisible = false;
            this.dgvIngredientes.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvIngredientes.Size = new Size(536, 270);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.AliceBlue;
            this.ClientSize = new Size(560, 505);
            this.Controls.Add(this.lblLista);
            this.Controls.Add(this.cboListas);
            this.Controls.Add(this.lblCodLista);
            this.Controls.Add(this.txtCodLista);
            this.Controls.Add(this.lblNombre);
            this.Controls.Add(this.txtNombre);
            this.Controls.Add(this.lblIngrediente);
            this.Controls.Add(this.txtIngrediente);
            this.Controls.Add(this.dgvIngredientes);
            this.cmdNueva = this.Boton("F2 Nueva", 12, delegate { this.NuevaLista(); });
            this.cmdBorrar = this.Boton("F3 Quitar", 122, delegate { this.BorraIngrediente(); });
            this.cmdEliminar = this.Boton("Eliminar lista", 232, delegate { this.EliminaLista(); });
            this.cmdGuardar = this.Boton("F10 Guardar", 342, delegate { this.GuardaLista(); });
            this.cmdSalir = this.Boton("Esc Salir", 452, delegate { this.Close(); });
            this.Font = new Font("Calibri", 11.25F);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmListaIngredientes";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Listas Seleccionables";
            this.KeyDown += new KeyEventHandler(this.FrmListaIngredientes_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.dgvIngredientes)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private Label lblLista;
        private ComboBox cboListas;
        private Label lblCodLista;
        private TextBox txtCodLista;
        private Label lblNombre;
        private TextBox txtNombre;
        private Label lblIngrediente;
        private TextBox txtIngrediente;
        /// <summary>
        /// Column 0 holds the article code that saving and the duplicate check read; column 1 holds
        /// its description. Rows are read-only and are added only by code.
        /// </summary>
        private clsDataGrid dgvIngredientes;
        private Button cmdNueva;
        private Button cmdBorrar;
        private Button cmdEliminar;
        private Button cmdGuardar;
        private Button cmdSalir;
    }
}
