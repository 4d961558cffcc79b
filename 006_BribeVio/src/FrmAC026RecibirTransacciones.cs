/*
 * A form that asks one branch, or every branch, to produce a transaction file for a date range. On
 * load, ConstruirForms fills the branch combo box. The Recibir Paquete handler builds a request
 * string from the two date pickers and the checkbox. For each target branch it then creates an
 * ODBC connection from the DSN stored in tblac_Dependencias.Conexion_Dp and runs an UPDATE that
 * puts that string into tbldp_disparador.Envio_Archivo. Branches whose Estatus is not "0" are
 * skipped with a message. Leer Archivos opens a separate file-selection dialog.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Data.Common;
using System.Data.Odbc;
using System.Data.SqlClient;
using System.Globalization;
using EvsaNor;
using BribeVio.Properties;


namespace BribeVio
{
    /// <summary>
    /// Clase utilizada para recibir las transacciones creadas en la dependencia y enviarlas al servidor
    /// </summary>
    public class FrmAC026RecibirTransacciones : Form
    {
        #region ATRIBUTOS

        public static DataTable tablaDSN;
        /// <summary>
        /// Reassigned for each target branch in btnRecibirPaquete_Click, so after a run it refers
        /// to the connection built for the last branch processed.
        /// </summary>
        internal DbConnection Conexion;

        #region COMPONENTES

        private IContainer components;
        private Button btnSalir;
        private Button btnRecibirPaquete;
        private CheckBox chkIncluirMovimientos;
        private Label lblAl;
        private Label lblDel;
        private ComboBox cmbDependencias;
        private RadioButton radTodas;
        private RadioButton radDependencia;
        private DateTimePicker dtpDel;
        private DateTimePicker dtpAl;
        private PictureBox pictureBox1;
        private Button btnlimpiar;
        private Button btnAyuda;
        private Button btnLeerArchivos;

        #endregion

        #endregion

        #region DISEÑADOR

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Wires every event handler the form uses (Load, KeyDown and four Click handlers), so
        /// renaming a handler requires changing it here too.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FrmAC026RecibirTransacciones));
            this.btnSalir = new Button();
            this.btnRecibirPaquete = new Button();
            this.chkIncluirMovimientos = new CheckBox();
            this.lblAl = new Label();
            this.lblDel = new Label();
            this.cmbDependencias = new ComboBox();
            this.radTodas = new RadioButton();
            this.radDependencia = new RadioButton();
            this.dtpDel = new DateTimePicker();
            this.dtpAl = new DateTimePicker();
            this.pictureBox1 = new PictureBox();
            this.btnlimpiar = new Button();
            this.btnAyuda = new Button();
            this.btnLeerArchivos = new Button();
            ((ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // btnSalir
            // 
            this.btnSalir.BackColor = Color.Azure;
            this.btnSalir.BackgroundImage = Resources.boton;
            this.btnSalir.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.btnSalir.Location = new Point(624, 228);
            this.btnSalir.Margin = new Padding(4, 5, 4, 5);
            this.btnSalir.Name = "btnSalir";
            this.btnSalir.Size = new Size(94, 60);
            this.btnSalir.TabIndex = 10;
            this.btnSalir.Text = "Salir";
            this.btnSalir.UseVisualStyleBackColor = false;
            this.btnSalir.Click += new EventHandler(this.btnSalir_Click);
            // 
            // btnRecibirPaquete
            // 
            this.btnRecibirPaquete.BackColor = Color.Azure;
            this.btnRecibirPaquete.BackgroundImage = Resources.boton;
            this.btnRecibirPaquete.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.btnRecibirPaquete.Location = new Point(430, 228);
            this.btnRecibirPaquete.Margin = new Padding(4, 5, 4, 5);
            this.btnRecibirPaquete.Name = "btnRecibirPaquete";
            this.btnRecibirPaquete.Size = new Size(94, 60);
            this.btnRecibirPaquete.TabIndex = 8;
            this.btnRecibirPaquete.Text = "Recibir Paquete";
            this.btnRecibirPaquete.UseVisualStyleBackColor = false;
            this.btnRecibirPaquete.Click += new EventHandler(this.btnRecibirPaquete_Click);
            // 
            // chkIncluirMovimientos
            // 
            this.chkIncluirMovimientos.AutoSize = true;
            this.chkIncluirMovimientos.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.chkIncluirMovimientos.Location = new Point(318, 162);
            this.chkIncluirMovimientos.Margin = new Padding(4, 5, 4, 5);
            this.chkIncluirMovimientos.Name = "chkIncluirMovimientos";
            this.chkIncluirMovimientos.Size = new Size(249, 24);
            this.chkIncluirMovimientos.TabIndex = 7;
            this.chkIncluirMovimientos.Text = "Incluir movimientos ya enviados";
            this.chkIncluirMovimientos.UseVisualStyleBackColor = true;
            // 
            // lblAl
            // 
            this.lblAl.AutoSize = true;
            this.lblAl.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lblAl.Location = new Point(494, 121);
            this.lblAl.Margin = new Padding(4, 0, 4, 0);
            this.lblAl.Name = "lblAl";
            this.lblAl.Size = new Size(21, 20);
            this.lblAl.TabIndex = 5;
            this.lblAl.Text = "al";
            // 
            // lblDel
            // 
            this.lblDel.AutoSize = true;
            this.lblDel.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lblDel.Location = new Point(267, 121);
            this.lblDel.Margin = new Padding(4, 0, 4, 0);
            this.lblDel.Name = "lblDel";
            this.lblDel.Size = new Size(33, 20);
            this.lblDel.TabIndex = 3;
            this.lblDel.Text = "Del";
            // 
            // cmbDependencias
            // 
            this.cmbDependencias.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbDependencias.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.cmbDependencias.FormattingEnabled = true;
            this.cmbDependencias.Location = new Point(168, 28);
            this.cmbDependencias.Margin = new Padding(4, 5, 4, 5);
            this.cmbDependencias.Name = "cmbDependencias";
            this.cmbDependencias.Size = new Size(523, 28);
            this.cmbDependencias.TabIndex = 2;
            // 
            // radTodas
            // 
            this.radTodas.AutoSize = true;
            this.radTodas.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.radTodas.Location = new Point(36, 75);
            this.radTodas.Margin = new Padding(4, 5, 4, 5);
            this.radTodas.Name = "radTodas";
            this.radTodas.Size = new Size(71, 24);
            this.radTodas.TabIndex = 1;
            this.radTodas.TabStop = true;
            this.radTodas.Text = "Todas";
            this.radTodas.UseVisualStyleBackColor = true;
            // 
            // radDependencia
            // 
            this.radDependencia.AutoSize = true;
            this.radDependencia.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.radDependencia.Location = new Point(36, 28);
            this.radDependencia.Margin = new Padding(6, 8, 6, 8);
            this.radDependencia.Name = "radDependencia";
            this.radDependencia.Size = new Size(126, 24);
            this.radDependencia.TabIndex = 0;
            this.radDependencia.TabStop = true;
            this.radDependencia.Text = "Dependencia:";
            this.radDependencia.UseVisualStyleBackColor = true;
            // 
            // dtpDel
            // 
            this.dtpDel.Format = DateTimePickerFormat.Short;
            this.dtpDel.Location = new Point(318, 116);
            this.dtpDel.Name = "dtpDel";
            this.dtpDel.Size = new Size(158, 26);
            this.dtpDel.TabIndex = 4;
            // 
            // dtpAl
            // 
            this.dtpAl.Format = DateTimePickerFormat.Short;
            this.dtpAl.Location = new Point(533, 116);
            this.dtpAl.Name = "dtpAl";
            this.dtpAl.Size = new Size(158, 26);
            this.dtpAl.TabIndex = 6;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = Resources.AC_Red;
            this.pictureBox1.Location = new Point(12, 116);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Size(206, 182);
            this.pictureBox1.SizeMode = PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 12;
            this.pictureBox1.TabStop = false;
            // 
            // btnlimpiar
            // 
            this.btnlimpiar.BackColor = Color.Azure;
            this.btnlimpiar.BackgroundImage = Resources.boton;
            this.btnlimpiar.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.btnlimpiar.Location = new Point(236, 228);
            this.btnlimpiar.Margin = new Padding(4, 5, 4, 5);
            this.btnlimpiar.Name = "btnlimpiar";
            this.btnlimpiar.Size = new Size(94, 60);
            this.btnlimpiar.TabIndex = 7;
            this.btnlimpiar.Text = "Limpiar";
            this.btnlimpiar.UseVisualStyleBackColor = false;
            this.btnlimpiar.Click += new EventHandler(this.btnlimpiar_Click);
            // 
            // btnAyuda
            // 
            this.btnAyuda.BackColor = Color.Azure;
            this.btnAyuda.BackgroundImage = Resources.boton;
            this.btnAyuda.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.btnAyuda.Location = new Point(527, 228);
            this.btnAyuda.Margin = new Padding(4, 5, 4, 5);
            this.btnAyuda.Name = "btnAyuda";
            this.btnAyuda.Size = new Size(94, 60);
            this.btnAyuda.TabIndex = 9;
            this.btnAyuda.Text = "Ayuda";
            this.btnAyuda.UseVisualStyleBackColor = false;
            this.btnAyuda.Click += new EventHandler(this.btnAyuda_Click);
            // 
            // btnLeerArchivos
            // 
            this.btnLeerArchivos.BackColor = Color.Azure;
            this.btnLeerArchivos.BackgroundImage = Resources.boton;
            this.btnLeerArchivos.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.btnLeerArchivos.Location = new Point(333, 228);
            this.btnLeerArchivos.Margin = new Padding(4, 5, 4, 5);
            this.btnLeerArchivos.Name = "btnLeerArchivos";
            this.btnLeerArchivos.Size = new Size(94, 60);
            this.btnLeerArchivos.TabIndex = 14;
            this.btnLeerArchivos.Text = "Leer Archivos";
            this.btnLeerArchivos.UseVisualStyleBackColor = false;
            this.btnLeerArchivos.Click += new EventHandler(this.btnLeerArchivos_Click);
            // 
            // FrmAC026RecibirTransacciones
            // 
            this.AutoScaleDimensions = new SizeF(9F, 20F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = SystemColors.GradientInactiveCaption;
            this.ClientSize = new Size(740, 320);
            this.Controls.Add(this.btnLeerArchivos);
            this.Controls.Add(this.btnAyuda);
            this.Controls.Add(this.btnlimpiar);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.dtpAl);
            this.Controls.Add(this.dtpDel);
            this.Controls.Add(this.btnSalir);
            this.Controls.Add(this.btnRecibirPaquete);
            this.Controls.Add(this.chkIncluirMovimientos);
            this.Controls.Add(this.lblAl);
            this.Controls.Add(this.lblDel);
            this.Controls.Add(this.cmbDependencias);
            this.Controls.Add(this.radTodas);
            this.Controls.Add(this.radDependencia);
            this.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new Padding(4, 5, 4, 5);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmAC026RecibirTransacciones";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Recibir Transacciones";
            this.Load += new EventHandler(this.FrmAC026RecibirTransacciones_Load);
            this.KeyDown += new KeyEventHandler(this.Frm_KeyDown);
            ((ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        #region METODOS

        /// <summary>
        /// Método utilizado para dar inicio a la ventana de recibir transacciones
        /// </summary>
        public FrmAC026RecibirTransacciones()
        {
            InitializeComponent();
            // With KeyPreview set, the form receives KeyDown before the focused control does, so
            // Frm_KeyDown can close the window on Esc from any control.
            this.KeyPreview = true;
        }

        /// <summary>
        /// Método utilizado para cerrar la ventana
        /// </summary>
        private void btnSalir_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Método utilizado para cerrar la ventana al presionar la tecla ESC
        /// </summary>
        private void Frm_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                this.Close();
            }
        }

        /// <summary>
        /// Método utilizado para cargar las dependencias en el combobox
        /// </summary>
        private void FrmAC026RecibirTransacciones_Load(object sender, EventArgs e)
        {
            // Nothing else in this form fills cmbDependencias, so this call alone decides what
            // each SelectedIndex value refers to later.
            ConstruirForms.CargaFrmRecibirTransacciones(cmbDependencias);            
        }

        /// <summary>
        /// Método utilizado para abrir el manual de usuario
        /// </summary>
        private void btnAyuda_Click(object sender, EventArgs e)
        {
              // The help file is resolved relative to the executable's folder, and the second
              // argument opens a specific topic inside it.
              String manualUsuario = Application.StartupPath + "\\Ayuda\\AC_ManualUsuario.chm";
              Help.ShowHelp(this, manualUsuario, "1450_RecibirTransacciones.htm");
        }
 
        /// <summary>
        /// Método utilizado para mandar la señal de la acción programada a ejecutarse y recibir los paquetes de Información de la Dependencia o Dependencias
        /// </summary>
        private void btnRecibirPaquete_Click(object sender, EventArgs e)
        {
            string strDel;
            string strAl;
            string strEnvio_Archivo;

            // The selected dates are written in yyyy-MM-dd form, whatever the regional
            // short-date format of the machine.
            strDel = this.dtpDel.Value.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
            strAl = dtpAl.Value.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
            
            // The request string has the form yyyy-MM-dd_yyyy-MM-dd_F, with the start date first,
            // then the end date, then F set to 1 when the checkbox is ticked and 0 when it is not.
            if (chkIncluirMovimientos.Checked)
            {
                  strEnvio_Archivo = strDel + "_" + strAl + "_1";
            }
            else
            {
                strEnvio_Archivo = strDel + "_" + strAl + "_0";
            }

            #region Solo una Dependencia

            // Builds tblnDependencia, where each row of tblac_Dependencias (DSN and branch id) is
            // paired by position with its name from tblSucursales.
            if (radDependencia.Checked == true)
            {
                DataTable tblDependencia = ComponentesNetGeneral.ObtieneDatosParaDataTable("SELECT Id_Sucursal, Conexion_Dp FROM tblac_Dependencias", AC_General.conexionGlobal);
                DataTable tblNombreDependencia = new DataTable();
                tblNombreDependencia.Columns.Add("COD_SUCU");
                tblNombreDependencia.Columns.Add("DES_SUCU");


                // Row i of tblNombreDependencia is filled from the non-principal tblSucursales row
                // whose COD_SUCU equals Id_Sucursal of row i. When several rows match, only the
                // first (Rows[0]) is used.
                for (int i = 0; i < tblDependencia.Rows.Count; i++)
                {
                    tblNombreDependencia.Rows.Add();

                    DataTable dtDatosDependencia;
                    dtDatosDependencia = ComponentesNetGeneral.ObtieneDatosParaDataTable("SELECT COD_SUCU, DES_SUCU FROM tblSucursales WHERE ES_PRINCIPAL = 0 AND COD_SUCU = '" + tblDependencia.Rows[i]["Id_Sucursal"].ToString().Replace("'", "''") + "'", AC_General.conexionPV);

                    DataRow IDrND = dtDatosDependencia.Rows[0];
                    DataRow TDrNC = tblNombreDependencia.Rows[i];
                    TDrNC["COD_SUCU"] = IDrND["COD_SUCU"];
                    TDrNC["DES_SUCU"] = IDrND["DES_SUCU"];
                }


                // The merged table takes Id_Sucursal and Conexion_Dp from the first query and
                // COD_SUCU and DES_SUCU from the name lookup, aligned by row index.
                DataTable tblnDependencia = new DataTable();
                tblnDependencia.Columns.Add(("Id_Sucursal"));
                tblnDependencia.Columns.Add("Conexion_Dp");
                tblnDependencia.Columns.Add(("COD_SUCU"));
                tblnDependencia.Columns.Add("DES_SUCU");

                for (int i = 0; i < tblDependencia.Rows.Count; i++)
                {
                    tblnDependencia.Rows.Add();
                    DataRow IDc = tblnDependencia.Rows[i];
                    DataRow IDr = tblDependencia.Rows[i];
                    IDc["Id_Sucursal"] = IDr["Id_Sucursal"];
                    IDc["Conexion_Dp"] = IDr["Conexion_Dp"];
                }

                // Both tables have the same row count because the first loop adds exactly one name
                // row per tblac_Dependencias row, so indexing tblnDependencia here stays in range.
                for (int i = 0; i < tblNombreDependencia.Rows.Count; i++)
                {
                    DataRow TDc = tblnDependencia.Rows[i];
                    DataRow TDr = tblNombreDependencia.Rows[i];
                    TDc["COD_SUCU"] = TDr["COD_SUCU"];
                    TDc["DES_SUCU"] = TDr["DES_SUCU"];
                }

                string strDSN;
                // The combo box index is used directly as a row index here, so the combo must list
                // branches in the same order as tblac_Dependencias. With no selection,
                // SelectedIndex is -1 and the user is asked to choose a branch.
                if (cmbDependencias.SelectedIndex < 0)
                {
                    MessageBox.Show("Seleccione una dependencia", "Archivos", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                // Conexion_Dp holds an ODBC data source name. Prefixing "DSN=" turns a stored
                // value X into the connection string "DSN=X".
                strDSN = tblnDependencia.Rows[cmbDependencias.SelectedIndex]["Conexion_Dp"].ToString();

                strDSN = "DSN=" + strDSN;
                Conexion = null;
                DbProviderFactory factory = null;

                // The invariant name "System.Data.Odbc" selects the ODBC provider, so the
                // connection created here is an OdbcConnection.
                factory = DbProviderFactories.GetFactory("System.Data.Odbc");
                Conexion = factory.CreateConnection();
                Conexion.ConnectionString = strDSN;

                // This COD_SUCU was matched against Id_Sucursal in the name lookup, so it is equal
                // to the branch's Id_Sucursal used in the status query below.
                string strId_Sucursal = tblnDependencia.Rows[cmbDependencias.SelectedIndex]["COD_SUCU"].ToString();
        

                string estatus;
                estatus = "";
                estatus = ComponentesNetGeneral.BuscaRegistroConVariasCondiciones("SELECT Estatus FROM tblac_dependencias WHERE Id_Sucursal='" + strId_Sucursal.Replace("'", "''") + "'", AC_General.conexionGlobal);

                // Only the status value "0" lets the request through; any other returned value
                // shows the blocked-branch message.
                if (estatus == "0")
                {
                    try
                    {
                        // The statement has no WHERE clause, so it sets Envio_Archivo on every row
                        // of the branch's tbldp_disparador table. Any exception is caught and
                        // reported to the user without a retry.
                        ComponentesNetGeneral.FunicionEjecucion("UPDATE tbldp_disparador SET Envio_Archivo='" + strEnvio_Archivo + "'", Conexion);
                        MessageBox.Show("Archivo solicitado a la dependencia: " + cmbDependencias.Text, "Archivos", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    catch
                    {
                        MessageBox.Show("No se pudo solicitar el archivo a la dependencia: " + cmbDependencias.Text, "Archivos", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }
                else
                {
                    MessageBox.Show("La dependencia está bloqueada", "", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            #endregion

            #region Todas las dependencias

            // The two radio checks are separate ifs, so when neither option is selected the
            // handler ends without any message.
            if (radTodas.Checked == true)
            {
                // SELECT * gives direct access to Estatus, Conexion_Dp and Id_Sucursal. No name
                // lookup is done here, so messages identify each branch by Id_Sucursal.
                DataTable tblDependencia = ComponentesNetGeneral.ObtieneDatosParaDataTable("SELECT * From tblAC_Dependencias", AC_General.conexionGlobal);

                // Each branch produces its own message box, so n branches produce n dialogs, and a
                // failure on one branch does not stop the loop.
                for (int i = 0; i < tblDependencia.Rows.Count; i++)
                {
                    if (tblDependencia.Rows[i]["Estatus"].ToString() == "0")
                    {
                        string strDSN;
                        strDSN = tblDependencia.Rows[i]["Conexion_Dp"].ToString();
                        strDSN = "DSN=" + strDSN;
                        Conexion = null;
                        DbProviderFactory factory = null;

                        factory = DbProviderFactories.GetFactory("System.Data.Odbc");
                        Conexion = factory.CreateConnection();
                        Conexion.ConnectionString = strDSN;

                        try
                        {
                            ComponentesNetGeneral.FunicionEjecucion("UPDATE tbldp_disparador SET Envio_Archivo='" + strEnvio_Archivo + "'", Conexion);
                            MessageBox.Show("Archivo solicitado a la dependencia: " + tblDependencia.Rows[i]["Id_Sucursal"].ToString(), "Archivos", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                        catch
                        {
                            MessageBox.Show("No se pudo solicitar el archivo a la dependencia: " + tblDependencia.Rows[i]["Id_Sucursal"].ToString(), "Archivos", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                    }
                    else
                    {
                        MessageBox.Show("La dependencia " + tblDependencia.Rows[i]["Id_Sucursal"].ToString() + " está bloqueada .", "", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }
            }
            #endregion
        }

        /// <summary>
        /// Método utilizado para limpiar los elementos usados en la ventana
        /// </summary>
        private void btnlimpiar_Click(object sender, EventArgs e)
        {
            // Only the combo text and the two date pickers are reset; the radio buttons and the
            // checkbox keep their current state.
            this.cmbDependencias.Text = "";
            this.dtpAl.ResetText();
            this.dtpDel.ResetText();
        }

        /// <summary>
        /// Método utilizado para abrir la ventana de búsqueda de archivos
        /// </summary>
        private void btnLeerArchivos_Click(object sender, EventArgs e)
        {
            FrmAC039SeleccionArchivos frmAC039 = new FrmAC039SeleccionArchivos();
            // The dialog is modal, so this form stays blocked until the file-selection window is
            // closed.
            frmAC039.ShowDialog();
        }
        #endregion
    }
}
