/*
 * Shows a borderless Telerik form where a user enters up to three references and an amount for the
 * carrier in idCarrier, then hands them to clsFunciones.solicitarServicio. On load, CargaDatos
 * fetches the carrier's reference rows from a JalbeViaPDS client and keeps only rows whose
 * IdProveedor matches the provider returned for usuarioPS. activaControles then shapes the
 * reference boxes from one of those rows, and ComisionPS fills the commission label. The amount
 * box is kept in 0.00 form by its Enter, KeyPress and Leave handlers, and a toggle button starts
 * or ends the on-screen keyboard process.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Data;
using JalbeVia;
using JalbeVia.UserInterfaces;
using System.Net.Sockets;
using System.Data.SqlClient;
using System.Diagnostics;
using JalbeVia.Properties;
using Telerik.WinControls.UI;
using JalbeVia.WServicios1;


namespace JalbeVia.UserInterfaces
{
    public class frmCaptura : Telerik.WinControls.UI.RadForm
    {
        /// <summary>
        /// Client that supplies the reference rows, the provider lookup for the user and the
        /// commission text.
        /// </summary>
        JalbeViaPDS serviciospacific = new JalbeViaPDS();

     
        /// <summary>
        /// Set by the caller before the form is shown, since Load, CargaDatos and the pay button
        /// read idCarrier, usuarioPS, clavePS and NombreCarrier.
        /// </summary>
        public int idCarrier;
        public int renglo;
        public string usuarioPS = "";
        public string clavePS = "";
        /// <summary>
        /// True when more than one reference row is left after filtering; it is passed on to
        /// solicitarServicio.
        /// </summary>
        internal bool bCobro;
        public string NombreCarrier;
        clsBaseDatos funcionesDB = new clsBaseDatos();
        clsFunciones Servicio = new clsFunciones();

        clsBaseDatos funcion = new clsBaseDatos();
        /// <summary>
        /// Holds the filtered reference rows built by CargaDatos and later handed to
        /// solicitarServicio.
        /// </summary>
        private DataTable Datos;
        private Process[] processes;
        private string processName = "osk";
        /// <summary>
        /// Recomputed on every key press in the amount box and reset on Leave, so it only records
        /// whether a decimal point is already present.
        /// </summary>
        private int count;


        /// <summary>
        /// Constructura de la clase
        /// </summary>
        public frmCaptura()
        {
            InitializeComponent();
        }

        /// <summary>
        /// evento que carga el formulario
        /// </summary>
        private void frmCaptura_Load(object sender, EventArgs e)
        {
            // CargaDatos also sets the service name and the date, so the two assignments below
            // repeat them.
            CargaDatos();
            ((System.Windows.Forms.Control)radlblServicio).Text = this.NombreCarrier;
            ((System.Windows.Forms.Control)radlblFecha).Text = DateTime.Now.ToShortDateString();
            // Runs after CargaDatos, so this text replaces the label's designer text; CargaDatos
            // only decides its visibility.
            string comision = serviciospacific.ComisionPS(usuarioPS,idCarrier, true);
            ((System.Windows.Forms.Control)radLabel2).Text = "Comisión: " + comision;
        }

        private void radButton3_Click(object sender, EventArgs e)
        {
            // Clears the shared folio in clsServicios so a cancelled capture leaves no folio set.
            clsServicios.folio = "";
            ((System.Windows.Forms.Form)this).Close();

        }

        /// <summary>
        /// Realiza las consultas de los datos que se van a mostrar en el dispositivo y aparte pone un limite de captura y se muestra o desaparece cierto tipo de controles segun la informacion
        /// </summary>
        private void CargaDatos()
        {
            ((System.Windows.Forms.Control)radlblFecha).Text = DateTime.Now.ToShortDateString();
            ((System.Windows.Forms.Control)radlblServicio).Text = this.NombreCarrier;

            // The table is filtered in place below, so Datos ends up pointing at this same object.
            DataTable busca = serviciospacific.PSEReferencias(this.idCarrier, true);

            int idprov;
            bool consultatotal;
            // usuarioP yields the provider id for usuarioPS; consultatotal is not read here.
            serviciospacific.usuarioP(usuarioPS,out idprov, out consultatotal);

            for (int i = 0; i < busca.Rows.Count;i++ )
            {
                // Removing a row shifts the next one into index i, so i-- makes the loop check it;
                // e.g. with provider 5 and IdProveedor values 3,5,3, rows 0 and 2 go and only the
                // 5 row stays. The comparison is on strings, so a DBNull IdProveedor becomes empty
                // and is removed.
                if (idprov.ToString() != busca.Rows[i]["IdProveedor"].ToString())
                {
                                        busca.Rows.RemoveAt(i);
                                        i--; 
                }
            }
            Datos = busca;
            decimal ComisionTotal = 0;

            decimal CargoTotal = 0;

            if (Datos.Rows.Count > 0)
            {
                // With two or more rows the layout comes from the second row and bCobro is set,
                // but commission and charge still come from the first row; with no rows nothing is
                // enabled and both totals stay 0.
                if (Datos.Rows.Count > 1)
                {
                    bCobro = true;
                    // activaControles shows a reference label and box only when that row's
                    // ReferenciaN text is non-empty, uses it as the label text and sets the box's
                    // MaxLength from LongReferenciaN.
                    activaControles(1);
                   
                     // A DBNull or non-numeric MontoComision or MontoCargo makes Convert.ToDecimal
                     // throw a FormatException, which Load does not catch.
                     ComisionTotal =  Convert.ToDecimal(Datos.Rows[0]["MontoComision"].ToString());
                     CargoTotal = Convert.ToDecimal(Datos.Rows[0]["MontoCargo"].ToString());
                }
                else
                {
                    activaControles(0);
                    bCobro = false;
                      ComisionTotal = Convert.ToDecimal(Datos.Rows[0]["MontoComision"].ToString());
                      CargoTotal = Convert.ToDecimal(Datos.Rows[0]["MontoCargo"].ToString());
                }
            }

            // radLabel3 starts hidden in the designer and appears only with a positive charge;
            // radLabel2 is already visible from the designer.
            if (ComisionTotal > 0)
            {
                ((System.Windows.Forms.Control)radLabel2).Visible = true;
            }
            if (CargoTotal > 0)
            {
                ((System.Windows.Forms.Control)radLabel3).Visible = true;
            }
        }

        /// <summary>
        /// esta fincion activa los controles segun la informacion que recibe es decir numero de controles, tamaño de estos y si los activa o desactiva
        /// </summary>
        /// <param name="renglon">es el renglon donde se encuantra la informacion y la posisicion de esta</param>
        private void activaControles(int renglon)
        {
            //referencia 1
            if (Datos.Rows[renglon]["Referencia1"].ToString().Length == 0)
            {
                ((System.Windows.Forms.Control)radlblRef1).Enabled = false;
                ((System.Windows.Forms.Control)radTxtRef1).Visible = false;
            }
            else
            {
                ((System.Windows.Forms.Control)radlblRef1).Visible = true;
                ((System.Windows.Forms.Control)radTxtRef1).Enabled = true;
                //caja de texto
                ((Telerik.WinControls.UI.RadTextBoxBase)radTxtRef1).MaxLength = Convert.ToInt32(Datos.Rows[renglon]["LongReferencia1"].ToString());
                //label Referencia
                ((System.Windows.Forms.Control)radlblRef1).Text = Datos.Rows[renglon]["Referencia1"].ToString();
            }

            //referencia 2
            if (Datos.Rows[renglon]["Referencia2"].ToString().Length == 0)
            {
                ((System.Windows.Forms.Control)radlblRef2).Visible = false;
                ((System.Windows.Forms.Control)radTxtRef2).Visible = false;
            }
            else
            {
                ((System.Windows.Forms.Control)radTxtRef2).Visible = true;
                ((System.Windows.Forms.Control)radlblRef2).Enabled = true;
                //caja de texto
                ((Telerik.WinControls.UI.RadTextBoxBase)radTxtRef2).MaxLength = Convert.ToInt32(Datos.Rows[renglon]["LongReferencia2"].ToString());
                //label Referencia
                ((System.Windows.Forms.Control)radlblRef2).Text = Datos.Rows[renglon]["Referencia2"].ToString();
            }

            //referencia 3
            if (Datos.Rows[renglon]["Referencia3"].ToString().Length == 0)
            {
                ((System.Windows.Forms.Control)radlblRef3).Visible = false;
                ((System.Windows.Forms.Control)radTxtRef3).Visible = false;
            }
            else
            {
                ((System.Windows.Forms.Control)radlblRef3).Visible = true;
                ((System.Windows.Forms.Control)radTxtRef3).Visible = true;
                //caja de texto
                ((Telerik.WinControls.UI.RadTextBoxBase)radTxtRef3).MaxLength = Convert.ToInt32(Datos.Rows[renglon]["LongReferencia3"].ToString());
                //label Referencia
                ((System.Windows.Forms.Control)radlblRef3).Text = Datos.Rows[renglon]["Referencia3"].ToString();
               
            }
        }

        private void radButton2_Click(object sender, EventArgs e)
        {
            DataTable DatosServicio = new DataTable();

            // Sends the raw box texts, the filtered Datos table, bCobro and the carrier name on
            // screen; a hidden reference box sends whatever text it holds. The form closes once
            // the call returns, and no result is read.
            Servicio.solicitarServicio(radTxtRef1.Text, radTxtRef2.Text, radTxtRef3.Text, radTxtTotal.Text, this.Datos, this.bCobro, this.radlblServicio.Text,
                        idCarrier.ToString(),
                        usuarioPS, clavePS);
            ((System.Windows.Forms.Form)this).Close();
        }

        private void radToggleButton1_ToggleStateChanged(object sender, StateChangedEventArgs args)
        {
            // The lookup runs on every toggle, so instances started outside this form are found
            // too.
            processes = Process.GetProcessesByName(processName);
            if (this.radToggleButton1.IsChecked)
            {
                // A new instance starts only when the toggle is on and none is running, and the
                // return skips the kill loop. Process.Start throws Win32Exception when the
                // executable cannot be found, and that case is reported to the user.
                if (processes.GetLength(0).Equals(0))
                {
                    try { Process.Start(processName); }
                    catch (System.ComponentModel.Win32Exception) { MessageBox.Show("No hay teclado en pantalla en este equipo."); }
                    return;
                }
            }
            // Reached when the toggle is off, or on while an instance already runs, and ends every
            // process with that name.
            foreach (Process p in processes)
                p.Kill();

        }

        private System.ComponentModel.IContainer components;
        private Telerik.WinControls.UI.RadLabel radlblServicio;
        private Telerik.WinControls.UI.RadLabel radlblRef1;
        private Telerik.WinControls.UI.RadLabel radlblRef2;
        private Telerik.WinControls.UI.RadLabel radlblFecha;
        private Telerik.WinControls.UI.RadLabel radlblRef3;
        private Telerik.WinControls.UI.RadTextBox radTxtRef1;
        private Telerik.WinControls.UI.RadTextBox radTxtRef2;
        private Telerik.WinControls.UI.RadTextBox radTxtRef3;
        private Telerik.WinControls.UI.RadButton radButton2;
        private Telerik.WinControls.UI.RadButton radButton3;
        private Telerik.WinControls.UI.RadTextBox radTxtTotal;
        private Telerik.WinControls.UI.RadLabel radLabel1;
        private Telerik.WinControls.UI.RadLabel radLabel2;
        private Telerik.WinControls.UI.RadToggleButton radToggleButton1;
        private ToolTip toolTip1;
        private Telerik.WinControls.UI.RadLabel radLabel3;
        private Telerik.WinControls.UI.RadButton radBtnSaldo;
        private Telerik.WinControls.UI.RadLabel radLabel4;

        private void radBtnSaldo_Click(object sender, EventArgs e)
        {
            int valor = radTxtRef1.Text.Length;

        }

        private void button1_Click(object sender, EventArgs e)
        {
            MessageBox.Show(clsFunciones.idcaja.ToString());
        }

        private void radTxtTotal_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (this.radTxtTotal.Text.Contains("."))
                count = 1;
            else
                count = 0;

            if (count == 0)
            {
                // The first dot goes through without the filter; once the text holds a dot, every
                // key, a further dot included, goes through clsFunciones.SoloNumeros, which
                // decides through e whether it is kept.
                if (e.KeyChar == char.Parse("."))
                {
                    count = count + 1;
                }
                else
                {
                    clsFunciones.SoloNumeros(e);
                }
            }
            else
            {
                clsFunciones.SoloNumeros(e);
            }
        }

        private void radTxtTotal_Leave(object sender, EventArgs e)
        {
            try
            {
                count = 0;
                // Strips a dollar sign and reformats to two decimals, e.g. "$12.5" becomes
                // "12.50"; parsing follows the current culture.
                this.radTxtTotal.Text = this.radTxtTotal.Text.Replace("$", "");
                this.radTxtTotal.Text = string.Format("{0:0.00}", Convert.ToDecimal(this.radTxtTotal.Text));
            }
            catch
            {
                // On a parse failure the text is cut to its first two dot-separated pieces and the
                // handler runs again, e.g. "1.2.3" becomes "1.2" and then "1.20". When nothing
                // changes, as with "1.a", or there is no dot, as with "" or "abc", the box falls
                // back to "0.00". Each retry either shortens the text or ends here, so the
                // recursion stops.
                string[] datos = this.radTxtTotal.Text.Split('.', '.');
                if (datos.Length > 1 && this.radTxtTotal.Text != datos[0].ToString() + "." + datos[1].ToString())
                {
                    this.radTxtTotal.Text = datos[0].ToString() + "." + datos[1].ToString();
                    radTxtTotal_Leave(sender, e);
                }
                else
                {
                    this.radTxtTotal.Text = "0.00";
                }

            }
        }

        private void radTxtTotal_Enter(object sender, EventArgs e)
        {
            // Clears the 0.00 placeholder so typing starts in an empty box; Leave puts 0.00 back
            // if the box is left empty.
            if (this.radTxtTotal.Text == "0.00") this.radTxtTotal.Text = "";
        }

        /// <summary>
        /// The designer wires all three reference boxes to this handler, so Return in any of them
        /// jumps straight to the amount box.
        /// </summary>
        private void radTxtRef1_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                this.radTxtTotal.Focus();
            }
        }

        private void radTxtTotal_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Moving focus away fires radTxtTotal_Leave, so the amount is formatted before the
                // pay button is pressed.
                this.radButton2.Focus();
            }
        }

        /// <summary>
        /// Disposing components also releases toolTip1, which was created inside that container.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: radTxtRef2, radTxtRef3, radBtnSaldo and radLabel3 start hidden, and
        /// radTxtTotal starts as "0.00" with a 10-character limit. The form has no border, so the
        /// pay and cancel buttons are its own ways to close.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.radlblServicio = new Telerik.WinControls.UI.RadLabel();
            this.radlblRef1 = new Telerik.WinControls.UI.RadLabel();
            this.radlblFecha = new Telerik.WinControls.UI.RadLabel();
            this.radTxtRef1 = new Telerik.WinControls.UI.RadTextBox();
            this.radTxtRef2 = new Telerik.WinControls.UI.RadTextBox();
            this.radlblRef2 = new Telerik.WinControls.UI.RadLabel();
            this.radTxtRef3 = new Telerik.WinControls.UI.RadTextBox();
            this.radlblRef3 = new Telerik.WinControls.UI.RadLabel();
            this.radTxtTotal = new Telerik.WinControls.UI.RadTextBox();
            this.radLabel1 = new Telerik.WinControls.UI.RadLabel();
            this.radLabel2 = new Telerik.WinControls.UI.RadLabel();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.radToggleButton1 = new Telerik.WinControls.UI.RadToggleButton();
            this.radButton3 = new Telerik.WinControls.UI.RadButton();
            this.radButton2 = new Telerik.WinControls.UI.RadButton();
            this.radBtnSaldo = new Telerik.WinControls.UI.RadButton();
            this.radLabel3 = new Telerik.WinControls.UI.RadLabel();
            this.radLabel4 = new Telerik.WinControls.UI.RadLabel();
            ((System.ComponentModel.ISupportInitialize)(this.radlblServicio)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radlblRef1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radlblFecha)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radTxtRef1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radTxtRef2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radlblRef2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radTxtRef3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radlblRef3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radTxtTotal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radToggleButton1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radButton3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radButton2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radBtnSaldo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // radlblServicio
            // 
            this.radlblServicio.Font = new System.Drawing.Font("Segoe UI", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radlblServicio.Location = new System.Drawing.Point(38, 12);
            this.radlblServicio.Name = "radlblServicio";
            this.radlblServicio.Size = new System.Drawing.Size(93, 30);
            this.radlblServicio.TabIndex = 13;
            this.radlblServicio.Text = "radLabel1";
            // 
            // radlblRef1
            // 
            this.radlblRef1.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radlblRef1.Location = new System.Drawing.Point(15, 68);
            this.radlblRef1.Name = "radlblRef1";
            this.radlblRef1.Size = new System.Drawing.Size(2, 2);
            this.radlblRef1.TabIndex = 12;
            // 
            // radlblFecha
            // 
            this.radlblFecha.AutoSize = false;
            this.radlblFecha.Font = new System.Drawing.Font("Segoe UI", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radlblFecha.Location = new System.Drawing.Point(543, 12);
            this.radlblFecha.Name = "radlblFecha";
            this.radlblFecha.Size = new System.Drawing.Size(141, 30);
            this.radlblFecha.TabIndex = 11;
            this.radlblFecha.Text = "radLabel1";
            this.radlblFecha.TextAlignment = System.Drawing.ContentAlignment.TopRight;
            // 
            // radTxtRef1
            // 
            this.radTxtRef1.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radTxtRef1.Location = new System.Drawing.Point(38, 106);
            this.radTxtRef1.Name = "radTxtRef1";
            this.radTxtRef1.Size = new System.Drawing.Size(341, 27);
            this.radTxtRef1.TabIndex = 0;
            this.radTxtRef1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.radTxtRef1_KeyDown);
            // 
            // radTxtRef2
            // 
            this.radTxtRef2.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radTxtRef2.Location = new System.Drawing.Point(38, 163);
            this.radTxtRef2.Name = "radTxtRef2";
            this.radTxtRef2.Size = new System.Drawing.Size(341, 27);
            this.radTxtRef2.TabIndex = 1;
            this.radTxtRef2.Visible = false;
            this.radTxtRef2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.radTxtRef1_KeyDown);
            // 
            // radlblRef2
            // 
            this.radlblRef2.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radlblRef2.Location = new System.Drawing.Point(12, 132);
            this.radlblRef2.Name = "radlblRef2";
            this.radlblRef2.Size = new System.Drawing.Size(2, 2);
            this.radlblRef2.TabIndex = 12;
            // 
            // radTxtRef3
            // 
            this.radTxtRef3.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radTxtRef3.Location = new System.Drawing.Point(38, 227);
            this.radTxtRef3.Name = "radTxtRef3";
            this.radTxtRef3.Size = new System.Drawing.Size(341, 27);
            this.radTxtRef3.TabIndex = 2;
            this.radTxtRef3.Visible = false;
            this.radTxtRef3.KeyDown += new System.Windows.Forms.KeyEventHandler(this.radTxtRef1_KeyDown);
            // 
            // radlblRef3
            // 
            this.radlblRef3.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radlblRef3.Location = new System.Drawing.Point(12, 196);
            this.radlblRef3.Name = "radlblRef3";
            this.radlblRef3.Size = new System.Drawing.Size(2, 2);
            this.radlblRef3.TabIndex = 13;
            // 
            // radTxtTotal
            // 
            this.radTxtTotal.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radTxtTotal.Location = new System.Drawing.Point(566, 104);
            this.radTxtTotal.MaxLength = 10;
            this.radTxtTotal.Name = "radTxtTotal";
            this.radTxtTotal.Size = new System.Drawing.Size(119, 27);
            this.radTxtTotal.TabIndex = 3;
            this.radTxtTotal.Text = "0.00";
            this.radTxtTotal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.radTxtTotal.Enter += new System.EventHandler(this.radTxtTotal_Enter);
            this.radTxtTotal.KeyDown += new System.Windows.Forms.KeyEventHandler(this.radTxtTotal_KeyDown);
            this.radTxtTotal.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.radTxtTotal_KeyPress);
            this.radTxtTotal.Leave += new System.EventHandler(this.radTxtTotal_Leave);
            // 
            // radLabel1
            // 
            this.radLabel1.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radLabel1.Location = new System.Drawing.Point(445, 105);
            this.radLabel1.Name = "radLabel1";
            this.radLabel1.Size = new System.Drawing.Size(117, 25);
            this.radLabel1.TabIndex = 8;
            this.radLabel1.Text = "Total a pagar $";
            // 
            // radLabel2
            // 
            this.radLabel2.AutoSize = false;
            this.radLabel2.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radLabel2.Location = new System.Drawing.Point(543, 53);
            this.radLabel2.Name = "radLabel2";
            this.radLabel2.Size = new System.Drawing.Size(141, 25);
            this.radLabel2.TabIndex = 10;
            this.radLabel2.Text = "Consulta";
            this.radLabel2.TextAlignment = System.Drawing.ContentAlignment.TopRight;
            // 
            // radToggleButton1
            // 
            this.radToggleButton1.BackgroundImage = global::JalbeVia.Properties.Resources.teclado1;
            this.radToggleButton1.DisplayStyle = Telerik.WinControls.DisplayStyle.Text;
            this.radToggleButton1.Image = global::JalbeVia.Properties.Resources.teclado;
            this.radToggleButton1.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.radToggleButton1.ImageScalingSize = new System.Drawing.Size(10, 10);
            this.radToggleButton1.Location = new System.Drawing.Point(401, 191);
            this.radToggleButton1.Name = "radToggleButton1";
            this.radToggleButton1.Size = new System.Drawing.Size(90, 66);
            this.radToggleButton1.TabIndex = 4;
            this.toolTip1.SetToolTip(this.radToggleButton1, "Teclado");
            this.radToggleButton1.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.radToggleButton1_ToggleStateChanged);
            // 
            // radButton3
            // 
            this.radButton3.Image = global::JalbeVia.Properties.Resources.salir;
            this.radButton3.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.radButton3.Location = new System.Drawing.Point(595, 191);
            this.radButton3.Name = "radButton3";
            this.radButton3.Size = new System.Drawing.Size(90, 66);
            this.radButton3.TabIndex = 6;
            this.toolTip1.SetToolTip(this.radButton3, "Cancelar");
            this.radButton3.Click += new System.EventHandler(this.radButton3_Click);
            // 
            // radButton2
            // 
            this.radButton2.Image = global::JalbeVia.Properties.Resources.Pago;
            this.radButton2.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.radButton2.Location = new System.Drawing.Point(499, 191);
            this.radButton2.Name = "radButton2";
            this.radButton2.Size = new System.Drawing.Size(90, 66);
            this.radButton2.TabIndex = 5;
            this.toolTip1.SetToolTip(this.radButton2, "Realizar Pago");
            this.radButton2.Click += new System.EventHandler(this.radButton2_Click);
            // 
            // radBtnSaldo
            // 
            this.radBtnSaldo.Image = global::JalbeVia.Properties.Resources.Consulta_Servicios;
            this.radBtnSaldo.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.radBtnSaldo.Location = new System.Drawing.Point(451, 136);
            this.radBtnSaldo.Name = "radBtnSaldo";
            this.radBtnSaldo.Size = new System.Drawing.Size(198, 62);
            this.radBtnSaldo.TabIndex = 7;
            this.toolTip1.SetToolTip(this.radBtnSaldo, "Consultar Saldo");
            this.radBtnSaldo.Visible = false;
            this.radBtnSaldo.Click += new System.EventHandler(this.radBtnSaldo_Click);
            // 
            // radLabel3
            // 
            this.radLabel3.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radLabel3.Location = new System.Drawing.Point(433, 76);
            this.radLabel3.Name = "radLabel3";
            this.radLabel3.Size = new System.Drawing.Size(2, 2);
            this.radLabel3.TabIndex = 9;
            this.radLabel3.Visible = false;
            // 
            // radLabel4
            // 
            this.radLabel4.Font = new System.Drawing.Font("Segoe UI", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radLabel4.ForeColor = System.Drawing.Color.Red;
            this.radLabel4.Location = new System.Drawing.Point(21, 276);
            this.radLabel4.Name = "radLabel4";
            this.radLabel4.Size = new System.Drawing.Size(689, 30);
            this.radLabel4.TabIndex = 14;
            this.radLabel4.Text = "Confirme que faltan más de dos días hábiles para la fecha de vencimiento.";
            // 
            // frmCaptura
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(713, 318);
            this.Controls.Add(this.radLabel4);
            this.Controls.Add(this.radToggleButton1);
            this.Controls.Add(this.radButton3);
            this.Controls.Add(this.radButton2);
            this.Controls.Add(this.radBtnSaldo);
            this.Controls.Add(this.radLabel3);
            this.Controls.Add(this.radLabel2);
            this.Controls.Add(this.radLabel1);
            this.Controls.Add(this.radTxtTotal);
            this.Controls.Add(this.radTxtRef3);
            this.Controls.Add(this.radlblRef3);
            this.Controls.Add(this.radTxtRef2);
            this.Controls.Add(this.radlblRef2);
            this.Controls.Add(this.radTxtRef1);
            this.Controls.Add(this.radlblFecha);
            this.Controls.Add(this.radlblRef1);
            this.Controls.Add(this.radlblServicio);
            this.Font = new System.Drawing.Font("Segoe UI", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "frmCaptura";
            // 
            // 
            // 
            this.RootElement.ApplyShapeToControl = true;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "RadForm1";
            this.ThemeName = "ControlDefault";
            this.Load += new System.EventHandler(this.frmCaptura_Load);
            ((System.ComponentModel.ISupportInitialize)(this.radlblServicio)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radlblRef1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radlblFecha)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radTxtRef1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radTxtRef2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radlblRef2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radTxtRef3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radlblRef3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radTxtTotal)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radToggleButton1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radButton3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radButton2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radBtnSaldo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

    }

}
