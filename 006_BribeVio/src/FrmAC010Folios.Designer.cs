namespace BribeVio
{
    partial class FrmAC010Folios
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmAC010Folios));
            this.btnNuevo = new System.Windows.Forms.Button();
            this.btnBorrar = new System.Windows.Forms.Button();
            this.btnBuscar = new System.Windows.Forms.Button();
            this.btnGrabar = new System.Windows.Forms.Button();
            this.btnAyuda = new System.Windows.Forms.Button();
            this.btnSalir = new System.Windows.Forms.Button();
            this.tbcFolios = new System.Windows.Forms.TabControl();
            this.tbpFoliosGenerales = new System.Windows.Forms.TabPage();
            this.lblPrefijoFolGral = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.chkGeneraArchivo = new System.Windows.Forms.CheckBox();
            this.txtFolioExtra = new System.Windows.Forms.TextBox();
            this.txtFolio = new System.Windows.Forms.TextBox();
            this.lblFolioExtra = new System.Windows.Forms.Label();
            this.lblFolio = new System.Windows.Forms.Label();
            this.txtDescripcion = new System.Windows.Forms.TextBox();
            this.lblDescripcion = new System.Windows.Forms.Label();
            this.txtCodigo = new System.Windows.Forms.TextBox();
            this.lblCodigo = new System.Windows.Forms.Label();
            this.tbpConceptos = new System.Windows.Forms.TabPage();
            this.lblPrefijoConcep = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.chkComplemento = new System.Windows.Forms.CheckBox();
            this.chkCfdi = new System.Windows.Forms.CheckBox();
            this.chkApartados = new System.Windows.Forms.CheckBox();
            this.cmbTipoMovimientoConceptos = new System.Windows.Forms.ComboBox();
            this.lblTipoMovimientoConceptos = new System.Windows.Forms.Label();
            this.txtFolioExtraConceptos = new System.Windows.Forms.TextBox();
            this.lblFolioExtraConceptos = new System.Windows.Forms.Label();
            this.txtFolioConceptos = new System.Windows.Forms.TextBox();
            this.lblFolioConceptos = new System.Windows.Forms.Label();
            this.txtDescripcionConceptos = new System.Windows.Forms.TextBox();
            this.lblDescripcionConceptos = new System.Windows.Forms.Label();
            this.txtCodigoConceptos = new System.Windows.Forms.TextBox();
            this.lblCodigoConceptos = new System.Windows.Forms.Label();
            this.tbpIngresosRetiros = new System.Windows.Forms.TabPage();
            this.cmbConceptoIR = new System.Windows.Forms.ComboBox();
            this.lblConceptoIR = new System.Windows.Forms.Label();
            this.txtDescripcionIR = new System.Windows.Forms.TextBox();
            this.lblDescripcionIR = new System.Windows.Forms.Label();
            this.txtCodigoIR = new System.Windows.Forms.TextBox();
            this.lblCodigoIR = new System.Windows.Forms.Label();
            this.tbpSeriesFactura = new System.Windows.Forms.TabPage();
            this.lblPrefijoSerie = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.lblDescripcionSeriesFacturas = new System.Windows.Forms.Label();
            this.txtFolioExtraSeriesFacturas = new System.Windows.Forms.TextBox();
            this.lblFolioExtraSeriesFacturas = new System.Windows.Forms.Label();
            this.txtFolioSerieFactura = new System.Windows.Forms.TextBox();
            this.lblFolioSeriesFacturas = new System.Windows.Forms.Label();
            this.txtDescripcionSeriesFacturas = new System.Windows.Forms.TextBox();
            this.txtcodigoSF = new System.Windows.Forms.TextBox();
            this.lblCodigoSeriefacturas = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.tbcFolios.SuspendLayout();
            this.tbpFoliosGenerales.SuspendLayout();
            this.tbpConceptos.SuspendLayout();
            this.tbpIngresosRetiros.SuspendLayout();
            this.tbpSeriesFactura.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnNuevo
            // 
            this.btnNuevo.BackColor = System.Drawing.Color.Azure;
            this.btnNuevo.Image = global::BribeVio.Properties.Resources.Nuevo64;
            this.btnNuevo.Location = new System.Drawing.Point(5, 4);
            this.btnNuevo.Name = "btnNuevo";
            this.btnNuevo.Size = new System.Drawing.Size(93, 86);
            this.btnNuevo.TabIndex = 1;
            this.btnNuevo.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolTip1.SetToolTip(this.btnNuevo, "NUEVO [F2]");
            this.btnNuevo.UseVisualStyleBackColor = false;
            this.btnNuevo.Click += new System.EventHandler(this.btnNuevo_Click);
            // 
            // btnBorrar
            // 
            this.btnBorrar.BackColor = System.Drawing.Color.Azure;
            this.btnBorrar.Enabled = false;
            this.btnBorrar.Image = global::BribeVio.Properties.Resources.Eliminar64;
            this.btnBorrar.Location = new System.Drawing.Point(284, 4);
            this.btnBorrar.Name = "btnBorrar";
            this.btnBorrar.Size = new System.Drawing.Size(93, 86);
            this.btnBorrar.TabIndex = 4;
            this.btnBorrar.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolTip1.SetToolTip(this.btnBorrar, "ELIMINAR [F3]");
            this.btnBorrar.UseVisualStyleBackColor = false;
            this.btnBorrar.Click += new System.EventHandler(this.btnBorrar_Click);
            // 
            // btnBuscar
            // 
            this.btnBuscar.BackColor = System.Drawing.Color.Azure;
            this.btnBuscar.Image = global::BribeVio.Properties.Resources.Buscar;
            this.btnBuscar.Location = new System.Drawing.Point(98, 4);
            this.btnBuscar.Name = "btnBuscar";
            this.btnBuscar.Size = new System.Drawing.Size(93, 86);
            this.btnBuscar.TabIndex = 2;
            this.btnBuscar.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolTip1.SetToolTip(this.btnBuscar, "BUSCAR [F6]");
            this.btnBuscar.UseVisualStyleBackColor = false;
            this.btnBuscar.Click += new System.EventHandler(this.btnBuscar_Click);
            // 
            // btnGrabar
            // 
            this.btnGrabar.BackColor = System.Drawing.Color.Azure;
            this.btnGrabar.Image = global::BribeVio.Properties.Resources.Guardar64;
            this.btnGrabar.Location = new System.Drawing.Point(191, 4);
            this.btnGrabar.Name = "btnGrabar";
            this.btnGrabar.Size = new System.Drawing.Size(93, 86);
            this.btnGrabar.TabIndex = 3;
            this.btnGrabar.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolTip1.SetToolTip(this.btnGrabar, "GUARDAR [F10]");
            this.btnGrabar.UseVisualStyleBackColor = false;
            this.btnGrabar.Click += new System.EventHandler(this.btnGrabar_Click);
            // 
            // btnAyuda
            // 
            this.btnAyuda.BackColor = System.Drawing.Color.Azure;
            this.btnAyuda.Image = global::BribeVio.Properties.Resources.Ayuda64;
            this.btnAyuda.Location = new System.Drawing.Point(0, 416);
            this.btnAyuda.Name = "btnAyuda";
            this.btnAyuda.Size = new System.Drawing.Size(70, 68);
            this.btnAyuda.TabIndex = 6;
            this.btnAyuda.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolTip1.SetToolTip(this.btnAyuda, "AYUDA [F1]");
            this.btnAyuda.UseVisualStyleBackColor = false;
            this.btnAyuda.Click += new System.EventHandler(this.btnAyuda_Click);
            // 
            // btnSalir
            // 
            this.btnSalir.BackColor = System.Drawing.Color.Azure;
            this.btnSalir.Image = global::BribeVio.Properties.Resources.SalirNarrow64;
            this.btnSalir.Location = new System.Drawing.Point(377, 4);
            this.btnSalir.Name = "btnSalir";
            this.btnSalir.Size = new System.Drawing.Size(93, 86);
            this.btnSalir.TabIndex = 5;
            this.btnSalir.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolTip1.SetToolTip(this.btnSalir, "SALIR [ESC]");
            this.btnSalir.UseVisualStyleBackColor = false;
            this.btnSalir.Click += new System.EventHandler(this.btnSalir_Click);
            // 
            // tbcFolios
            // 
            this.tbcFolios.Controls.Add(this.tbpFoliosGenerales);
            this.tbcFolios.Controls.Add(this.tbpConceptos);
            this.tbcFolios.Controls.Add(this.tbpIngresosRetiros);
            this.tbcFolios.Controls.Add(this.tbpSeriesFactura);
            this.tbcFolios.Location = new System.Drawing.Point(12, 96);
            this.tbcFolios.Multiline = true;
            this.tbcFolios.Name = "tbcFolios";
            this.tbcFolios.SelectedIndex = 0;
            this.tbcFolios.Size = new System.Drawing.Size(451, 314);
            this.tbcFolios.SizeMode = System.Windows.Forms.TabSizeMode.FillToRight;
            this.tbcFolios.TabIndex = 0;
            this.tbcFolios.SelectedIndexChanged += new System.EventHandler(this.tbcFolios_SelectedIndexChanged);
            // 
            // tbpFoliosGenerales
            // 
            this.tbpFoliosGenerales.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.tbpFoliosGenerales.Controls.Add(this.lblPrefijoFolGral);
            this.tbpFoliosGenerales.Controls.Add(this.label3);
            this.tbpFoliosGenerales.Controls.Add(this.chkGeneraArchivo);
            this.tbpFoliosGenerales.Controls.Add(this.txtFolioExtra);
            this.tbpFoliosGenerales.Controls.Add(this.txtFolio);
            this.tbpFoliosGenerales.Controls.Add(this.lblFolioExtra);
            this.tbpFoliosGenerales.Controls.Add(this.lblFolio);
            this.tbpFoliosGenerales.Controls.Add(this.txtDescripcion);
            this.tbpFoliosGenerales.Controls.Add(this.lblDescripcion);
            this.tbpFoliosGenerales.Controls.Add(this.txtCodigo);
            this.tbpFoliosGenerales.Controls.Add(this.lblCodigo);
            this.tbpFoliosGenerales.Location = new System.Drawing.Point(4, 54);
            this.tbpFoliosGenerales.Name = "tbpFoliosGenerales";
            this.tbpFoliosGenerales.Padding = new System.Windows.Forms.Padding(3);
            this.tbpFoliosGenerales.Size = new System.Drawing.Size(443, 256);
            this.tbpFoliosGenerales.TabIndex = 0;
            this.tbpFoliosGenerales.Text = "Folios Generales";
            // 
            // lblPrefijoFolGral
            // 
            this.lblPrefijoFolGral.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblPrefijoFolGral.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPrefijoFolGral.Location = new System.Drawing.Point(180, 84);
            this.lblPrefijoFolGral.Name = "lblPrefijoFolGral";
            this.lblPrefijoFolGral.Size = new System.Drawing.Size(103, 24);
            this.lblPrefijoFolGral.TabIndex = 16;
            this.lblPrefijoFolGral.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(14, 84);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(141, 20);
            this.label3.TabIndex = 15;
            this.label3.Text = "Prefijo de foliación:";
            // 
            // chkGeneraArchivo
            // 
            this.chkGeneraArchivo.AutoSize = true;
            this.chkGeneraArchivo.Location = new System.Drawing.Point(27, 167);
            this.chkGeneraArchivo.Name = "chkGeneraArchivo";
            this.chkGeneraArchivo.Size = new System.Drawing.Size(138, 24);
            this.chkGeneraArchivo.TabIndex = 8;
            this.chkGeneraArchivo.Text = "Genera Archivo";
            this.chkGeneraArchivo.UseVisualStyleBackColor = true;
            // 
            // txtFolioExtra
            // 
            this.txtFolioExtra.Location = new System.Drawing.Point(295, 119);
            this.txtFolioExtra.MaxLength = 10;
            this.txtFolioExtra.Name = "txtFolioExtra";
            this.txtFolioExtra.Size = new System.Drawing.Size(136, 26);
            this.txtFolioExtra.TabIndex = 7;
            this.txtFolioExtra.DoubleClick += new System.EventHandler(this.txtFolioExtra_DoubleClick);
            // 
            // txtFolio
            // 
            this.txtFolio.Location = new System.Drawing.Point(71, 122);
            this.txtFolio.MaxLength = 10;
            this.txtFolio.Name = "txtFolio";
            this.txtFolio.Size = new System.Drawing.Size(120, 26);
            this.txtFolio.TabIndex = 5;
            this.txtFolio.DoubleClick += new System.EventHandler(this.txtFolio_DoubleClick);
            // 
            // lblFolioExtra
            // 
            this.lblFolioExtra.AutoSize = true;
            this.lblFolioExtra.Location = new System.Drawing.Point(197, 122);
            this.lblFolioExtra.Name = "lblFolioExtra";
            this.lblFolioExtra.Size = new System.Drawing.Size(92, 20);
            this.lblFolioExtra.TabIndex = 6;
            this.lblFolioExtra.Text = "Folio Extra :";
            // 
            // lblFolio
            // 
            this.lblFolio.AutoSize = true;
            this.lblFolio.Location = new System.Drawing.Point(14, 122);
            this.lblFolio.Name = "lblFolio";
            this.lblFolio.Size = new System.Drawing.Size(51, 20);
            this.lblFolio.TabIndex = 4;
            this.lblFolio.Text = "Folio :";
            // 
            // txtDescripcion
            // 
            this.txtDescripcion.Enabled = false;
            this.txtDescripcion.Location = new System.Drawing.Point(82, 41);
            this.txtDescripcion.MaxLength = 30;
            this.txtDescripcion.Name = "txtDescripcion";
            this.txtDescripcion.Size = new System.Drawing.Size(354, 26);
            this.txtDescripcion.TabIndex = 3;
            // 
            // lblDescripcion
            // 
            this.lblDescripcion.AutoSize = true;
            this.lblDescripcion.Location = new System.Drawing.Point(78, 18);
            this.lblDescripcion.Name = "lblDescripcion";
            this.lblDescripcion.Size = new System.Drawing.Size(96, 20);
            this.lblDescripcion.TabIndex = 2;
            this.lblDescripcion.Text = "Descripción:";
            // 
            // txtCodigo
            // 
            this.txtCodigo.Enabled = false;
            this.txtCodigo.Location = new System.Drawing.Point(6, 41);
            this.txtCodigo.MaxLength = 4;
            this.txtCodigo.Name = "txtCodigo";
            this.txtCodigo.Size = new System.Drawing.Size(63, 26);
            this.txtCodigo.TabIndex = 1;
            this.txtCodigo.TextChanged += new System.EventHandler(this.txtCodigo_TextChanged);
            // 
            // lblCodigo
            // 
            this.lblCodigo.AutoSize = true;
            this.lblCodigo.Location = new System.Drawing.Point(6, 18);
            this.lblCodigo.Name = "lblCodigo";
            this.lblCodigo.Size = new System.Drawing.Size(63, 20);
            this.lblCodigo.TabIndex = 0;
            this.lblCodigo.Text = "Código:";
            // 
            // tbpConceptos
            // 
            this.tbpConceptos.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.tbpConceptos.Controls.Add(this.lblPrefijoConcep);
            this.tbpConceptos.Controls.Add(this.label1);
            this.tbpConceptos.Controls.Add(this.chkComplemento);
            this.tbpConceptos.Controls.Add(this.chkCfdi);
            this.tbpConceptos.Controls.Add(this.chkApartados);
            this.tbpConceptos.Controls.Add(this.cmbTipoMovimientoConceptos);
            this.tbpConceptos.Controls.Add(this.lblTipoMovimientoConceptos);
            this.tbpConceptos.Controls.Add(this.txtFolioExtraConceptos);
            this.tbpConceptos.Controls.Add(this.lblFolioExtraConceptos);
            this.tbpConceptos.Controls.Add(this.txtFolioConceptos);
            this.tbpConceptos.Controls.Add(this.lblFolioConceptos);
            this.tbpConceptos.Controls.Add(this.txtDescripcionConceptos);
            this.tbpConceptos.Controls.Add(this.lblDescripcionConceptos);
            this.tbpConceptos.Controls.Add(this.txtCodigoConceptos);
            this.tbpConceptos.Controls.Add(this.lblCodigoConceptos);
            this.tbpConceptos.Location = new System.Drawing.Point(4, 54);
            this.tbpConceptos.Name = "tbpConceptos";
            this.tbpConceptos.Padding = new System.Windows.Forms.Padding(3);
            this.tbpConceptos.Size = new System.Drawing.Size(443, 256);
            this.tbpConceptos.TabIndex = 1;
            this.tbpConceptos.Text = "Conceptos";
            // 
            // lblPrefijoConcep
            // 
            this.lblPrefijoConcep.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblPrefijoConcep.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPrefijoConcep.Location = new System.Drawing.Point(175, 69);
            this.lblPrefijoConcep.Name = "lblPrefijoConcep";
            this.lblPrefijoConcep.Size = new System.Drawing.Size(103, 24);
            this.lblPrefijoConcep.TabIndex = 14;
            this.lblPrefijoConcep.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(9, 69);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(141, 20);
            this.label1.TabIndex = 13;
            this.label1.Text = "Prefijo de foliación:";
            // 
            // chkComplemento
            // 
            this.chkComplemento.AutoSize = true;
            this.chkComplemento.Location = new System.Drawing.Point(215, 216);
            this.chkComplemento.Name = "chkComplemento";
            this.chkComplemento.Size = new System.Drawing.Size(138, 17);
            this.chkComplemento.TabIndex = 12;
            this.chkComplemento.Text = "Complemento de Pagos";
            this.chkComplemento.UseVisualStyleBackColor = true;
            // 
            // chkCfdi
            // 
            this.chkCfdi.AutoSize = true;
            this.chkCfdi.Location = new System.Drawing.Point(23, 216);
            this.chkCfdi.Name = "chkCfdi";
            this.chkCfdi.Size = new System.Drawing.Size(88, 17);
            this.chkCfdi.TabIndex = 11;
            this.chkCfdi.Text = "Genera CFDI";
            this.chkCfdi.UseVisualStyleBackColor = true;
            this.chkCfdi.CheckedChanged += new System.EventHandler(this.chkCfdi_CheckedChanged);
            // 
            // chkApartados
            // 
            this.chkApartados.AutoSize = true;
            this.chkApartados.Location = new System.Drawing.Point(23, 186);
            this.chkApartados.Name = "chkApartados";
            this.chkApartados.Size = new System.Drawing.Size(117, 17);
            this.chkApartados.TabIndex = 10;
            this.chkApartados.Text = "Abono a Apartados";
            this.chkApartados.UseVisualStyleBackColor = true;
            this.chkApartados.CheckedChanged += new System.EventHandler(this.chkApartados_CheckedChanged);
            // 
            // cmbTipoMovimientoConceptos
            // 
            this.cmbTipoMovimientoConceptos.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTipoMovimientoConceptos.FormattingEnabled = true;
            this.cmbTipoMovimientoConceptos.Location = new System.Drawing.Point(142, 152);
            this.cmbTipoMovimientoConceptos.Name = "cmbTipoMovimientoConceptos";
            this.cmbTipoMovimientoConceptos.Size = new System.Drawing.Size(295, 28);
            this.cmbTipoMovimientoConceptos.TabIndex = 9;
            this.cmbTipoMovimientoConceptos.SelectedIndexChanged += new System.EventHandler(this.cmbTipoMovimientoConceptos_SelectedIndexChanged);
            this.cmbConceptoIR.SelectedIndexChanged += new System.EventHandler(this.cmbConceptoIR_SelectedIndexChanged);
            // 
            // lblTipoMovimientoConceptos
            // 
            this.lblTipoMovimientoConceptos.AutoSize = true;
            this.lblTipoMovimientoConceptos.Location = new System.Drawing.Point(9, 152);
            this.lblTipoMovimientoConceptos.Name = "lblTipoMovimientoConceptos";
            this.lblTipoMovimientoConceptos.Size = new System.Drawing.Size(127, 20);
            this.lblTipoMovimientoConceptos.TabIndex = 8;
            this.lblTipoMovimientoConceptos.Text = "Tipo Movimiento:";
            // 
            // txtFolioExtraConceptos
            // 
            this.txtFolioExtraConceptos.Location = new System.Drawing.Point(312, 107);
            this.txtFolioExtraConceptos.MaxLength = 10;
            this.txtFolioExtraConceptos.Name = "txtFolioExtraConceptos";
            this.txtFolioExtraConceptos.Size = new System.Drawing.Size(125, 26);
            this.txtFolioExtraConceptos.TabIndex = 7;
            this.txtFolioExtraConceptos.DoubleClick += new System.EventHandler(this.txtFolioExtraConceptos_DoubleClick);
            // 
            // lblFolioExtraConceptos
            // 
            this.lblFolioExtraConceptos.AutoSize = true;
            this.lblFolioExtraConceptos.Location = new System.Drawing.Point(218, 107);
            this.lblFolioExtraConceptos.Name = "lblFolioExtraConceptos";
            this.lblFolioExtraConceptos.Size = new System.Drawing.Size(88, 20);
            this.lblFolioExtraConceptos.TabIndex = 6;
            this.lblFolioExtraConceptos.Text = "Folio Extra:";
            // 
            // txtFolioConceptos
            // 
            this.txtFolioConceptos.Location = new System.Drawing.Point(70, 107);
            this.txtFolioConceptos.MaxLength = 10;
            this.txtFolioConceptos.Name = "txtFolioConceptos";
            this.txtFolioConceptos.Size = new System.Drawing.Size(119, 26);
            this.txtFolioConceptos.TabIndex = 5;
            this.txtFolioConceptos.DoubleClick += new System.EventHandler(this.txtFolioConceptos_DoubleClick);
            // 
            // lblFolioConceptos
            // 
            this.lblFolioConceptos.AutoSize = true;
            this.lblFolioConceptos.Location = new System.Drawing.Point(9, 107);
            this.lblFolioConceptos.Name = "lblFolioConceptos";
            this.lblFolioConceptos.Size = new System.Drawing.Size(47, 20);
            this.lblFolioConceptos.TabIndex = 4;
            this.lblFolioConceptos.Text = "Folio:";
            // 
            // txtDescripcionConceptos
            // 
            this.txtDescripcionConceptos.Location = new System.Drawing.Point(115, 35);
            this.txtDescripcionConceptos.MaxLength = 30;
            this.txtDescripcionConceptos.Name = "txtDescripcionConceptos";
            this.txtDescripcionConceptos.Size = new System.Drawing.Size(322, 26);
            this.txtDescripcionConceptos.TabIndex = 3;
            this.txtDescripcionConceptos.DoubleClick += new System.EventHandler(this.txtDescripcionConceptos_DoubleClick);
            // 
            // lblDescripcionConceptos
            // 
            this.lblDescripcionConceptos.AutoSize = true;
            this.lblDescripcionConceptos.Location = new System.Drawing.Point(111, 12);
            this.lblDescripcionConceptos.Name = "lblDescripcionConceptos";
            this.lblDescripcionConceptos.Size = new System.Drawing.Size(96, 20);
            this.lblDescripcionConceptos.TabIndex = 2;
            this.lblDescripcionConceptos.Text = "Descripción:";
            // 
            // txtCodigoConceptos
            // 
            this.txtCodigoConceptos.Location = new System.Drawing.Point(13, 35);
            this.txtCodigoConceptos.MaxLength = 4;
            this.txtCodigoConceptos.Name = "txtCodigoConceptos";
            this.txtCodigoConceptos.Size = new System.Drawing.Size(78, 26);
            this.txtCodigoConceptos.TabIndex = 1;
            this.txtCodigoConceptos.TextChanged += new System.EventHandler(this.txtCodigoConceptos_TextChanged);
            this.txtCodigoConceptos.DoubleClick += new System.EventHandler(this.txtCodigoConceptos_DoubleClick);
            this.txtCodigoConceptos.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtCodigoConceptos_KeyDown);
            // 
            // lblCodigoConceptos
            // 
            this.lblCodigoConceptos.AutoSize = true;
            this.lblCodigoConceptos.Location = new System.Drawing.Point(9, 12);
            this.lblCodigoConceptos.Name = "lblCodigoConceptos";
            this.lblCodigoConceptos.Size = new System.Drawing.Size(63, 20);
            this.lblCodigoConceptos.TabIndex = 0;
            this.lblCodigoConceptos.Text = "Código:";
            // 
            // tbpIngresosRetiros
            // 
            this.tbpIngresosRetiros.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.tbpIngresosRetiros.Controls.Add(this.cmbConceptoIR);
            this.tbpIngresosRetiros.Controls.Add(this.lblConceptoIR);
            this.tbpIngresosRetiros.Controls.Add(this.txtDescripcionIR);
            this.tbpIngresosRetiros.Controls.Add(this.lblDescripcionIR);
            this.tbpIngresosRetiros.Controls.Add(this.txtCodigoIR);
            this.tbpIngresosRetiros.Controls.Add(this.lblCodigoIR);
            this.tbpIngresosRetiros.Location = new System.Drawing.Point(4, 54);
            this.tbpIngresosRetiros.Name = "tbpIngresosRetiros";
            this.tbpIngresosRetiros.Padding = new System.Windows.Forms.Padding(3);
            this.tbpIngresosRetiros.Size = new System.Drawing.Size(443, 256);
            this.tbpIngresosRetiros.TabIndex = 2;
            this.tbpIngresosRetiros.Text = "Ingresos/Retiros";
            // 
            // cmbConceptoIR
            // 
            this.cmbConceptoIR.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbConceptoIR.FormattingEnabled = true;
            this.cmbConceptoIR.Location = new System.Drawing.Point(17, 108);
            this.cmbConceptoIR.Name = "cmbConceptoIR";
            this.cmbConceptoIR.Size = new System.Drawing.Size(423, 28);
            this.cmbConceptoIR.TabIndex = 5;
            // 
            // lblConceptoIR
            // 
            this.lblConceptoIR.AutoSize = true;
            this.lblConceptoIR.Location = new System.Drawing.Point(13, 85);
            this.lblConceptoIR.Name = "lblConceptoIR";
            this.lblConceptoIR.Size = new System.Drawing.Size(82, 20);
            this.lblConceptoIR.TabIndex = 4;
            this.lblConceptoIR.Text = "Concepto:";
            // 
            // txtDescripcionIR
            // 
            this.txtDescripcionIR.Location = new System.Drawing.Point(113, 41);
            this.txtDescripcionIR.MaxLength = 30;
            this.txtDescripcionIR.Name = "txtDescripcionIR";
            this.txtDescripcionIR.Size = new System.Drawing.Size(324, 26);
            this.txtDescripcionIR.TabIndex = 3;
            this.txtDescripcionIR.DoubleClick += new System.EventHandler(this.txtDescripcionIR_DoubleClick);
            // 
            // lblDescripcionIR
            // 
            this.lblDescripcionIR.AutoSize = true;
            this.lblDescripcionIR.Location = new System.Drawing.Point(109, 18);
            this.lblDescripcionIR.Name = "lblDescripcionIR";
            this.lblDescripcionIR.Size = new System.Drawing.Size(96, 20);
            this.lblDescripcionIR.TabIndex = 2;
            this.lblDescripcionIR.Text = "Descripción:";
            // 
            // txtCodigoIR
            // 
            this.txtCodigoIR.Location = new System.Drawing.Point(13, 41);
            this.txtCodigoIR.MaxLength = 4;
            this.txtCodigoIR.Name = "txtCodigoIR";
            this.txtCodigoIR.Size = new System.Drawing.Size(70, 26);
            this.txtCodigoIR.TabIndex = 1;
            this.txtCodigoIR.DoubleClick += new System.EventHandler(this.txtCodigoIR_DoubleClick);
            this.txtCodigoIR.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtCodigoIR_KeyDown);
            // 
            // lblCodigoIR
            // 
            this.lblCodigoIR.AutoSize = true;
            this.lblCodigoIR.Location = new System.Drawing.Point(9, 18);
            this.lblCodigoIR.Name = "lblCodigoIR";
            this.lblCodigoIR.Size = new System.Drawing.Size(63, 20);
            this.lblCodigoIR.TabIndex = 0;
            this.lblCodigoIR.Text = "Código:";
            // 
            // tbpSeriesFactura
            // 
            this.tbpSeriesFactura.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.tbpSeriesFactura.Controls.Add(this.lblPrefijoSerie);
            this.tbpSeriesFactura.Controls.Add(this.label4);
            this.tbpSeriesFactura.Controls.Add(this.lblDescripcionSeriesFacturas);
            this.tbpSeriesFactura.Controls.Add(this.txtFolioExtraSeriesFacturas);
            this.tbpSeriesFactura.Controls.Add(this.lblFolioExtraSeriesFacturas);
            this.tbpSeriesFactura.Controls.Add(this.txtFolioSerieFactura);
            this.tbpSeriesFactura.Controls.Add(this.lblFolioSeriesFacturas);
            this.tbpSeriesFactura.Controls.Add(this.txtDescripcionSeriesFacturas);
            this.tbpSeriesFactura.Controls.Add(this.txtcodigoSF);
            this.tbpSeriesFactura.Controls.Add(this.lblCodigoSeriefacturas);
            this.tbpSeriesFactura.Location = new System.Drawing.Point(4, 54);
            this.tbpSeriesFactura.Name = "tbpSeriesFactura";
            this.tbpSeriesFactura.Padding = new System.Windows.Forms.Padding(3);
            this.tbpSeriesFactura.Size = new System.Drawing.Size(443, 256);
            this.tbpSeriesFactura.TabIndex = 3;
            this.tbpSeriesFactura.Text = "Series de Facturas";
            // 
            // lblPrefijoSerie
            // 
            this.lblPrefijoSerie.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblPrefijoSerie.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPrefijoSerie.Location = new System.Drawing.Point(175, 87);
            this.lblPrefijoSerie.Name = "lblPrefijoSerie";
            this.lblPrefijoSerie.Size = new System.Drawing.Size(103, 24);
            this.lblPrefijoSerie.TabIndex = 18;
            this.lblPrefijoSerie.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(9, 87);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(141, 20);
            this.label4.TabIndex = 17;
            this.label4.Text = "Prefijo de foliación:";
            // 
            // lblDescripcionSeriesFacturas
            // 
            this.lblDescripcionSeriesFacturas.AutoSize = true;
            this.lblDescripcionSeriesFacturas.Location = new System.Drawing.Point(112, 17);
            this.lblDescripcionSeriesFacturas.Name = "lblDescripcionSeriesFacturas";
            this.lblDescripcionSeriesFacturas.Size = new System.Drawing.Size(96, 20);
            this.lblDescripcionSeriesFacturas.TabIndex = 15;
            this.lblDescripcionSeriesFacturas.Text = "Descripción:";
            // 
            // txtFolioExtraSeriesFacturas
            // 
            this.txtFolioExtraSeriesFacturas.Location = new System.Drawing.Point(291, 126);
            this.txtFolioExtraSeriesFacturas.MaxLength = 10;
            this.txtFolioExtraSeriesFacturas.Name = "txtFolioExtraSeriesFacturas";
            this.txtFolioExtraSeriesFacturas.Size = new System.Drawing.Size(142, 26);
            this.txtFolioExtraSeriesFacturas.TabIndex = 14;
            this.txtFolioExtraSeriesFacturas.DoubleClick += new System.EventHandler(this.txtFolioExtraSeriesFacturas_DoubleClick);
            // 
            // lblFolioExtraSeriesFacturas
            // 
            this.lblFolioExtraSeriesFacturas.AutoSize = true;
            this.lblFolioExtraSeriesFacturas.Location = new System.Drawing.Point(191, 129);
            this.lblFolioExtraSeriesFacturas.Name = "lblFolioExtraSeriesFacturas";
            this.lblFolioExtraSeriesFacturas.Size = new System.Drawing.Size(88, 20);
            this.lblFolioExtraSeriesFacturas.TabIndex = 13;
            this.lblFolioExtraSeriesFacturas.Text = "Folio Extra:";
            // 
            // txtFolioSerieFactura
            // 
            this.txtFolioSerieFactura.Location = new System.Drawing.Point(56, 126);
            this.txtFolioSerieFactura.MaxLength = 10;
            this.txtFolioSerieFactura.Name = "txtFolioSerieFactura";
            this.txtFolioSerieFactura.Size = new System.Drawing.Size(119, 26);
            this.txtFolioSerieFactura.TabIndex = 12;
            this.txtFolioSerieFactura.DoubleClick += new System.EventHandler(this.txtFolioSerieFactura_DoubleClick);
            // 
            // lblFolioSeriesFacturas
            // 
            this.lblFolioSeriesFacturas.AutoSize = true;
            this.lblFolioSeriesFacturas.Location = new System.Drawing.Point(4, 129);
            this.lblFolioSeriesFacturas.Name = "lblFolioSeriesFacturas";
            this.lblFolioSeriesFacturas.Size = new System.Drawing.Size(47, 20);
            this.lblFolioSeriesFacturas.TabIndex = 11;
            this.lblFolioSeriesFacturas.Text = "Folio:";
            // 
            // txtDescripcionSeriesFacturas
            // 
            this.txtDescripcionSeriesFacturas.Location = new System.Drawing.Point(116, 40);
            this.txtDescripcionSeriesFacturas.MaxLength = 30;
            this.txtDescripcionSeriesFacturas.Name = "txtDescripcionSeriesFacturas";
            this.txtDescripcionSeriesFacturas.Size = new System.Drawing.Size(322, 26);
            this.txtDescripcionSeriesFacturas.TabIndex = 10;
            this.txtDescripcionSeriesFacturas.DoubleClick += new System.EventHandler(this.txtDescripcionSeriesFacturas_DoubleClick);
            // 
            // txtcodigoSF
            // 
            this.txtcodigoSF.Location = new System.Drawing.Point(12, 40);
            this.txtcodigoSF.MaxLength = 4;
            this.txtcodigoSF.Name = "txtcodigoSF";
            this.txtcodigoSF.Size = new System.Drawing.Size(71, 26);
            this.txtcodigoSF.TabIndex = 1;
            this.txtcodigoSF.TextChanged += new System.EventHandler(this.txtcodigoSF_TextChanged);
            this.txtcodigoSF.DoubleClick += new System.EventHandler(this.txtcodigoSF_DoubleClick);
            this.txtcodigoSF.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtcodigoSF_KeyDown);
            // 
            // lblCodigoSeriefacturas
            // 
            this.lblCodigoSeriefacturas.AutoSize = true;
            this.lblCodigoSeriefacturas.Location = new System.Drawing.Point(9, 17);
            this.lblCodigoSeriefacturas.Name = "lblCodigoSeriefacturas";
            this.lblCodigoSeriefacturas.Size = new System.Drawing.Size(63, 20);
            this.lblCodigoSeriefacturas.TabIndex = 0;
            this.lblCodigoSeriefacturas.Text = "Código:";
            // 
            // FrmAC010Folios
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.ClientSize = new System.Drawing.Size(475, 480);
            this.Controls.Add(this.tbcFolios);
            this.Controls.Add(this.btnSalir);
            this.Controls.Add(this.btnAyuda);
            this.Controls.Add(this.btnGrabar);
            this.Controls.Add(this.btnBuscar);
            this.Controls.Add(this.btnBorrar);
            this.Controls.Add(this.btnNuevo);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmAC010Folios";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Folios";
            this.Load += new System.EventHandler(this.FrmAC010Folios_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmAC010Folios_KeyDown);
            this.tbcFolios.ResumeLayout(false);
            this.tbpFoliosGenerales.ResumeLayout(false);
            this.tbpFoliosGenerales.PerformLayout();
            this.tbpConceptos.ResumeLayout(false);
            this.tbpConceptos.PerformLayout();
            this.tbpIngresosRetiros.ResumeLayout(false);
            this.tbpIngresosRetiros.PerformLayout();
            this.tbpSeriesFactura.ResumeLayout(false);
            this.tbpSeriesFactura.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button btnNuevo;
        private System.Windows.Forms.Button btnBorrar;
        private System.Windows.Forms.Button btnBuscar;
        private System.Windows.Forms.Button btnGrabar;
        private System.Windows.Forms.Button btnAyuda;
        private System.Windows.Forms.Button btnSalir;
        private System.Windows.Forms.TabControl tbcFolios;
        private System.Windows.Forms.TabPage tbpFoliosGenerales;
        private System.Windows.Forms.TabPage tbpConceptos;
        private System.Windows.Forms.CheckBox chkGeneraArchivo;
        private System.Windows.Forms.TextBox txtFolioExtra;
        private System.Windows.Forms.TextBox txtFolio;
        private System.Windows.Forms.Label lblFolioExtra;
        private System.Windows.Forms.Label lblFolio;
        private System.Windows.Forms.TextBox txtDescripcion;
        private System.Windows.Forms.Label lblDescripcion;
        private System.Windows.Forms.TextBox txtCodigo;
        private System.Windows.Forms.Label lblCodigo;
        private System.Windows.Forms.TabPage tbpIngresosRetiros;
        private System.Windows.Forms.TabPage tbpSeriesFactura;
        private System.Windows.Forms.TextBox txtFolioConceptos;
        private System.Windows.Forms.Label lblFolioConceptos;
        private System.Windows.Forms.TextBox txtDescripcionConceptos;
        private System.Windows.Forms.Label lblDescripcionConceptos;
        private System.Windows.Forms.TextBox txtCodigoConceptos;
        private System.Windows.Forms.Label lblCodigoConceptos;
        private System.Windows.Forms.TextBox txtFolioExtraConceptos;
        private System.Windows.Forms.Label lblFolioExtraConceptos;
        private System.Windows.Forms.ComboBox cmbTipoMovimientoConceptos;
        private System.Windows.Forms.Label lblTipoMovimientoConceptos;
        private System.Windows.Forms.Label lblCodigoIR;
        private System.Windows.Forms.Label lblConceptoIR;
        private System.Windows.Forms.TextBox txtDescripcionIR;
        private System.Windows.Forms.Label lblDescripcionIR;
        private System.Windows.Forms.TextBox txtCodigoIR;
        private System.Windows.Forms.ComboBox cmbConceptoIR;
        private System.Windows.Forms.Label lblCodigoSeriefacturas;
        private System.Windows.Forms.TextBox txtcodigoSF;
        private System.Windows.Forms.Label lblDescripcionSeriesFacturas;
        private System.Windows.Forms.TextBox txtFolioExtraSeriesFacturas;
        private System.Windows.Forms.Label lblFolioExtraSeriesFacturas;
        private System.Windows.Forms.TextBox txtFolioSerieFactura;
        private System.Windows.Forms.Label lblFolioSeriesFacturas;
        private System.Windows.Forms.TextBox txtDescripcionSeriesFacturas;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Label lblPrefijoConcep;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox chkComplemento;
        private System.Windows.Forms.CheckBox chkCfdi;
        private System.Windows.Forms.CheckBox chkApartados;
        private System.Windows.Forms.Label lblPrefijoFolGral;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label lblPrefijoSerie;
        private System.Windows.Forms.Label label4;
    }
}
