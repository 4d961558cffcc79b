/*
 * Shows the rows of a SQL statement in a read-only grid so the user can pick one, and hands the
 * chosen row's first-column value to the caller through ComponentesNetGeneral.idBusqueda. The
 * constructor stores the statement and the connection. Load fills tablaDeDatos straight from the
 * statement, or, when parameter TA_ACT is not "0", with only the rows whose code is not in the
 * article group named by TA_AGR. Clicking a cell records its column name in nombre, which picks
 * the field the filter button searches. Double-click or Enter stores the id, sets bandera and
 * closes; Escape, the exit button and any close without bandera leave idBusqueda empty.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Data.Odbc;
using System.Data.OleDb;
using ZenneTra;

namespace EvsaNor
{
    // Clase publica
    public class FrmBusqueda : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox gpbBusqueda;
        private System.Windows.Forms.TextBox txtFiltro;
        private System.Windows.Forms.Button btnSalir;
        private System.Windows.Forms.Button btnFiltrar;
        private System.Windows.Forms.Button btnActualizar;
        private System.Windows.Forms.DataGridView dgvBusqueda;
        /// <summary>
        /// SQL passed to the constructor; when TA_ACT is not "0" its result must have columns named
        /// "Código" and "Nombre", because JuntaTablasArticulos reads them by name.
        /// </summary>
        private string sentencia;
        /// <summary>
        /// Rows shown on load, and restored by Actualizar or by filtering with an empty box.
        /// </summary>
        private DataTable tablaDeDatos;
        private DataTable tablasDeDatos2;
        private DataTable tabla;
        /// <summary>
        /// nombre holds the name of the last column clicked or confirmed with Enter and stays null
        /// until then; activo and codigota keep the TA_ACT and TA_AGR values read on load.
        /// </summary>
        internal string nombre, id, codigota, activo;
        /// <summary>
        /// True only after a row was chosen; FrmBusqueda_FormClosed clears idBusqueda when it is
        /// false.
        /// </summary>
        internal bool bandera;
        System.Data.Common.DbConnection conexion;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.gpbBusqueda = new System.Windows.Forms.GroupBox();
            this.txtFiltro = new System.Windows.Forms.TextBox();
            this.dgvBusqueda = new System.Windows.Forms.DataGridView();
            this.btnSalir = new System.Windows.Forms.Button();
            this.btnFiltrar = new System.Windows.Forms.Button();
            this.btnActualizar = new System.Windows.Forms.Button();
            this.gpbBusqueda.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvBusqueda)).BeginInit();
            this.SuspendLayout();
            // 
            // gpbBusqueda
            // 
            this.gpbBusqueda.BackColor = System.Drawing.Color.Transparent;
            this.gpbBusqueda.Controls.Add(this.txtFiltro);
            this.gpbBusqueda.Controls.Add(this.btnSalir);
            this.gpbBusqueda.Controls.Add(this.btnFiltrar);
            this.gpbBusqueda.Controls.Add(this.btnActualizar);
            this.gpbBusqueda.Location = new System.Drawing.Point(12, 279);
            this.gpbBusqueda.Name = "gpbBusqueda";
            this.gpbBusqueda.Size = new System.Drawing.Size(400, 90);
            this.gpbBusqueda.TabIndex = 11;
            this.gpbBusqueda.TabStop = false;
            // 
            // txtFiltro
            // 
            this.txtFiltro.Location = new System.Drawing.Point(84, 54);
            this.txtFiltro.Name = "txtFiltro";
            this.txtFiltro.Size = new System.Drawing.Size(155, 20);
            this.txtFiltro.TabIndex = 5;
            // 
            // dgvBusqueda
            // 
            this.dgvBusqueda.AllowUserToAddRows = false;
            this.dgvBusqueda.AllowUserToDeleteRows = false;
            this.dgvBusqueda.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvBusqueda.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvBusqueda.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.dgvBusqueda.Location = new System.Drawing.Point(12, 12);
            this.dgvBusqueda.Name = "dgvBusqueda";
            this.dgvBusqueda.ReadOnly = true;
            this.dgvBusqueda.RowHeadersVisible = false;
            this.dgvBusqueda.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvBusqueda.Size = new System.Drawing.Size(400, 261);
            this.dgvBusqueda.TabIndex = 10;
            this.dgvBusqueda.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvBusqueda_CellClick);
            this.dgvBusqueda.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvBusqueda_CellDoubleClick);
            this.dgvBusqueda.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvBusqueda_KeyDown);
            // 
            // btnSalir
            // 
            this.btnSalir.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnSalir.Image = global::EvsaNor.Properties.Resources.Salir32;
            this.btnSalir.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnSalir.Location = new System.Drawing.Point(318, 19);
            this.btnSalir.Name = "btnSalir";
            this.btnSalir.Size = new System.Drawing.Size(70, 60);
            this.btnSalir.TabIndex = 4;
            this.btnSalir.Text = "Esc";
            this.btnSalir.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnSalir.UseVisualStyleBackColor = true;
            this.btnSalir.Click += new System.EventHandler(this.btnSalir_Click);
            // 
            // btnFiltrar
            // 
            this.btnFiltrar.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnFiltrar.Image = global::EvsaNor.Properties.Resources.Filtro32;
            this.btnFiltrar.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnFiltrar.Location = new System.Drawing.Point(9, 19);
            this.btnFiltrar.Name = "btnFiltrar";
            this.btnFiltrar.Size = new System.Drawing.Size(70, 60);
            this.btnFiltrar.TabIndex = 2;
            this.btnFiltrar.Text = "Alt + &F";
            this.btnFiltrar.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnFiltrar.UseVisualStyleBackColor = true;
            this.btnFiltrar.Click += new System.EventHandler(this.btnFiltrar_Click);
            // 
            // btnActualizar
            // 
            this.btnActualizar.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnActualizar.Image = global::EvsaNor.Properties.Resources.Actualizar32;
            this.btnActualizar.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnActualizar.Location = new System.Drawing.Point(241, 19);
            this.btnActualizar.Name = "btnActualizar";
            this.btnActualizar.Size = new System.Drawing.Size(70, 60);
            this.btnActualizar.TabIndex = 3;
            this.btnActualizar.Text = "Alt + &R";
            this.btnActualizar.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnActualizar.UseVisualStyleBackColor = true;
            this.btnActualizar.Click += new System.EventHandler(this.btnActualizar_Click);
            // 
            // FrmBusqueda
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.AliceBlue;
            this.ClientSize = new System.Drawing.Size(424, 372);
            this.Controls.Add(this.gpbBusqueda);
            this.Controls.Add(this.dgvBusqueda);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmBusqueda";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "BÚSQUEDA";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FrmBusqueda_FormClosed);
            this.Load += new System.EventHandler(this.FrmBusqueda_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmBusqueda_KeyDown);
            this.gpbBusqueda.ResumeLayout(false);
            this.gpbBusqueda.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvBusqueda)).EndInit();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Constructor de la clase.
        /// </summary>
        /// <param name="sentencia">Es la instruccion SQL.</param>
        public FrmBusqueda(string sentencia, System.Data.Common.DbConnection conexionBD)
        {
            InitializeComponent();
            conexion = conexionBD;
            // KeyPreview lets FrmBusqueda_KeyDown see Escape even while the grid has focus.
            KeyPreview = true;
            this.sentencia = sentencia;
        }

        private void FrmBusqueda_Load(System.Object sender, System.EventArgs e)
        {
            bandera = false;

            activo = ComponentesNetGeneral.BuscaRegistroConVariasCondiciones("SELECT TA_ACT FROM tblParametrosGenerales", conexion);

            if (activo == "0")
            {
                tablaDeDatos = ComponentesNetGeneral.ObtieneDatosParaDataTable(sentencia, conexion);
            }

            //Tabla Nueva para Artículos de Alta Rotacion
            else
            {
                tabla = ComponentesNetGeneral.ObtieneDatosParaDataTable(sentencia, conexion);

                // Buscamos codigo de AGRUPACIÓN
                codigota = ComponentesNetGeneral.BuscaRegistroConVariasCondiciones("SELECT TA_AGR FROM tblParametrosGenerales", conexion);

                //Tabla de códigos principales
                tablasDeDatos2 = ComponentesNetGeneral.ObtieneDatosParaDataTable("SELECT COD1_ART AS 'Código' FROM tblGpoArticulos WHERE COD_AGR=" + Convert.ToInt16(codigota), conexion);


                //Juntamos los datos de tablasDeDatos2 (COD1_ART) con los datos de BUSCAR (tablasDeDatos)
                tablaDeDatos = JuntaTablasArticulos(tabla, tablasDeDatos2);
            }

            ControlesNetGeneral.LlenaGrid(dgvBusqueda, tablaDeDatos);
        }

        /// <summary>
        /// Returns a new table with string columns Código and Nombre that holds each Tabla1 row
        /// whose code matches no Tabla2 code. The codes listed in the condition never count as a
        /// match on either side, so those Tabla1 rows are always kept. Example: Tabla1 codes A, B,
        /// VTADIA and Tabla2 codes B, VTADIA give A and VTADIA. An empty Tabla2 keeps all of
        /// Tabla1.
        /// </summary>
        private DataTable JuntaTablasArticulos(DataTable Tabla1, DataTable Tabla2)
        {
            int cuenta1 = 0, cuenta2 = 0;
            DataRow renglon;
            DataTable Union = new DataTable();

            Union.Columns.Add("Código");
            Union.Columns.Add("Nombre");

            //Obtenemos cantidad de datos de tablas
            cuenta1 = Tabla1.Rows.Count;
            cuenta2 = Tabla2.Rows.Count;

            bool Uniendo;

            for (int i = 0; i < cuenta1; i++)
            {
                Uniendo = false;

                for (int ii = 0; ii < cuenta2; ii++)
                {
                    //Se anejan Códigos Excepcionales a la lista de Búsqueda Artículos
                    if (Tabla1.Rows[i]["Código"].ToString() != "VTADIA" && Tabla1.Rows[i]["Código"].ToString() != "DEPURADO" && Tabla1.Rows[i]["Código"].ToString() != "PSECOMISION" && Tabla1.Rows[i]["Código"].ToString() != "PS_CFDI33_GLOBAL_SAT" && Tabla2.Rows[ii]["Código"].ToString() != "VTADIA" && Tabla2.Rows[ii]["Código"].ToString() != "DEPURADO" && Tabla2.Rows[ii]["Código"].ToString() != "PSECOMISION" && Tabla2.Rows[ii]["Código"].ToString() != "PS_CFDI33_GLOBAL_SAT")
                    {
                        //Se anexan artículos de Alta Rotación No repetidos
                        if (Tabla1.Rows[i]["Código"].ToString() == Tabla2.Rows[ii]["Código"].ToString())
                        {
                            Uniendo = true;
                            // Pushes the index past the end to leave the inner loop at the first
                            // match.
                            ii = cuenta2 + 1; 
                        }
                    }
                }

                if (!Uniendo)
                {
                    renglon = Union.NewRow();
                    renglon["Código"] = Tabla1.Rows[i]["Código"].ToString();
                    renglon["Nombre"] = Tabla1.Rows[i]["Nombre"].ToString();
                    Union.Rows.Add(renglon);
                }
            }

            return Union;
        }

        private void btnActualizar_Click(System.Object sender, System.EventArgs e)
        {
            // Refills from the cached table without querying the database again.
            ControlesNetGeneral.LlenaGrid(dgvBusqueda, tablaDeDatos);
        }

        private void btnFiltrar_Click(System.Object sender, System.EventArgs e)
        {
            if (txtFiltro.Text != "")
            {
                DataTable tablaFiltrada = new DataTable();
                string campo;

                // Searches by code only when the last column picked was named "Código"; any other
                // column, or none picked yet, searches by description.
                if (nombre == "Código")
                {
                    campo = "COD1_ART";
                }
                else
                {
                    campo = "DES1_ART";
                }

                // Queries tblCatArticulos directly, so the result does not pass through the
                // statement or the group exclusion used on load; single quotes in the text are
                // doubled so they stay inside the literal. Example: text 12 with Código picked
                // gives WHERE COD1_ART LIKE '%12%' ORDER BY COD1_ART.
                tablaFiltrada = ComponentesNetGeneral.ObtieneDatosParaDataTable(
                        "SELECT COD1_ART AS Código, DES1_ART AS Nombre FROM tblCatArticulos WHERE " + campo + " LIKE '%" + txtFiltro.Text.Replace("'", "''") + "%' ORDER BY " + campo, conexion);

                ControlesNetGeneral.LlenaGrid(dgvBusqueda, tablaFiltrada);
            }
            else
            {
                ControlesNetGeneral.LlenaGrid(dgvBusqueda, tablaDeDatos);
            }
        }

        private void dgvBusqueda_CellClick(System.Object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            int col = e.ColumnIndex;

            // A column index of -1 comes from the row header area; it is ignored so nombre keeps
            // its previous value.
            if (col >= 0)
            {
                nombre = dgvBusqueda.Columns[col].Name.ToString();
            }
        }

        private void dgvBusqueda_CellDoubleClick(System.Object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            // Header double-clicks report row -1 and do not select anything.
            if (e.RowIndex < 0 || dgvBusqueda.CurrentCell == null)
            {
                return;
            }

            // Always takes the first column of the current row, whatever cell was clicked.
            ComponentesNetGeneral.idBusqueda = dgvBusqueda[0, dgvBusqueda.CurrentCell.RowIndex].Value.ToString();
            // Set before Close so FrmBusqueda_FormClosed keeps the stored id.
            bandera = true;
            Close();
        }

        private void FrmBusqueda_KeyDown(System.Object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                ComponentesNetGeneral.idBusqueda = "";
                Close();
            }
        }

        private void dgvBusqueda_KeyDown(System.Object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                int colIndex = dgvBusqueda.CurrentCellAddress.X;
                // CurrentCellAddress.X is -1 when no cell is current, as in an empty grid.
                if (colIndex < 0 || dgvBusqueda.CurrentCell == null)
                {
                    return;
                }
                nombre = dgvBusqueda.Columns[colIndex].Name.ToString();

                ComponentesNetGeneral.idBusqueda = dgvBusqueda[0, dgvBusqueda.CurrentCell.RowIndex].Value.ToString();
                bandera = true;
                Close();
            }
        }

        private void btnSalir_Click(System.Object sender, System.EventArgs e)
        {
            ComponentesNetGeneral.idBusqueda = "";
            Close();
        }

        private void FrmBusqueda_FormClosed(System.Object sender, System.Windows.Forms.FormClosedEventArgs e)
        {
            // Covers closing from the title bar, which passes through none of the button or key
            // handlers.
            if (!bandera)
            {
                ComponentesNetGeneral.idBusqueda = "";
            }
        }
    }
}
