namespace BribeVio
{
    partial class FrmAC017MonitorCaja
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmAC017MonitorCaja));
            this.gpbSaldo = new System.Windows.Forms.GroupBox();
            this.txtImporteEnCaja = new System.Windows.Forms.TextBox();
            this.lblImporteEnCaja = new System.Windows.Forms.Label();
            this.gpbIngresos = new System.Windows.Forms.GroupBox();
            this.txtCargosVentas = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtOtrasFormas = new System.Windows.Forms.TextBox();
            this.lblOtrasFormas = new System.Windows.Forms.Label();
            this.txtEfectivo = new System.Windows.Forms.TextBox();
            this.lblEfectivo = new System.Windows.Forms.Label();
            this.txtMonedaExtranjera = new System.Windows.Forms.TextBox();
            this.lblMonedaExtranjera = new System.Windows.Forms.Label();
            this.txtMonedaNacional = new System.Windows.Forms.TextBox();
            this.lblMonedaNacional = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.gpbRetiros = new System.Windows.Forms.GroupBox();
            this.txtRetirosDeCaja = new System.Windows.Forms.TextBox();
            this.lblRetirosDeCaja = new System.Windows.Forms.Label();
            this.gpbVentas = new System.Windows.Forms.GroupBox();
            this.lblFolio = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.txtCredito = new System.Windows.Forms.TextBox();
            this.lblCredito = new System.Windows.Forms.Label();
            this.txtContado = new System.Windows.Forms.TextBox();
            this.lblContado = new System.Windows.Forms.Label();
            this.txtVentasDelTurno = new System.Windows.Forms.TextBox();
            this.lblVentasDelTurno = new System.Windows.Forms.Label();
            this.gpbEncabezado = new System.Windows.Forms.GroupBox();
            this.lblTurno = new System.Windows.Forms.Label();
            this.lblEtiquetaTurno = new System.Windows.Forms.Label();
            this.lblDescripcionDeLaCaja = new System.Windows.Forms.Label();
            this.lblNombreDelCajero = new System.Windows.Forms.Label();
            this.lblFecha = new System.Windows.Forms.Label();
            this.lblCajero = new System.Windows.Forms.Label();
            this.lblCaja = new System.Windows.Forms.Label();
            this.lblNombreComercial = new System.Windows.Forms.Label();
            this.lblNombreDeLaEmpresa = new System.Windows.Forms.Label();
            this.btnPlayPause = new System.Windows.Forms.Button();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.btnSalir = new System.Windows.Forms.Button();
            this.gpbSaldo.SuspendLayout();
            this.gpbIngresos.SuspendLayout();
            this.gpbRetiros.SuspendLayout();
            this.gpbVentas.SuspendLayout();
            this.gpbEncabezado.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // gpbSaldo
            // 
            this.gpbSaldo.Controls.Add(this.txtImporteEnCaja);
            this.gpbSaldo.Controls.Add(this.lblImporteEnCaja);
            this.gpbSaldo.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gpbSaldo.Location = new System.Drawing.Point(2, 279);
            this.gpbSaldo.Name = "gpbSaldo";
            this.gpbSaldo.Size = new System.Drawing.Size(390, 70);
            this.gpbSaldo.TabIndex = 4;
            this.gpbSaldo.TabStop = false;
            this.gpbSaldo.Text = "Saldo";
            this.gpbSaldo.Enter += new System.EventHandler(this.gpbSaldo_Enter);
            // 
            // txtImporteEnCaja
            // 
            this.txtImporteEnCaja.Enabled = false;
            this.txtImporteEnCaja.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtImporteEnCaja.Location = new System.Drawing.Point(263, 25);
            this.txtImporteEnCaja.Name = "txtImporteEnCaja";
            this.txtImporteEnCaja.ReadOnly = true;
            this.txtImporteEnCaja.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.txtImporteEnCaja.Size = new System.Drawing.Size(110, 29);
            this.txtImporteEnCaja.TabIndex = 1;
            this.txtImporteEnCaja.Text = "0.00";
            // 
            // lblImporteEnCaja
            // 
            this.lblImporteEnCaja.AutoSize = true;
            this.lblImporteEnCaja.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblImporteEnCaja.Location = new System.Drawing.Point(111, 28);
            this.lblImporteEnCaja.Name = "lblImporteEnCaja";
            this.lblImporteEnCaja.Size = new System.Drawing.Size(142, 24);
            this.lblImporteEnCaja.TabIndex = 0;
            this.lblImporteEnCaja.Text = "Importe en Caja";
            // 
            // gpbIngresos
            // 
            this.gpbIngresos.Controls.Add(this.txtCargosVentas);
            this.gpbIngresos.Controls.Add(this.label2);
            this.gpbIngresos.Controls.Add(this.txtOtrasFormas);
            this.gpbIngresos.Controls.Add(this.lblOtrasFormas);
            this.gpbIngresos.Controls.Add(this.txtEfectivo);
            this.gpbIngresos.Controls.Add(this.lblEfectivo);
            this.gpbIngresos.Controls.Add(this.txtMonedaExtranjera);
            this.gpbIngresos.Controls.Add(this.lblMonedaExtranjera);
            this.gpbIngresos.Controls.Add(this.txtMonedaNacional);
            this.gpbIngresos.Controls.Add(this.lblMonedaNacional);
            this.gpbIngresos.Controls.Add(this.label1);
            this.gpbIngresos.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gpbIngresos.Location = new System.Drawing.Point(396, 84);
            this.gpbIngresos.Name = "gpbIngresos";
            this.gpbIngresos.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.gpbIngresos.Size = new System.Drawing.Size(285, 187);
            this.gpbIngresos.TabIndex = 3;
            this.gpbIngresos.TabStop = false;
            this.gpbIngresos.Text = "Ingresos";
            this.gpbIngresos.Enter += new System.EventHandler(this.gpbIngresos_Enter);
            // 
            // txtCargosVentas
            // 
            this.txtCargosVentas.Enabled = false;
            this.txtCargosVentas.Location = new System.Drawing.Point(163, 155);
            this.txtCargosVentas.Name = "txtCargosVentas";
            this.txtCargosVentas.ReadOnly = true;
            this.txtCargosVentas.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.txtCargosVentas.Size = new System.Drawing.Size(109, 26);
            this.txtCargosVentas.TabIndex = 10;
            this.txtCargosVentas.Text = "0.00";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(26, 158);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(133, 20);
            this.label2.TabIndex = 9;
            this.label2.Text = "Cargos en ventas";
            // 
            // txtOtrasFormas
            // 
            this.txtOtrasFormas.Enabled = false;
            this.txtOtrasFormas.Location = new System.Drawing.Point(163, 125);
            this.txtOtrasFormas.Name = "txtOtrasFormas";
            this.txtOtrasFormas.ReadOnly = true;
            this.txtOtrasFormas.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.txtOtrasFormas.Size = new System.Drawing.Size(109, 26);
            this.txtOtrasFormas.TabIndex = 7;
            this.txtOtrasFormas.Text = "0.00";
            // 
            // lblOtrasFormas
            // 
            this.lblOtrasFormas.AutoSize = true;
            this.lblOtrasFormas.Location = new System.Drawing.Point(57, 128);
            this.lblOtrasFormas.Name = "lblOtrasFormas";
            this.lblOtrasFormas.Size = new System.Drawing.Size(101, 20);
            this.lblOtrasFormas.TabIndex = 6;
            this.lblOtrasFormas.Text = "Otras formas";
            // 
            // txtEfectivo
            // 
            this.txtEfectivo.Enabled = false;
            this.txtEfectivo.Location = new System.Drawing.Point(163, 94);
            this.txtEfectivo.Name = "txtEfectivo";
            this.txtEfectivo.ReadOnly = true;
            this.txtEfectivo.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.txtEfectivo.Size = new System.Drawing.Size(110, 26);
            this.txtEfectivo.TabIndex = 5;
            this.txtEfectivo.Text = "0.00";
            // 
            // lblEfectivo
            // 
            this.lblEfectivo.AutoSize = true;
            this.lblEfectivo.Location = new System.Drawing.Point(92, 97);
            this.lblEfectivo.Name = "lblEfectivo";
            this.lblEfectivo.Size = new System.Drawing.Size(66, 20);
            this.lblEfectivo.TabIndex = 4;
            this.lblEfectivo.Text = "Efectivo";
            // 
            // txtMonedaExtranjera
            // 
            this.txtMonedaExtranjera.Enabled = false;
            this.txtMonedaExtranjera.Location = new System.Drawing.Point(163, 55);
            this.txtMonedaExtranjera.Name = "txtMonedaExtranjera";
            this.txtMonedaExtranjera.ReadOnly = true;
            this.txtMonedaExtranjera.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.txtMonedaExtranjera.Size = new System.Drawing.Size(110, 26);
            this.txtMonedaExtranjera.TabIndex = 3;
            this.txtMonedaExtranjera.Text = "0.00";
            // 
            // lblMonedaExtranjera
            // 
            this.lblMonedaExtranjera.AutoSize = true;
            this.lblMonedaExtranjera.Location = new System.Drawing.Point(15, 58);
            this.lblMonedaExtranjera.Name = "lblMonedaExtranjera";
            this.lblMonedaExtranjera.Size = new System.Drawing.Size(143, 20);
            this.lblMonedaExtranjera.TabIndex = 2;
            this.lblMonedaExtranjera.Text = "Moneda Extranjera";
            // 
            // txtMonedaNacional
            // 
            this.txtMonedaNacional.Enabled = false;
            this.txtMonedaNacional.Location = new System.Drawing.Point(163, 23);
            this.txtMonedaNacional.Name = "txtMonedaNacional";
            this.txtMonedaNacional.ReadOnly = true;
            this.txtMonedaNacional.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.txtMonedaNacional.Size = new System.Drawing.Size(110, 26);
            this.txtMonedaNacional.TabIndex = 1;
            this.txtMonedaNacional.Text = "0.00";
            // 
            // lblMonedaNacional
            // 
            this.lblMonedaNacional.AutoSize = true;
            this.lblMonedaNacional.Location = new System.Drawing.Point(25, 26);
            this.lblMonedaNacional.Name = "lblMonedaNacional";
            this.lblMonedaNacional.Size = new System.Drawing.Size(132, 20);
            this.lblMonedaNacional.TabIndex = 0;
            this.lblMonedaNacional.Text = "Moneda Nacional";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.label1.Location = new System.Drawing.Point(2, 68);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(279, 20);
            this.label1.TabIndex = 8;
            this.label1.Text = "______________________________";
            // 
            // gpbRetiros
            // 
            this.gpbRetiros.Controls.Add(this.txtRetirosDeCaja);
            this.gpbRetiros.Controls.Add(this.lblRetirosDeCaja);
            this.gpbRetiros.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gpbRetiros.Location = new System.Drawing.Point(2, 211);
            this.gpbRetiros.Name = "gpbRetiros";
            this.gpbRetiros.Size = new System.Drawing.Size(390, 60);
            this.gpbRetiros.TabIndex = 2;
            this.gpbRetiros.TabStop = false;
            this.gpbRetiros.Text = "Retiros";
            // 
            // txtRetirosDeCaja
            // 
            this.txtRetirosDeCaja.Enabled = false;
            this.txtRetirosDeCaja.Location = new System.Drawing.Point(263, 23);
            this.txtRetirosDeCaja.Name = "txtRetirosDeCaja";
            this.txtRetirosDeCaja.ReadOnly = true;
            this.txtRetirosDeCaja.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.txtRetirosDeCaja.Size = new System.Drawing.Size(110, 26);
            this.txtRetirosDeCaja.TabIndex = 1;
            this.txtRetirosDeCaja.Text = "0.00";
            // 
            // lblRetirosDeCaja
            // 
            this.lblRetirosDeCaja.AutoSize = true;
            this.lblRetirosDeCaja.Location = new System.Drawing.Point(140, 26);
            this.lblRetirosDeCaja.Name = "lblRetirosDeCaja";
            this.lblRetirosDeCaja.Size = new System.Drawing.Size(118, 20);
            this.lblRetirosDeCaja.TabIndex = 0;
            this.lblRetirosDeCaja.Text = "Retiros de Caja";
            // 
            // gpbVentas
            // 
            this.gpbVentas.Controls.Add(this.lblFolio);
            this.gpbVentas.Controls.Add(this.label5);
            this.gpbVentas.Controls.Add(this.txtCredito);
            this.gpbVentas.Controls.Add(this.lblCredito);
            this.gpbVentas.Controls.Add(this.txtContado);
            this.gpbVentas.Controls.Add(this.lblContado);
            this.gpbVentas.Controls.Add(this.txtVentasDelTurno);
            this.gpbVentas.Controls.Add(this.lblVentasDelTurno);
            this.gpbVentas.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gpbVentas.Location = new System.Drawing.Point(2, 84);
            this.gpbVentas.Name = "gpbVentas";
            this.gpbVentas.Size = new System.Drawing.Size(390, 120);
            this.gpbVentas.TabIndex = 1;
            this.gpbVentas.TabStop = false;
            this.gpbVentas.Text = "Ventas";
            // 
            // lblFolio
            // 
            this.lblFolio.AutoSize = true;
            this.lblFolio.Location = new System.Drawing.Point(7, 58);
            this.lblFolio.Name = "lblFolio";
            this.lblFolio.Size = new System.Drawing.Size(0, 20);
            this.lblFolio.TabIndex = 1;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(6, 26);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(95, 20);
            this.label5.TabIndex = 0;
            this.label5.Text = "Folio de NV:";
            // 
            // txtCredito
            // 
            this.txtCredito.Enabled = false;
            this.txtCredito.Location = new System.Drawing.Point(263, 87);
            this.txtCredito.Name = "txtCredito";
            this.txtCredito.ReadOnly = true;
            this.txtCredito.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.txtCredito.Size = new System.Drawing.Size(110, 26);
            this.txtCredito.TabIndex = 7;
            this.txtCredito.Text = "0.00";
            // 
            // lblCredito
            // 
            this.lblCredito.AutoSize = true;
            this.lblCredito.Location = new System.Drawing.Point(198, 90);
            this.lblCredito.Name = "lblCredito";
            this.lblCredito.Size = new System.Drawing.Size(60, 20);
            this.lblCredito.TabIndex = 6;
            this.lblCredito.Text = "Crédito";
            // 
            // txtContado
            // 
            this.txtContado.Enabled = false;
            this.txtContado.Location = new System.Drawing.Point(264, 55);
            this.txtContado.Name = "txtContado";
            this.txtContado.ReadOnly = true;
            this.txtContado.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.txtContado.Size = new System.Drawing.Size(110, 26);
            this.txtContado.TabIndex = 5;
            this.txtContado.Text = "0.00";
            // 
            // lblContado
            // 
            this.lblContado.AutoSize = true;
            this.lblContado.Location = new System.Drawing.Point(188, 58);
            this.lblContado.Name = "lblContado";
            this.lblContado.Size = new System.Drawing.Size(70, 20);
            this.lblContado.TabIndex = 4;
            this.lblContado.Text = "Contado";
            // 
            // txtVentasDelTurno
            // 
            this.txtVentasDelTurno.Enabled = false;
            this.txtVentasDelTurno.Location = new System.Drawing.Point(263, 23);
            this.txtVentasDelTurno.Name = "txtVentasDelTurno";
            this.txtVentasDelTurno.ReadOnly = true;
            this.txtVentasDelTurno.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.txtVentasDelTurno.Size = new System.Drawing.Size(110, 26);
            this.txtVentasDelTurno.TabIndex = 3;
            this.txtVentasDelTurno.Text = "0.00";
            // 
            // lblVentasDelTurno
            // 
            this.lblVentasDelTurno.AutoSize = true;
            this.lblVentasDelTurno.Location = new System.Drawing.Point(132, 26);
            this.lblVentasDelTurno.Name = "lblVentasDelTurno";
            this.lblVentasDelTurno.Size = new System.Drawing.Size(126, 20);
            this.lblVentasDelTurno.TabIndex = 2;
            this.lblVentasDelTurno.Text = "Ventas del turno";
            // 
            // gpbEncabezado
            // 
            this.gpbEncabezado.Controls.Add(this.lblTurno);
            this.gpbEncabezado.Controls.Add(this.lblEtiquetaTurno);
            this.gpbEncabezado.Controls.Add(this.lblDescripcionDeLaCaja);
            this.gpbEncabezado.Controls.Add(this.lblNombreDelCajero);
            this.gpbEncabezado.Controls.Add(this.lblFecha);
            this.gpbEncabezado.Controls.Add(this.lblCajero);
            this.gpbEncabezado.Controls.Add(this.lblCaja);
            this.gpbEncabezado.Controls.Add(this.lblNombreComercial);
            this.gpbEncabezado.Controls.Add(this.lblNombreDeLaEmpresa);
            this.gpbEncabezado.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gpbEncabezado.Location = new System.Drawing.Point(2, -5);
            this.gpbEncabezado.Name = "gpbEncabezado";
            this.gpbEncabezado.Size = new System.Drawing.Size(679, 83);
            this.gpbEncabezado.TabIndex = 0;
            this.gpbEncabezado.TabStop = false;
            // 
            // lblTurno
            // 
            this.lblTurno.AutoSize = true;
            this.lblTurno.Location = new System.Drawing.Point(653, 49);
            this.lblTurno.Name = "lblTurno";
            this.lblTurno.Size = new System.Drawing.Size(0, 16);
            this.lblTurno.TabIndex = 8;
            // 
            // lblEtiquetaTurno
            // 
            this.lblEtiquetaTurno.AutoSize = true;
            this.lblEtiquetaTurno.Location = new System.Drawing.Point(596, 49);
            this.lblEtiquetaTurno.Name = "lblEtiquetaTurno";
            this.lblEtiquetaTurno.Size = new System.Drawing.Size(46, 16);
            this.lblEtiquetaTurno.TabIndex = 7;
            this.lblEtiquetaTurno.Text = "Turno:";
            // 
            // lblDescripcionDeLaCaja
            // 
            this.lblDescripcionDeLaCaja.AutoSize = true;
            this.lblDescripcionDeLaCaja.Location = new System.Drawing.Point(332, 49);
            this.lblDescripcionDeLaCaja.Name = "lblDescripcionDeLaCaja";
            this.lblDescripcionDeLaCaja.Size = new System.Drawing.Size(0, 16);
            this.lblDescripcionDeLaCaja.TabIndex = 5;
            // 
            // lblNombreDelCajero
            // 
            this.lblNombreDelCajero.AutoSize = true;
            this.lblNombreDelCajero.Location = new System.Drawing.Point(332, 20);
            this.lblNombreDelCajero.Name = "lblNombreDelCajero";
            this.lblNombreDelCajero.Size = new System.Drawing.Size(0, 16);
            this.lblNombreDelCajero.TabIndex = 3;
            // 
            // lblFecha
            // 
            this.lblFecha.AutoSize = true;
            this.lblFecha.Location = new System.Drawing.Point(596, 20);
            this.lblFecha.Name = "lblFecha";
            this.lblFecha.Size = new System.Drawing.Size(0, 16);
            this.lblFecha.TabIndex = 6;
            // 
            // lblCajero
            // 
            this.lblCajero.AutoSize = true;
            this.lblCajero.Location = new System.Drawing.Point(270, 20);
            this.lblCajero.Name = "lblCajero";
            this.lblCajero.Size = new System.Drawing.Size(51, 16);
            this.lblCajero.TabIndex = 2;
            this.lblCajero.Text = "Cajero:";
            // 
            // lblCaja
            // 
            this.lblCaja.AutoSize = true;
            this.lblCaja.Location = new System.Drawing.Point(282, 49);
            this.lblCaja.Name = "lblCaja";
            this.lblCaja.Size = new System.Drawing.Size(39, 16);
            this.lblCaja.TabIndex = 4;
            this.lblCaja.Text = "Caja:";
            // 
            // lblNombreComercial
            // 
            this.lblNombreComercial.AutoSize = true;
            this.lblNombreComercial.Location = new System.Drawing.Point(8, 49);
            this.lblNombreComercial.Name = "lblNombreComercial";
            this.lblNombreComercial.Size = new System.Drawing.Size(0, 16);
            this.lblNombreComercial.TabIndex = 1;
            // 
            // lblNombreDeLaEmpresa
            // 
            this.lblNombreDeLaEmpresa.AutoSize = true;
            this.lblNombreDeLaEmpresa.Location = new System.Drawing.Point(7, 20);
            this.lblNombreDeLaEmpresa.Name = "lblNombreDeLaEmpresa";
            this.lblNombreDeLaEmpresa.Size = new System.Drawing.Size(0, 16);
            this.lblNombreDeLaEmpresa.TabIndex = 0;
            // 
            // btnPlayPause
            // 
            this.btnPlayPause.BackColor = System.Drawing.Color.Azure;
            this.btnPlayPause.BackgroundImage = global::BribeVio.Properties.Resources.boton;
            this.btnPlayPause.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPlayPause.Image = global::BribeVio.Properties.Resources.playpause1;
            this.btnPlayPause.Location = new System.Drawing.Point(492, 300);
            this.btnPlayPause.Name = "btnPlayPause";
            this.btnPlayPause.Size = new System.Drawing.Size(90, 49);
            this.btnPlayPause.TabIndex = 5;
            this.btnPlayPause.UseVisualStyleBackColor = false;
            this.btnPlayPause.Click += new System.EventHandler(this.btnPlayPause_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::BribeVio.Properties.Resources.AC_Bola;
            this.pictureBox1.Location = new System.Drawing.Point(399, 282);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(87, 67);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 6;
            this.pictureBox1.TabStop = false;
            // 
            // btnSalir
            // 
            this.btnSalir.BackColor = System.Drawing.Color.Azure;
            this.btnSalir.BackgroundImage = global::BribeVio.Properties.Resources.boton;
            this.btnSalir.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSalir.Location = new System.Drawing.Point(591, 300);
            this.btnSalir.Name = "btnSalir";
            this.btnSalir.Size = new System.Drawing.Size(90, 49);
            this.btnSalir.TabIndex = 6;
            this.btnSalir.Text = "Salir";
            this.btnSalir.UseVisualStyleBackColor = false;
            this.btnSalir.Click += new System.EventHandler(this.btnSalir_Click);
            // 
            // FrmAC017MonitorCaja
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.ClientSize = new System.Drawing.Size(696, 366);
            this.Controls.Add(this.btnPlayPause);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.btnSalir);
            this.Controls.Add(this.gpbSaldo);
            this.Controls.Add(this.gpbIngresos);
            this.Controls.Add(this.gpbRetiros);
            this.Controls.Add(this.gpbVentas);
            this.Controls.Add(this.gpbEncabezado);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "FrmAC017MonitorCaja";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Monitor de Caja";
            this.Load += new System.EventHandler(this.FrmAC017MonitorCaja_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmAC017MonitorCaja_FormClosing);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Frm_KeyDown);
            this.gpbSaldo.ResumeLayout(false);
            this.gpbSaldo.PerformLayout();
            this.gpbIngresos.ResumeLayout(false);
            this.gpbIngresos.PerformLayout();
            this.gpbRetiros.ResumeLayout(false);
            this.gpbRetiros.PerformLayout();
            this.gpbVentas.ResumeLayout(false);
            this.gpbVentas.PerformLayout();
            this.gpbEncabezado.ResumeLayout(false);
            this.gpbEncabezado.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Button btnSalir;
        private System.Windows.Forms.GroupBox gpbSaldo;
        private System.Windows.Forms.TextBox txtImporteEnCaja;
        private System.Windows.Forms.Label lblImporteEnCaja;
        private System.Windows.Forms.GroupBox gpbIngresos;
        private System.Windows.Forms.TextBox txtOtrasFormas;
        private System.Windows.Forms.Label lblOtrasFormas;
        private System.Windows.Forms.TextBox txtEfectivo;
        private System.Windows.Forms.Label lblEfectivo;
        private System.Windows.Forms.TextBox txtMonedaExtranjera;
        private System.Windows.Forms.Label lblMonedaExtranjera;
        private System.Windows.Forms.TextBox txtMonedaNacional;
        private System.Windows.Forms.Label lblMonedaNacional;
        private System.Windows.Forms.GroupBox gpbRetiros;
        private System.Windows.Forms.TextBox txtRetirosDeCaja;
        private System.Windows.Forms.Label lblRetirosDeCaja;
        private System.Windows.Forms.GroupBox gpbVentas;
        private System.Windows.Forms.Label lblFolio;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txtCredito;
        private System.Windows.Forms.Label lblCredito;
        private System.Windows.Forms.TextBox txtContado;
        private System.Windows.Forms.Label lblContado;
        private System.Windows.Forms.TextBox txtVentasDelTurno;
        private System.Windows.Forms.Label lblVentasDelTurno;
        private System.Windows.Forms.GroupBox gpbEncabezado;
        private System.Windows.Forms.Label lblTurno;
        private System.Windows.Forms.Label lblEtiquetaTurno;
        private System.Windows.Forms.Label lblDescripcionDeLaCaja;
        private System.Windows.Forms.Label lblNombreDelCajero;
        private System.Windows.Forms.Label lblFecha;
        private System.Windows.Forms.Label lblCajero;
        private System.Windows.Forms.Label lblCaja;
        private System.Windows.Forms.Label lblNombreComercial;
        private System.Windows.Forms.Label lblNombreDeLaEmpresa;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Button btnPlayPause;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtCargosVentas;
        private System.Windows.Forms.Label label2;
    }
}
