namespace EllaZo
{
    partial class frmApartados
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.txtNombreC = new System.Windows.Forms.TextBox();
            this.txtClaveC = new System.Windows.Forms.TextBox();
            this.txtNombreV = new System.Windows.Forms.TextBox();
            this.txtCodigoV = new System.Windows.Forms.TextBox();
            this.txtFolio = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.txtPlazo = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.lblEstatus = new System.Windows.Forms.Label();
            this.grbCantidad = new System.Windows.Forms.GroupBox();
            this.txtCodigo = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.txtCantidad = new System.Windows.Forms.TextBox();
            this.lbl = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.lblFNV1 = new System.Windows.Forms.Label();
            this.lblFNV = new System.Windows.Forms.Label();
            this.lblFecha = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.lblS = new System.Windows.Forms.Label();
            this.lblPR = new System.Windows.Forms.Label();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.txtTotal = new System.Windows.Forms.TextBox();
            this.txtImp = new System.Windows.Forms.TextBox();
            this.txtSubT = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.dgvArticulos = new System.Windows.Forms.DataGridView();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.btnDescuento = new System.Windows.Forms.Button();
            this.btnCambiarPrecio = new System.Windows.Forms.Button();
            this.btnCancelar = new System.Windows.Forms.Button();
            this.btnESC = new System.Windows.Forms.Button();
            this.btnGrabar = new System.Windows.Forms.Button();
            this.btnArticulos = new System.Windows.Forms.Button();
            this.btnImprime = new System.Windows.Forms.Button();
            this.btnNotas = new System.Windows.Forms.Button();
            this.button4 = new System.Windows.Forms.Button();
            this.btnBorrar = new System.Windows.Forms.Button();
            this.btnNuevo = new System.Windows.Forms.Button();
            this.btnAbonar = new System.Windows.Forms.Button();
            this.txtNotas = new System.Windows.Forms.TextBox();
            this.C1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.c2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.c3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.c4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.c5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.c6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.c7 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.c8 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PCIO_VEN = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.IMP1_ART = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.IMP2_ART = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.EQV_UND = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.COD_MON = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.IMP1_REG = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.IMP2_REG = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TIP_CAM = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.COD1_IMP = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.COD2_IMP = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.IMPTO_IMP = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.IMPTO_INT = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Exento = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Gravable = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CantidadPrecio = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cTotFactura = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PCIO_ORIG = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.groupBox1.SuspendLayout();
            this.grbCantidad.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvArticulos)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.txtNombreC);
            this.groupBox1.Controls.Add(this.txtClaveC);
            this.groupBox1.Controls.Add(this.txtNombreV);
            this.groupBox1.Controls.Add(this.txtCodigoV);
            this.groupBox1.Controls.Add(this.txtFolio);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.txtPlazo);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox1.Location = new System.Drawing.Point(10, 68);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(755, 70);
            this.groupBox1.TabIndex = 14;
            this.groupBox1.TabStop = false;
            // 
            // txtNombreC
            // 
            this.txtNombreC.BackColor = System.Drawing.Color.White;
            this.txtNombreC.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtNombreC.ForeColor = System.Drawing.Color.Blue;
            this.txtNombreC.Location = new System.Drawing.Point(186, 39);
            this.txtNombreC.Name = "txtNombreC";
            this.txtNombreC.ReadOnly = true;
            this.txtNombreC.Size = new System.Drawing.Size(414, 27);
            this.txtNombreC.TabIndex = 5;
            this.txtNombreC.TabStop = false;
            // 
            // txtClaveC
            // 
            this.txtClaveC.BackColor = System.Drawing.Color.White;
            this.txtClaveC.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtClaveC.ForeColor = System.Drawing.Color.Blue;
            this.txtClaveC.Location = new System.Drawing.Point(67, 39);
            this.txtClaveC.Name = "txtClaveC";
            this.txtClaveC.ReadOnly = true;
            this.txtClaveC.Size = new System.Drawing.Size(113, 27);
            this.txtClaveC.TabIndex = 4;
            this.txtClaveC.TabStop = false;
            // 
            // txtNombreV
            // 
            this.txtNombreV.BackColor = System.Drawing.Color.White;
            this.txtNombreV.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtNombreV.ForeColor = System.Drawing.Color.Blue;
            this.txtNombreV.Location = new System.Drawing.Point(315, 13);
            this.txtNombreV.Name = "txtNombreV";
            this.txtNombreV.ReadOnly = true;
            this.txtNombreV.Size = new System.Drawing.Size(349, 27);
            this.txtNombreV.TabIndex = 3;
            this.txtNombreV.TabStop = false;
            // 
            // txtCodigoV
            // 
            this.txtCodigoV.BackColor = System.Drawing.Color.White;
            this.txtCodigoV.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtCodigoV.ForeColor = System.Drawing.Color.Blue;
            this.txtCodigoV.Location = new System.Drawing.Point(262, 13);
            this.txtCodigoV.MaxLength = 4;
            this.txtCodigoV.Name = "txtCodigoV";
            this.txtCodigoV.ReadOnly = true;
            this.txtCodigoV.Size = new System.Drawing.Size(48, 27);
            this.txtCodigoV.TabIndex = 2;
            this.txtCodigoV.TabStop = false;
            // 
            // txtFolio
            // 
            this.txtFolio.BackColor = System.Drawing.Color.White;
            this.txtFolio.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtFolio.ForeColor = System.Drawing.Color.Blue;
            this.txtFolio.Location = new System.Drawing.Point(67, 13);
            this.txtFolio.Name = "txtFolio";
            this.txtFolio.Size = new System.Drawing.Size(184, 27);
            this.txtFolio.TabIndex = 1;
            this.txtFolio.TabStop = false;
            this.txtFolio.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtFolio_KeyDown);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(6, 42);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(55, 19);
            this.label2.TabIndex = 1;
            this.label2.Text = "Cliente";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(6, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(40, 19);
            this.label1.TabIndex = 0;
            this.label1.Text = "Folio";
            // 
            // txtPlazo
            // 
            this.txtPlazo.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtPlazo.Location = new System.Drawing.Point(666, 39);
            this.txtPlazo.Name = "txtPlazo";
            this.txtPlazo.Size = new System.Drawing.Size(43, 27);
            this.txtPlazo.TabIndex = 1;
            this.txtPlazo.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.BackColor = System.Drawing.Color.Transparent;
            this.label5.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(622, 42);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(43, 19);
            this.label5.TabIndex = 3;
            this.label5.Text = "Plazo";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.BackColor = System.Drawing.Color.Transparent;
            this.label6.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.Location = new System.Drawing.Point(711, 42);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(38, 19);
            this.label6.TabIndex = 5;
            this.label6.Text = "Días";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.Font = new System.Drawing.Font("Calibri", 21.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.ForeColor = System.Drawing.Color.FromArgb(0, 0, 192);
            this.label3.Location = new System.Drawing.Point(771, 71);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(166, 36);
            this.label3.TabIndex = 1;
            this.label3.Text = "APARTADOS";
            // 
            // lblEstatus
            // 
            this.lblEstatus.AutoSize = true;
            this.lblEstatus.BackColor = System.Drawing.Color.Transparent;
            this.lblEstatus.Font = new System.Drawing.Font("Calibri", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblEstatus.ForeColor = System.Drawing.Color.Red;
            this.lblEstatus.Location = new System.Drawing.Point(804, 107);
            this.lblEstatus.Name = "lblEstatus";
            this.lblEstatus.Size = new System.Drawing.Size(102, 29);
            this.lblEstatus.TabIndex = 2;
            this.lblEstatus.Text = "ESTATUS";
            // 
            // grbCantidad
            // 
            this.grbCantidad.Controls.Add(this.txtCodigo);
            this.grbCantidad.Controls.Add(this.label7);
            this.grbCantidad.Controls.Add(this.txtCantidad);
            this.grbCantidad.Controls.Add(this.lbl);
            this.grbCantidad.Font = new System.Drawing.Font("Calibri", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grbCantidad.Location = new System.Drawing.Point(10, 407);
            this.grbCantidad.Name = "grbCantidad";
            this.grbCantidad.Size = new System.Drawing.Size(214, 110);
            this.grbCantidad.TabIndex = 0;
            this.grbCantidad.TabStop = false;
            // 
            // txtCodigo
            // 
            this.txtCodigo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
            this.txtCodigo.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtCodigo.Location = new System.Drawing.Point(9, 76);
            this.txtCodigo.Name = "txtCodigo";
            this.txtCodigo.Size = new System.Drawing.Size(188, 27);
            this.txtCodigo.TabIndex = 0;
            this.txtCodigo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtCodigo_KeyDown);
            this.txtCodigo.Leave += new System.EventHandler(this.txtCodigo_Leave);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.BackColor = System.Drawing.Color.Transparent;
            this.label7.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.Location = new System.Drawing.Point(6, 52);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(54, 19);
            this.label7.TabIndex = 8;
            this.label7.Text = "Código";
            // 
            // txtCantidad
            // 
            this.txtCantidad.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtCantidad.Location = new System.Drawing.Point(77, 19);
            this.txtCantidad.Name = "txtCantidad";
            this.txtCantidad.Size = new System.Drawing.Size(120, 27);
            this.txtCantidad.TabIndex = 1;
            this.txtCantidad.Text = "1.0000";
            this.txtCantidad.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtCantidad.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtCantidad_KeyDown);
            this.txtCantidad.Leave += new System.EventHandler(this.txtCantidad_Leave);
            // 
            // lbl
            // 
            this.lbl.AutoSize = true;
            this.lbl.BackColor = System.Drawing.Color.Transparent;
            this.lbl.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl.Location = new System.Drawing.Point(3, 21);
            this.lbl.Name = "lbl";
            this.lbl.Size = new System.Drawing.Size(67, 19);
            this.lbl.TabIndex = 8;
            this.lbl.Text = "Cantidad";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.label8);
            this.groupBox3.Controls.Add(this.label9);
            this.groupBox3.Controls.Add(this.lblFNV1);
            this.groupBox3.Controls.Add(this.lblFNV);
            this.groupBox3.Controls.Add(this.lblFecha);
            this.groupBox3.Controls.Add(this.label12);
            this.groupBox3.Controls.Add(this.lblS);
            this.groupBox3.Controls.Add(this.lblPR);
            this.groupBox3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox3.Location = new System.Drawing.Point(9, 515);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(934, 47);
            this.groupBox3.TabIndex = 11;
            this.groupBox3.TabStop = false;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.BackColor = System.Drawing.Color.Transparent;
            this.label8.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label8.Location = new System.Drawing.Point(6, 15);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(60, 19);
            this.label8.TabIndex = 9;
            this.label8.Text = "Pagado";
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.BackColor = System.Drawing.Color.Transparent;
            this.label9.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label9.Location = new System.Drawing.Point(205, 15);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(47, 19);
            this.label9.TabIndex = 10;
            this.label9.Text = "Saldo";
            this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblFNV1
            // 
            this.lblFNV1.AutoSize = true;
            this.lblFNV1.BackColor = System.Drawing.Color.Transparent;
            this.lblFNV1.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFNV1.Location = new System.Drawing.Point(671, 15);
            this.lblFNV1.Name = "lblFNV1";
            this.lblFNV1.Size = new System.Drawing.Size(77, 19);
            this.lblFNV1.TabIndex = 16;
            this.lblFNV1.Text = "xx/xx/xxxx";
            this.lblFNV1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblFNV1.Visible = false;
            // 
            // lblFNV
            // 
            this.lblFNV.AutoSize = true;
            this.lblFNV.BackColor = System.Drawing.Color.Transparent;
            this.lblFNV.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFNV.Location = new System.Drawing.Point(623, 15);
            this.lblFNV.Name = "lblFNV";
            this.lblFNV.Size = new System.Drawing.Size(42, 19);
            this.lblFNV.TabIndex = 15;
            this.lblFNV.Text = "Folio";
            this.lblFNV.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblFNV.Visible = false;
            // 
            // lblFecha
            // 
            this.lblFecha.AutoSize = true;
            this.lblFecha.BackColor = System.Drawing.Color.Transparent;
            this.lblFecha.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFecha.Location = new System.Drawing.Point(504, 15);
            this.lblFecha.Name = "lblFecha";
            this.lblFecha.Size = new System.Drawing.Size(77, 19);
            this.lblFecha.TabIndex = 14;
            this.lblFecha.Text = "xx/xx/xxxx";
            this.lblFecha.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.BackColor = System.Drawing.Color.Transparent;
            this.label12.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label12.Location = new System.Drawing.Point(405, 15);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(93, 19);
            this.label12.TabIndex = 13;
            this.label12.Text = "Último Pago";
            this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblS
            // 
            this.lblS.BackColor = System.Drawing.Color.Transparent;
            this.lblS.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblS.Location = new System.Drawing.Point(235, 15);
            this.lblS.Name = "lblS";
            this.lblS.Size = new System.Drawing.Size(123, 19);
            this.lblS.TabIndex = 12;
            this.lblS.Text = "$999,999.99";
            this.lblS.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblPR
            // 
            this.lblPR.BackColor = System.Drawing.Color.Transparent;
            this.lblPR.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPR.Location = new System.Drawing.Point(54, 15);
            this.lblPR.Name = "lblPR";
            this.lblPR.Size = new System.Drawing.Size(122, 19);
            this.lblPR.TabIndex = 11;
            this.lblPR.Text = "$999,999.99";
            this.lblPR.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.txtTotal);
            this.groupBox4.Controls.Add(this.txtImp);
            this.groupBox4.Controls.Add(this.txtSubT);
            this.groupBox4.Controls.Add(this.label15);
            this.groupBox4.Controls.Add(this.label14);
            this.groupBox4.Location = new System.Drawing.Point(676, 407);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(267, 110);
            this.groupBox4.TabIndex = 13;
            this.groupBox4.TabStop = false;
            // 
            // txtTotal
            // 
            this.txtTotal.BackColor = System.Drawing.Color.White;
            this.txtTotal.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtTotal.ForeColor = System.Drawing.Color.Blue;
            this.txtTotal.Location = new System.Drawing.Point(56, 71);
            this.txtTotal.Name = "txtTotal";
            this.txtTotal.ReadOnly = true;
            this.txtTotal.Size = new System.Drawing.Size(205, 27);
            this.txtTotal.TabIndex = 11;
            this.txtTotal.TabStop = false;
            this.txtTotal.Text = "0.00";
            this.txtTotal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtTotal.TextChanged += new System.EventHandler(this.textBox9_TextChanged);
            // 
            // txtImp
            // 
            this.txtImp.BackColor = System.Drawing.Color.White;
            this.txtImp.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtImp.ForeColor = System.Drawing.Color.Blue;
            this.txtImp.Location = new System.Drawing.Point(113, 44);
            this.txtImp.Name = "txtImp";
            this.txtImp.ReadOnly = true;
            this.txtImp.Size = new System.Drawing.Size(148, 27);
            this.txtImp.TabIndex = 10;
            this.txtImp.TabStop = false;
            this.txtImp.Text = "0.00";
            this.txtImp.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtSubT
            // 
            this.txtSubT.BackColor = System.Drawing.Color.White;
            this.txtSubT.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtSubT.ForeColor = System.Drawing.Color.Blue;
            this.txtSubT.Location = new System.Drawing.Point(113, 19);
            this.txtSubT.Name = "txtSubT";
            this.txtSubT.ReadOnly = true;
            this.txtSubT.Size = new System.Drawing.Size(148, 27);
            this.txtSubT.TabIndex = 9;
            this.txtSubT.TabStop = false;
            this.txtSubT.Text = "0.00";
            this.txtSubT.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.BackColor = System.Drawing.Color.Transparent;
            this.label15.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label15.Location = new System.Drawing.Point(24, 47);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(69, 19);
            this.label15.TabIndex = 1;
            this.label15.Text = "Impuesto";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.BackColor = System.Drawing.Color.Transparent;
            this.label14.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label14.Location = new System.Drawing.Point(24, 22);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(65, 19);
            this.label14.TabIndex = 0;
            this.label14.Text = "SubTotal";
            // 
            // dgvArticulos
            // 
            this.dgvArticulos.AllowUserToAddRows = false;
            this.dgvArticulos.AllowUserToDeleteRows = false;
            this.dgvArticulos.BackgroundColor = System.Drawing.Color.AliceBlue;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvArticulos.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvArticulos.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvArticulos.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.C1,
            this.c2,
            this.c3,
            this.c4,
            this.c5,
            this.c6,
            this.c7,
            this.c8,
            this.PCIO_VEN,
            this.IMP1_ART,
            this.IMP2_ART,
            this.EQV_UND,
            this.COD_MON,
            this.IMP1_REG,
            this.IMP2_REG,
            this.TIP_CAM,
            this.COD1_IMP,
            this.COD2_IMP,
            this.IMPTO_IMP,
            this.IMPTO_INT,
            this.Exento,
            this.Gravable,
            this.CantidadPrecio,
            this.cTotFactura,
            this.PCIO_ORIG});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvArticulos.DefaultCellStyle = dataGridViewCellStyle2;
            this.dgvArticulos.GridColor = System.Drawing.Color.SteelBlue;
            this.dgvArticulos.Location = new System.Drawing.Point(9, 148);
            this.dgvArticulos.Name = "dgvArticulos";
            this.dgvArticulos.RowHeadersWidth = 51;
            this.dgvArticulos.RowTemplate.Height = 26;
            this.dgvArticulos.Size = new System.Drawing.Size(934, 253);
            this.dgvArticulos.TabIndex = 2;
            this.dgvArticulos.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellClick);
            this.dgvArticulos.RowsRemoved += new System.Windows.Forms.DataGridViewRowsRemovedEventHandler(this.dataGridView1_RowsRemoved);
            // 
            // toolTip1
            // 
            this.toolTip1.ShowAlways = true;
            // 
            // btnDescuento
            // 
            this.btnDescuento.BackColor = System.Drawing.Color.GhostWhite;
            this.btnDescuento.Enabled = false;
            this.btnDescuento.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnDescuento.Image = global::EllaZo.Properties.Resources.Descuento;
            this.btnDescuento.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnDescuento.Location = new System.Drawing.Point(363, 418);
            this.btnDescuento.Name = "btnDescuento";
            this.btnDescuento.Size = new System.Drawing.Size(80, 85);
            this.btnDescuento.TabIndex = 18;
            this.btnDescuento.Text = "&D";
            this.btnDescuento.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolTip1.SetToolTip(this.btnDescuento, "DESCUENTO");
            this.btnDescuento.UseVisualStyleBackColor = false;
            this.btnDescuento.Click += new System.EventHandler(this.btnDescuento_Click);
            // 
            // btnCambiarPrecio
            // 
            this.btnCambiarPrecio.BackColor = System.Drawing.Color.GhostWhite;
            this.btnCambiarPrecio.Enabled = false;
            this.btnCambiarPrecio.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCambiarPrecio.Image = global::EllaZo.Properties.Resources.TransCuenta64;
            this.btnCambiarPrecio.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnCambiarPrecio.Location = new System.Drawing.Point(285, 418);
            this.btnCambiarPrecio.Name = "btnCambiarPrecio";
            this.btnCambiarPrecio.Size = new System.Drawing.Size(80, 85);
            this.btnCambiarPrecio.TabIndex = 17;
            this.btnCambiarPrecio.Text = "&P";
            this.btnCambiarPrecio.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolTip1.SetToolTip(this.btnCambiarPrecio, "CAMBIAR PRECIO");
            this.btnCambiarPrecio.UseVisualStyleBackColor = false;
            this.btnCambiarPrecio.Click += new System.EventHandler(this.btnCambiarPrecio_Click);
            // 
            // btnCancelar
            // 
            this.btnCancelar.BackColor = System.Drawing.Color.GhostWhite;
            this.btnCancelar.Enabled = false;
            this.btnCancelar.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancelar.Image = global::EllaZo.Properties.Resources.bloquear64;
            this.btnCancelar.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnCancelar.Location = new System.Drawing.Point(538, 418);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new System.Drawing.Size(80, 85);
            this.btnCancelar.TabIndex = 16;
            this.btnCancelar.Text = "&B";
            this.btnCancelar.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolTip1.SetToolTip(this.btnCancelar, "BLOQUEAR APARTADO");
            this.btnCancelar.UseVisualStyleBackColor = false;
            this.btnCancelar.Click += new System.EventHandler(this.btnCancelar_Click);
            // 
            // btnESC
            // 
            this.btnESC.BackColor = System.Drawing.Color.GhostWhite;
            this.btnESC.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnESC.Image = global::EllaZo.Properties.Resources.Salir64;
            this.btnESC.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnESC.Location = new System.Drawing.Point(646, 5);
            this.btnESC.Name = "btnESC";
            this.btnESC.Size = new System.Drawing.Size(85, 70);
            this.btnESC.TabIndex = 11;
            this.btnESC.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolTip1.SetToolTip(this.btnESC, "SALIR [ESC]");
            this.btnESC.UseVisualStyleBackColor = false;
            this.btnESC.Click += new System.EventHandler(this.button10_Click);
            // 
            // btnGrabar
            // 
            this.btnGrabar.BackColor = System.Drawing.Color.GhostWhite;
            this.btnGrabar.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnGrabar.Image = global::EllaZo.Properties.Resources.Guardar64;
            this.btnGrabar.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnGrabar.Location = new System.Drawing.Point(373, 5);
            this.btnGrabar.Name = "btnGrabar";
            this.btnGrabar.Size = new System.Drawing.Size(85, 70);
            this.btnGrabar.TabIndex = 9;
            this.btnGrabar.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolTip1.SetToolTip(this.btnGrabar, "GENERAR APARTADO [F10]");
            this.btnGrabar.UseVisualStyleBackColor = false;
            this.btnGrabar.Click += new System.EventHandler(this.btnGrabar_Click);
            // 
            // btnArticulos
            // 
            this.btnArticulos.BackColor = System.Drawing.Color.GhostWhite;
            this.btnArticulos.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnArticulos.Image = global::EllaZo.Properties.Resources.CodBarras64;
            this.btnArticulos.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnArticulos.Location = new System.Drawing.Point(191, 5);
            this.btnArticulos.Name = "btnArticulos";
            this.btnArticulos.Size = new System.Drawing.Size(85, 70);
            this.btnArticulos.TabIndex = 8;
            this.btnArticulos.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolTip1.SetToolTip(this.btnArticulos, "BUSCAR ARTÍCULO [F7]");
            this.btnArticulos.UseVisualStyleBackColor = false;
            this.btnArticulos.Click += new System.EventHandler(this.button7_Click);
            // 
            // btnImprime
            // 
            this.btnImprime.BackColor = System.Drawing.Color.GhostWhite;
            this.btnImprime.Enabled = false;
            this.btnImprime.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnImprime.Image = global::EllaZo.Properties.Resources.imprimir64;
            this.btnImprime.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnImprime.Location = new System.Drawing.Point(555, 5);
            this.btnImprime.Name = "btnImprime";
            this.btnImprime.Size = new System.Drawing.Size(85, 70);
            this.btnImprime.TabIndex = 7;
            this.btnImprime.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolTip1.SetToolTip(this.btnImprime, "IMPRIMIR");
            this.btnImprime.UseVisualStyleBackColor = false;
            this.btnImprime.Click += new System.EventHandler(this.btnImprime_Click);
            // 
            // btnNotas
            // 
            this.btnNotas.BackColor = System.Drawing.Color.GhostWhite;
            this.btnNotas.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnNotas.Image = global::EllaZo.Properties.Resources.Pin64;
            this.btnNotas.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnNotas.Location = new System.Drawing.Point(282, 5);
            this.btnNotas.Name = "btnNotas";
            this.btnNotas.Size = new System.Drawing.Size(85, 70);
            this.btnNotas.TabIndex = 6;
            this.btnNotas.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolTip1.SetToolTip(this.btnNotas, "AGREGAR NOTAS [F5]");
            this.btnNotas.UseVisualStyleBackColor = false;
            this.btnNotas.Click += new System.EventHandler(this.button5_Click);
            // 
            // button4
            // 
            this.button4.BackColor = System.Drawing.Color.GhostWhite;
            this.button4.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button4.Image = global::EllaZo.Properties.Resources.Archivo_b64;
            this.button4.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.button4.Location = new System.Drawing.Point(100, 5);
            this.button4.Name = "button4";
            this.button4.Size = new System.Drawing.Size(85, 70);
            this.button4.TabIndex = 5;
            this.button4.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolTip1.SetToolTip(this.button4, "BUSCAR APARTADO [F4]");
            this.button4.UseVisualStyleBackColor = false;
            this.button4.Click += new System.EventHandler(this.button4_Click);
            // 
            // btnBorrar
            // 
            this.btnBorrar.BackColor = System.Drawing.Color.GhostWhite;
            this.btnBorrar.Enabled = false;
            this.btnBorrar.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnBorrar.Image = global::EllaZo.Properties.Resources.Eliminar64;
            this.btnBorrar.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnBorrar.Location = new System.Drawing.Point(464, 5);
            this.btnBorrar.Name = "btnBorrar";
            this.btnBorrar.Size = new System.Drawing.Size(85, 70);
            this.btnBorrar.TabIndex = 4;
            this.btnBorrar.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolTip1.SetToolTip(this.btnBorrar, "BORRAR RENGLÓN [F3]");
            this.btnBorrar.UseVisualStyleBackColor = false;
            this.btnBorrar.Click += new System.EventHandler(this.btnBorrar_Click);
            // 
            // btnNuevo
            // 
            this.btnNuevo.BackColor = System.Drawing.Color.GhostWhite;
            this.btnNuevo.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnNuevo.Image = global::EllaZo.Properties.Resources.Nuevo64;
            this.btnNuevo.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnNuevo.Location = new System.Drawing.Point(9, 5);
            this.btnNuevo.Name = "btnNuevo";
            this.btnNuevo.Size = new System.Drawing.Size(85, 70);
            this.btnNuevo.TabIndex = 3;
            this.btnNuevo.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolTip1.SetToolTip(this.btnNuevo, "NUEVO [F2]");
            this.btnNuevo.UseVisualStyleBackColor = false;
            this.btnNuevo.Click += new System.EventHandler(this.btnNuevo_Click);
            this.btnNuevo.MouseMove += new System.Windows.Forms.MouseEventHandler(this.btnNuevo_MouseMove);
            // 
            // btnAbonar
            // 
            this.btnAbonar.BackColor = System.Drawing.Color.GhostWhite;
            this.btnAbonar.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAbonar.Image = global::EllaZo.Properties.Resources.Arqueo;
            this.btnAbonar.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnAbonar.Location = new System.Drawing.Point(459, 418);
            this.btnAbonar.Name = "btnAbonar";
            this.btnAbonar.Size = new System.Drawing.Size(80, 85);
            this.btnAbonar.TabIndex = 12;
            this.btnAbonar.Text = "&A";
            this.btnAbonar.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolTip1.SetToolTip(this.btnAbonar, "GENERAR ABONO");
            this.btnAbonar.UseVisualStyleBackColor = false;
            this.btnAbonar.Click += new System.EventHandler(this.btnAbonar_Click);
            // 
            // txtNotas
            // 
            this.txtNotas.Location = new System.Drawing.Point(10, 407);
            this.txtNotas.Multiline = true;
            this.txtNotas.Name = "txtNotas";
            this.txtNotas.Size = new System.Drawing.Size(197, 103);
            this.txtNotas.TabIndex = 19;
            this.txtNotas.Visible = false;
            // 
            // C1
            // 
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.C1.DefaultCellStyle = dataGridViewCellStyle3;
            this.C1.FillWeight = 85F;
            this.C1.HeaderText = "Descripción";
            this.C1.Name = "C1";
            this.C1.ReadOnly = true;
            this.C1.Width = 300;
            // 
            // c2
            // 
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.Color.Blue;
            dataGridViewCellStyle4.NullValue = "0.000";
            this.c2.DefaultCellStyle = dataGridViewCellStyle4;
            this.c2.HeaderText = "Cantidad";
            this.c2.Name = "c2";
            this.c2.ReadOnly = true;
            this.c2.Width = 150;
            // 
            // c3
            // 
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle5.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle5.ForeColor = System.Drawing.Color.Blue;
            dataGridViewCellStyle5.NullValue = "0.0000";
            this.c3.DefaultCellStyle = dataGridViewCellStyle5;
            this.c3.HeaderText = "Precio";
            this.c3.Name = "c3";
            this.c3.ReadOnly = true;
            this.c3.Width = 150;
            // 
            // c4
            // 
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle6.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.c4.DefaultCellStyle = dataGridViewCellStyle6;
            this.c4.HeaderText = "Und";
            this.c4.Name = "c4";
            this.c4.ReadOnly = true;
            // 
            // c5
            // 
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle7.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle7.ForeColor = System.Drawing.Color.Blue;
            dataGridViewCellStyle7.NullValue = "0.00";
            this.c5.DefaultCellStyle = dataGridViewCellStyle7;
            this.c5.HeaderText = "Importe";
            this.c5.Name = "c5";
            this.c5.ReadOnly = true;
            this.c5.Width = 150;
            // 
            // c6
            // 
            dataGridViewCellStyle8.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.c6.DefaultCellStyle = dataGridViewCellStyle8;
            this.c6.HeaderText = "codigos";
            this.c6.Name = "c6";
            this.c6.Visible = false;
            // 
            // c7
            // 
            this.c7.HeaderText = "IMPTO_IMPTOT";
            this.c7.Name = "c7";
            this.c7.Visible = false;
            // 
            // c8
            // 
            this.c8.HeaderText = "IMPTO_INT";
            this.c8.Name = "c8";
            this.c8.Visible = false;
            // 
            // PCIO_VEN
            // 
            this.PCIO_VEN.HeaderText = "PCIO_VEN";
            this.PCIO_VEN.Name = "PCIO_VEN";
            this.PCIO_VEN.Visible = false;
            // 
            // IMP1_ART
            // 
            this.IMP1_ART.HeaderText = "IMP1_ART";
            this.IMP1_ART.Name = "IMP1_ART";
            this.IMP1_ART.Visible = false;
            // 
            // IMP2_ART
            // 
            this.IMP2_ART.HeaderText = "IMP2_ART";
            this.IMP2_ART.Name = "IMP2_ART";
            this.IMP2_ART.Visible = false;
            // 
            // EQV_UND
            // 
            this.EQV_UND.HeaderText = "EQV_UND";
            this.EQV_UND.Name = "EQV_UND";
            this.EQV_UND.Visible = false;
            // 
            // COD_MON
            // 
            this.COD_MON.HeaderText = "COD_MON";
            this.COD_MON.Name = "COD_MON";
            this.COD_MON.Visible = false;
            // 
            // IMP1_REG
            // 
            this.IMP1_REG.HeaderText = "IMP1_REG";
            this.IMP1_REG.Name = "IMP1_REG";
            this.IMP1_REG.Visible = false;
            // 
            // IMP2_REG
            // 
            this.IMP2_REG.HeaderText = "IMP2_REG";
            this.IMP2_REG.Name = "IMP2_REG";
            this.IMP2_REG.Visible = false;
            // 
            // TIP_CAM
            // 
            this.TIP_CAM.HeaderText = "TIP_CAM";
            this.TIP_CAM.Name = "TIP_CAM";
            this.TIP_CAM.Visible = false;
            // 
            // COD1_IMP
            // 
            this.COD1_IMP.HeaderText = "COD1_IMP";
            this.COD1_IMP.Name = "COD1_IMP";
            this.COD1_IMP.Visible = false;
            // 
            // COD2_IMP
            // 
            this.COD2_IMP.HeaderText = "COD2_IMP";
            this.COD2_IMP.Name = "COD2_IMP";
            this.COD2_IMP.Visible = false;
            // 
            // IMPTO_IMP
            // 
            this.IMPTO_IMP.HeaderText = "IMPTO_IMP";
            this.IMPTO_IMP.Name = "IMPTO_IMP";
            this.IMPTO_IMP.Visible = false;
            // 
            // IMPTO_INT
            // 
            this.IMPTO_INT.HeaderText = "IMPTO_INT";
            this.IMPTO_INT.Name = "IMPTO_INT";
            this.IMPTO_INT.Visible = false;
            // 
            // Exento
            // 
            this.Exento.HeaderText = "Exento";
            this.Exento.Name = "Exento";
            this.Exento.Visible = false;
            // 
            // Gravable
            // 
            this.Gravable.HeaderText = "Gravable";
            this.Gravable.Name = "Gravable";
            this.Gravable.Visible = false;
            // 
            // CantidadPrecio
            // 
            this.CantidadPrecio.HeaderText = "CantidadPrecio";
            this.CantidadPrecio.Name = "CantidadPrecio";
            this.CantidadPrecio.Visible = false;
            // 
            // cTotFactura
            // 
            this.cTotFactura.HeaderText = "cTotFactura";
            this.cTotFactura.Name = "cTotFactura";
            this.cTotFactura.Visible = false;
            // 
            // PCIO_ORIG
            // 
            this.PCIO_ORIG.HeaderText = "PCIO_ORIG";
            this.PCIO_ORIG.Name = "PCIO_ORIG";
            this.PCIO_ORIG.Visible = false;
            // 
            // frmApartados
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.AliceBlue;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.ClientSize = new System.Drawing.Size(962, 574);
            this.Controls.Add(this.grbCantidad);
            this.Controls.Add(this.txtNotas);
            this.Controls.Add(this.dgvArticulos);
            this.Controls.Add(this.btnDescuento);
            this.Controls.Add(this.btnCambiarPrecio);
            this.Controls.Add(this.btnCancelar);
            this.Controls.Add(this.btnESC);
            this.Controls.Add(this.btnGrabar);
            this.Controls.Add(this.btnArticulos);
            this.Controls.Add(this.btnImprime);
            this.Controls.Add(this.btnNotas);
            this.Controls.Add(this.button4);
            this.Controls.Add(this.btnBorrar);
            this.Controls.Add(this.btnNuevo);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.btnAbonar);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.lblEstatus);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.groupBox1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.MaximumSize = new System.Drawing.Size(2500, 900);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(768, 509);
            this.Name = "frmApartados";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Load += new System.EventHandler(this.frmApartados_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmApartados_KeyDown);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.grbCantidad.ResumeLayout(false);
            this.grbCantidad.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvArticulos)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TextBox txtNombreV;
        private System.Windows.Forms.TextBox txtCodigoV;
        private System.Windows.Forms.TextBox txtFolio;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtNombreC;
        private System.Windows.Forms.TextBox txtClaveC;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label lblEstatus;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txtPlazo;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.GroupBox grbCantidad;
        private System.Windows.Forms.TextBox txtCodigo;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox txtCantidad;
        private System.Windows.Forms.Label lbl;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Label lblFecha;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label lblS;
        private System.Windows.Forms.Label lblPR;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Button btnAbonar;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.TextBox txtTotal;
        private System.Windows.Forms.TextBox txtImp;
        private System.Windows.Forms.TextBox txtSubT;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Button btnNuevo;
        private System.Windows.Forms.Button btnBorrar;
        private System.Windows.Forms.Button button4;
        private System.Windows.Forms.Button btnNotas;
        private System.Windows.Forms.Button btnImprime;
        private System.Windows.Forms.Button btnArticulos;
        private System.Windows.Forms.Button btnGrabar;
        private System.Windows.Forms.Button btnESC;
        private System.Windows.Forms.DataGridView dgvArticulos;
        private System.Windows.Forms.Button btnCancelar;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Label lblFNV1;
        private System.Windows.Forms.Label lblFNV;
        private System.Windows.Forms.Button btnDescuento;
        private System.Windows.Forms.Button btnCambiarPrecio;
        private System.Windows.Forms.TextBox txtNotas;
        private System.Windows.Forms.DataGridViewTextBoxColumn C1;
        private System.Windows.Forms.DataGridViewTextBoxColumn c2;
        private System.Windows.Forms.DataGridViewTextBoxColumn c3;
        private System.Windows.Forms.DataGridViewTextBoxColumn c4;
        private System.Windows.Forms.DataGridViewTextBoxColumn c5;
        private System.Windows.Forms.DataGridViewTextBoxColumn c6;
        private System.Windows.Forms.DataGridViewTextBoxColumn c7;
        private System.Windows.Forms.DataGridViewTextBoxColumn c8;
        private System.Windows.Forms.DataGridViewTextBoxColumn PCIO_VEN;
        private System.Windows.Forms.DataGridViewTextBoxColumn IMP1_ART;
        private System.Windows.Forms.DataGridViewTextBoxColumn IMP2_ART;
        private System.Windows.Forms.DataGridViewTextBoxColumn EQV_UND;
        private System.Windows.Forms.DataGridViewTextBoxColumn COD_MON;
        private System.Windows.Forms.DataGridViewTextBoxColumn IMP1_REG;
        private System.Windows.Forms.DataGridViewTextBoxColumn IMP2_REG;
        private System.Windows.Forms.DataGridViewTextBoxColumn TIP_CAM;
        private System.Windows.Forms.DataGridViewTextBoxColumn COD1_IMP;
        private System.Windows.Forms.DataGridViewTextBoxColumn COD2_IMP;
        private System.Windows.Forms.DataGridViewTextBoxColumn IMPTO_IMP;
        private System.Windows.Forms.DataGridViewTextBoxColumn IMPTO_INT;
        private System.Windows.Forms.DataGridViewTextBoxColumn Exento;
        private System.Windows.Forms.DataGridViewTextBoxColumn Gravable;
        private System.Windows.Forms.DataGridViewTextBoxColumn CantidadPrecio;
        private System.Windows.Forms.DataGridViewTextBoxColumn cTotFactura;
        private System.Windows.Forms.DataGridViewTextBoxColumn PCIO_ORIG;
    }
}
