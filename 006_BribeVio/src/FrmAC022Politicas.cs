/*
 * Lets the user choose which policy and restaurant catalogs make up a package, and keeps that
 * choice in shared static state. On load it checks AC_General.tablaPoliticas1 and tablaPoliticas2.
 * If either already has rows, the user must agree to replace them or the form closes. Otherwise,
 * or after agreeing, the twelve check boxes are passed to ConstruirForms.cargaFrmPoliticas.
 * Accepting rebuilds both tables from the ticked boxes, one row per box holding its caption, sets
 * the twelve matching AC_creaXML flags and closes. Enter toggles the focused box, while Escape or
 * Salir close the form without the accept step.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace BribeVio
{ /// <summary>
    /// Summary description for FrmAC022Politicas.
    /// </summary>
    public class FrmAC022Politicas : System.Windows.Forms.Form
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private Button btnAceptar;
        private Button btnSalir;
        /// <summary>
        /// Holds the five boxes whose captions go into tablaPoliticas2, under its restaurantes
        /// column.
        /// </summary>
        private GroupBox gpbRestaurantes;
        private CheckBox chkMotivosDeCancelacion;
        private CheckBox chkNotasEnLaOrden;
        private CheckBox chkAreasDeMesas;
        private CheckBox chkPlatillosPorGrupo;
        private CheckBox chkGruposDePlatillos;
        /// <summary>
        /// Holds the seven boxes whose captions go into tablaPoliticas1, under its politicas
        /// column.
        /// </summary>
        private GroupBox gpbPoliticasAActualizar;
        private CheckBox chkPerfilesDeUsuarios;
        private CheckBox chkServicios;
        private CheckBox chkFormasDePago;
        private CheckBox chkUnidades;
        private CheckBox chkAutorizaciones;
        private CheckBox chkConfiguracionDeTicket;
        private CheckBox chkPuntos;

        public FrmAC022Politicas()
        {
            InitializeComponent();
            // With KeyPreview on, the form's KeyDown runs before the focused control's, so Escape
            // closes the form even while a check box has focus.
            KeyPreview = true;
        }

        /// <summary>
        /// Wired to btnSalir. It closes without rebuilding the tables or resetting the AC_creaXML
        /// flags.
        /// </summary>
        private void btnCancelar_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Escape leaves the same way as Salir; any other key falls through to the focused
        /// control's own KeyDown handler.
        /// </summary>
        private void Frm_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                Close();
            }
        }

        /// <summary>
        /// Decides whether to keep an existing package before the boxes are filled in.
        /// </summary>
        private void FrmAC022Politicas_Load(object sender, EventArgs e)
        {
            // A package counts as existing when either table holds at least one row. After an
            // accept with nothing ticked in a group, that group's table is a fresh empty one, so
            // it does not count here.
            if (AC_General.tablaPoliticas1.Rows.Count != 0 || AC_General.tablaPoliticas2.Rows.Count != 0)
            {
                DialogResult resultado = 
                MessageBox.Show("Ya cuenta con un paquete existente para políticas, ¿Desea reemplazarlo?", "AC",
                                           MessageBoxButtons.YesNo);

                if (resultado == DialogResult.Yes)
                {
                    // The old package is discarded here, before anything is accepted. If the user
                    // then leaves with Salir or Escape, the shared tables stay empty.
                    AC_General.tablaPoliticas1 = new DataTable();
                    AC_General.tablaPoliticas2 = new DataTable();
                    // The twelve boxes are passed by position. Reordering the arguments changes
                    // which box each parameter of cargaFrmPoliticas receives.
                    ConstruirForms.cargaFrmPoliticas(chkPuntos, chkConfiguracionDeTicket, chkAutorizaciones, chkUnidades, chkFormasDePago, chkServicios,
                                                     chkPerfilesDeUsuarios, chkGruposDePlatillos, chkPlatillosPorGrupo, chkAreasDeMesas,
                                                     chkNotasEnLaOrden, chkMotivosDeCancelacion);
                }
                else
                {
                    // Declining closes the form during Load. The boxes are never passed on and the
                    // shared tables keep their earlier rows.
                    Close();
                }
            }
            else
            {
                // The same call as the replace branch, made when no package exists yet.
                ConstruirForms.cargaFrmPoliticas(chkPuntos, chkConfiguracionDeTicket, chkAutorizaciones, chkUnidades, chkFormasDePago, chkServicios,
                                                     chkPerfilesDeUsuarios, chkGruposDePlatillos, chkPlatillosPorGrupo, chkAreasDeMesas,
                                                     chkNotasEnLaOrden, chkMotivosDeCancelacion);
            }
        }

        /// <summary>
        /// Enter flips the box just as a click would. Each of the eleven handlers that follow
        /// repeats this pattern for its own box.
        /// </summary>
        private void chkPuntos_KeyDown(object sender, KeyEventArgs e)
        {
            // Keys.Return and Keys.Enter have the same value, so this matches the Enter key.
            if (e.KeyCode == Keys.Return)
            {
                if (chkPuntos.Checked == true)
                {
                    chkPuntos.Checked = false;
                }
                else
                {
                    chkPuntos.Checked = true;
                }
            }
        }

        private void chkConfiguracionDeTicket_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                if (chkConfiguracionDeTicket.Checked == true)
                {
                    chkConfiguracionDeTicket.Checked = false;
                }
                else
                {
                    chkConfiguracionDeTicket.Checked = true;
                }
            }
        }

        private void chkAutorizaciones_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                if (chkAutorizaciones.Checked == true)
                {
                    chkAutorizaciones.Checked = false;
                }
                else
                {
                    chkAutorizaciones.Checked = true;
                }
            }
        }

        private void chkUnidades_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                if (chkUnidades.Checked == true)
                {
                    chkUnidades.Checked = false;
                }
                else
                {
                    chkUnidades.Checked = true;
                }
            }
        }

        private void chkFormasDePago_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                if (chkFormasDePago.Checked == true)
                {
                    chkFormasDePago.Checked = false;
                }
                else
                {
                    chkFormasDePago.Checked = true;
                }
            }
        }

        private void chkServicios_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                if (chkServicios.Checked == true)
                {
                    chkServicios.Checked = false;
                }
                else
                {
                    chkServicios.Checked = true;
                }
            }
        }

        private void chkPerfilesDeUsuarios_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                if (chkPerfilesDeUsuarios.Checked == true)
                {
                    chkPerfilesDeUsuarios.Checked = false;
                }
                else
                {
                    chkPerfilesDeUsuarios.Checked = true;
                }
            }
        }

        private void chkGruposDePlatillos_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                if (chkGruposDePlatillos.Checked == true)
                {
                    chkGruposDePlatillos.Checked = false;
                }
                else
                {
                    chkGruposDePlatillos.Checked = true;
                }
            }
        }

        private void chkPlatillosPorGrupo_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                if (chkPlatillosPorGrupo.Checked == true)
                {
                    chkPlatillosPorGrupo.Checked = false;
                }
                else
                {
                    chkPlatillosPorGrupo.Checked = true;
                }
            }
        }

        private void chkAreasDeMesas_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                if (chkAreasDeMesas.Checked == true)
                {
                    chkAreasDeMesas.Checked = false;
                }
                else
                {
                    chkAreasDeMesas.Checked = true;
                }
            }
        }

        private void chkNotasEnLaOrden_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                if (chkNotasEnLaOrden.Checked == true)
                {
                    chkNotasEnLaOrden.Checked = false;
                }
                else
                {
                    chkNotasEnLaOrden.Checked = true;
                }
            }
        }

        private void chkMotivosDeCancelacion_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                if (chkMotivosDeCancelacion.Checked == true)
                {
                    chkMotivosDeCancelacion.Checked = false;
                }
                else
                {
                    chkMotivosDeCancelacion.Checked = true;
                }
            }
        }

        /// <summary>
        /// Rebuilds the package from the current state of the boxes. The seven boxes in the first
        /// group feed tablaPoliticas1 and the five restaurant boxes feed tablaPoliticas2, each in a
        /// fixed order.
        /// </summary>
        private void btnAceptar_Click(object sender, EventArgs e)
        {
            // New tables drop any rows from an earlier accept or load, so only the boxes ticked
            // now end up in the result.
            AC_General.tablaPoliticas1 = new DataTable();
            AC_General.tablaPoliticas2 = new DataTable();

            // Each table gets one string column, which is filled with the caption of a ticked box.
            // For example, chkPuntos stores the text Puntos.
            AC_General.tablaPoliticas1.Columns.Add("politicas");
            AC_General.tablaPoliticas2.Columns.Add("restaurantes");
            // The flags are set again from the boxes, so one unticked since an earlier accept is not kept.
            AC_creaXML.Puntos_22 = AC_creaXML.Ticket_22 = AC_creaXML.Autorizaciones_22 = AC_creaXML.Unidades_22 = AC_creaXML.FormasdePago_22 = AC_creaXML.Servicios_22 = false;
            AC_creaXML.PerfilesdeUsuarios_22 = AC_creaXML.GruposdePlatillos_22 = AC_creaXML.PlatillosporGrupo_22 = AC_creaXML.AreasdeMesas_22 = AC_creaXML.Notas_22 = AC_creaXML.Motivos_22 = false;

            // p and r count the rows added so far to the first and second table, so a new row
            // always sits at index p or r. Example: with only Puntos and Unidades ticked, Puntos
            // goes to row 0, p becomes 1, and Unidades goes to row 1.
            int p = 0;
            int r = 0;

            if (chkPuntos.Checked == true)
            {
                AC_creaXML.Puntos_22 = true;
                // Rows.Add with no values appends a row whose column is still empty. The next two
                // lines fetch that row by index and store the caption.
                AC_General.tablaPoliticas1.Rows.Add();
                DataRow rows = AC_General.tablaPoliticas1.Rows[p];
                rows["politicas"] = chkPuntos.Text;
                p++;
            }

            if (chkConfiguracionDeTicket.Checked == true)
            {
                AC_creaXML.Ticket_22 = true;
                AC_General.tablaPoliticas1.Rows.Add();
                DataRow rows = AC_General.tablaPoliticas1.Rows[p];
                rows["politicas"] = chkConfiguracionDeTicket.Text;
                p++;
            }

            if (chkAutorizaciones.Checked == true)
            {
                AC_creaXML.Autorizaciones_22 = true;
                AC_General.tablaPoliticas1.Rows.Add();
                DataRow rows = AC_General.tablaPoliticas1.Rows[p];
                rows["politicas"] = chkAutorizaciones.Text;
                p++;
            }

            if (chkUnidades.Checked == true)
            {
                AC_creaXML.Unidades_22 = true;
                AC_General.tablaPoliticas1.Rows.Add();
                DataRow rows = AC_General.tablaPoliticas1.Rows[p];
                rows["politicas"] = chkUnidades.Text;
                p++;
            }

            if (chkFormasDePago.Checked == true)
            {
                AC_creaXML.FormasdePago_22 = true;
                AC_General.tablaPoliticas1.Rows.Add();
                DataRow rows = AC_General.tablaPoliticas1.Rows[p];
                rows["politicas"] = chkFormasDePago.Text;
                p++;
            }

            if (chkServicios.Checked == true)
            {
                AC_creaXML.Servicios_22 = true;
                AC_General.tablaPoliticas1.Rows.Add();
                DataRow rows = AC_General.tablaPoliticas1.Rows[p];
                rows["politicas"] = chkServicios.Text;
                p++;
            }

            if (chkPerfilesDeUsuarios.Checked == true)
            {
                AC_creaXML.PerfilesdeUsuarios_22 = true;
                AC_General.tablaPoliticas1.Rows.Add();
                DataRow rows = AC_General.tablaPoliticas1.Rows[p];
                // There is no p++ after this box, because it is the last one in the first group
                // and nothing reads p afterward.
                rows["politicas"] = chkPerfilesDeUsuarios.Text;
            }

            // The restaurant boxes use their own counter r, starting at 0, because their rows go
            // into the second table.
            if (chkGruposDePlatillos.Checked == true)
            {
                AC_creaXML.GruposdePlatillos_22 = true;
                AC_General.tablaPoliticas2.Rows.Add();
                DataRow rows = AC_General.tablaPoliticas2.Rows[r];
                rows["restaurantes"] = chkGruposDePlatillos.Text;
                r++;
            }

            if (chkPlatillosPorGrupo.Checked == true)
            {
                AC_creaXML.PlatillosporGrupo_22 = true;
                AC_General.tablaPoliticas2.Rows.Add();
                DataRow rows = AC_General.tablaPoliticas2.Rows[r];
                rows["restaurantes"] = chkPlatillosPorGrupo.Text;
                r++;
            }

            if (chkAreasDeMesas.Checked == true)
            {
                AC_creaXML.AreasdeMesas_22 = true;
                AC_General.tablaPoliticas2.Rows.Add();
                DataRow rows = AC_General.tablaPoliticas2.Rows[r];
                rows["restaurantes"] = chkAreasDeMesas.Text;
                r++;
            }

            if (chkNotasEnLaOrden.Checked == true)
            {
                AC_creaXML.Notas_22 = true;
                AC_General.tablaPoliticas2.Rows.Add();
                DataRow rows = AC_General.tablaPoliticas2.Rows[r];
                rows["restaurantes"] = chkNotasEnLaOrden.Text;
                r++;
            }

            if (chkMotivosDeCancelacion.Checked == true)
            {
                AC_creaXML.Motivos_22 = true;
                AC_General.tablaPoliticas2.Rows.Add();
                DataRow rows = AC_General.tablaPoliticas2.Rows[r];
                // There is no r++ here, because this is the last box in the restaurant group.
                rows["restaurantes"] = chkMotivosDeCancelacion.Text;
            }

            // A group with nothing ticked gets a new table with neither rows nor columns. Load
            // checks only Rows.Count, so such a table still reads as no package.
            if (AC_General.tablaPoliticas1.Rows.Count == 0)
            {
                AC_General.tablaPoliticas1 = null;
                AC_General.tablaPoliticas1 = new DataTable();
            }

            if (AC_General.tablaPoliticas2.Rows.Count == 0)
            {
                AC_General.tablaPoliticas2 = null;
                AC_General.tablaPoliticas2 = new DataTable();
            }

            // No DialogResult is set. The choice leaves this form only through the AC_General
            // tables and the AC_creaXML flags set above.
            Close();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Components are released only on an explicit Dispose. When called from a finalizer,
            // the managed objects they hold may already be gone.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            // The base Form releases its own window and child controls after the components
            // container is handled.
            base.Dispose(disposing);
        }         

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmAC022Politicas));
            this.btnAceptar = new System.Windows.Forms.Button();
            this.btnSalir = new System.Windows.Forms.Button();
            this.gpbRestaurantes = new System.Windows.Forms.GroupBox();
            this.chkMotivosDeCancelacion = new System.Windows.Forms.CheckBox();
            this.chkNotasEnLaOrden = new System.Windows.Forms.CheckBox();
            this.chkAreasDeMesas = new System.Windows.Forms.CheckBox();
            this.chkPlatillosPorGrupo = new System.Windows.Forms.CheckBox();
            this.chkGruposDePlatillos = new System.Windows.Forms.CheckBox();
            this.gpbPoliticasAActualizar = new System.Windows.Forms.GroupBox();
            this.chkPerfilesDeUsuarios = new System.Windows.Forms.CheckBox();
            this.chkServicios = new System.Windows.Forms.CheckBox();
            this.chkFormasDePago = new System.Windows.Forms.CheckBox();
            this.chkUnidades = new System.Windows.Forms.CheckBox();
            this.chkAutorizaciones = new System.Windows.Forms.CheckBox();
            this.chkConfiguracionDeTicket = new System.Windows.Forms.CheckBox();
            this.chkPuntos = new System.Windows.Forms.CheckBox();
            this.gpbRestaurantes.SuspendLayout();
            this.gpbPoliticasAActualizar.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnAceptar
            // 
            this.btnAceptar.BackColor = System.Drawing.Color.Azure;
            this.btnAceptar.BackgroundImage = global::BribeVio.Properties.Resources.boton;
            this.btnAceptar.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.btnAceptar.Location = new System.Drawing.Point(312, 291);
            this.btnAceptar.Name = "btnAceptar";
            this.btnAceptar.Size = new System.Drawing.Size(120, 60);
            this.btnAceptar.TabIndex = 2;
            this.btnAceptar.Text = "Aceptar";
            this.btnAceptar.UseVisualStyleBackColor = false;
            this.btnAceptar.Click += new System.EventHandler(this.btnAceptar_Click);
            // 
            // btnSalir
            // 
            this.btnSalir.BackColor = System.Drawing.Color.Azure;
            this.btnSalir.BackgroundImage = global::BribeVio.Properties.Resources.boton;
            this.btnSalir.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.btnSalir.Location = new System.Drawing.Point(458, 291);
            this.btnSalir.Name = "btnSalir";
            this.btnSalir.Size = new System.Drawing.Size(120, 60);
            this.btnSalir.TabIndex = 3;
            this.btnSalir.Text = "Salir";
            this.btnSalir.UseVisualStyleBackColor = false;
            this.btnSalir.Click += new System.EventHandler(this.btnCancelar_Click);
            // 
            // gpbRestaurantes
            // 
            this.gpbRestaurantes.Controls.Add(this.chkMotivosDeCancelacion);
            this.gpbRestaurantes.Controls.Add(this.chkNotasEnLaOrden);
            this.gpbRestaurantes.Controls.Add(this.chkAreasDeMesas);
            this.gpbRestaurantes.Controls.Add(this.chkPlatillosPorGrupo);
            this.gpbRestaurantes.Controls.Add(this.chkGruposDePlatillos);
            this.gpbRestaurantes.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.gpbRestaurantes.Location = new System.Drawing.Point(292, 12);
            this.gpbRestaurantes.Name = "gpbRestaurantes";
            this.gpbRestaurantes.Size = new System.Drawing.Size(286, 247);
            this.gpbRestaurantes.TabIndex = 1;
            this.gpbRestaurantes.TabStop = false;
            this.gpbRestaurantes.Text = "Restaurantes";
            // 
            // chkMotivosDeCancelacion
            // 
            this.chkMotivosDeCancelacion.AutoSize = true;
            this.chkMotivosDeCancelacion.Location = new System.Drawing.Point(20, 200);
            this.chkMotivosDeCancelacion.Name = "chkMotivosDeCancelacion";
            this.chkMotivosDeCancelacion.Size = new System.Drawing.Size(192, 24);
            this.chkMotivosDeCancelacion.TabIndex = 4;
            this.chkMotivosDeCancelacion.Text = "Motivos de cancelación";
            this.chkMotivosDeCancelacion.UseVisualStyleBackColor = true;
            this.chkMotivosDeCancelacion.KeyDown += new System.Windows.Forms.KeyEventHandler(this.chkMotivosDeCancelacion_KeyDown);
            // 
            // chkNotasEnLaOrden
            // 
            this.chkNotasEnLaOrden.AutoSize = true;
            this.chkNotasEnLaOrden.Location = new System.Drawing.Point(20, 159);
            this.chkNotasEnLaOrden.Name = "chkNotasEnLaOrden";
            this.chkNotasEnLaOrden.Size = new System.Drawing.Size(153, 24);
            this.chkNotasEnLaOrden.TabIndex = 3;
            this.chkNotasEnLaOrden.Text = "Notas en la orden";
            this.chkNotasEnLaOrden.UseVisualStyleBackColor = true;
            this.chkNotasEnLaOrden.KeyDown += new System.Windows.Forms.KeyEventHandler(this.chkNotasEnLaOrden_KeyDown);
            // 
            // chkAreasDeMesas
            // 
            this.chkAreasDeMesas.AutoSize = true;
            this.chkAreasDeMesas.Location = new System.Drawing.Point(20, 118);
            this.chkAreasDeMesas.Name = "chkAreasDeMesas";
            this.chkAreasDeMesas.Size = new System.Drawing.Size(143, 24);
            this.chkAreasDeMesas.TabIndex = 2;
            this.chkAreasDeMesas.Text = "Áreas de mesas";
            this.chkAreasDeMesas.UseVisualStyleBackColor = true;
            this.chkAreasDeMesas.KeyDown += new System.Windows.Forms.KeyEventHandler(this.chkAreasDeMesas_KeyDown);
            // 
            // chkPlatillosPorGrupo
            // 
            this.chkPlatillosPorGrupo.AutoSize = true;
            this.chkPlatillosPorGrupo.Location = new System.Drawing.Point(20, 77);
            this.chkPlatillosPorGrupo.Name = "chkPlatillosPorGrupo";
            this.chkPlatillosPorGrupo.Size = new System.Drawing.Size(153, 24);
            this.chkPlatillosPorGrupo.TabIndex = 1;
            this.chkPlatillosPorGrupo.Text = "Platillos por grupo";
            this.chkPlatillosPorGrupo.UseVisualStyleBackColor = true;
            this.chkPlatillosPorGrupo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.chkPlatillosPorGrupo_KeyDown);
            // 
            // chkGruposDePlatillos
            // 
            this.chkGruposDePlatillos.AutoSize = true;
            this.chkGruposDePlatillos.Location = new System.Drawing.Point(20, 36);
            this.chkGruposDePlatillos.Name = "chkGruposDePlatillos";
            this.chkGruposDePlatillos.Size = new System.Drawing.Size(159, 24);
            this.chkGruposDePlatillos.TabIndex = 0;
            this.chkGruposDePlatillos.Text = "Grupos de platillos";
            this.chkGruposDePlatillos.UseVisualStyleBackColor = true;
            this.chkGruposDePlatillos.KeyDown += new System.Windows.Forms.KeyEventHandler(this.chkGruposDePlatillos_KeyDown);
            // 
            // gpbPoliticasAActualizar
            // 
            this.gpbPoliticasAActualizar.Controls.Add(this.chkPerfilesDeUsuarios);
            this.gpbPoliticasAActualizar.Controls.Add(this.chkServicios);
            this.gpbPoliticasAActualizar.Controls.Add(this.chkFormasDePago);
            this.gpbPoliticasAActualizar.Controls.Add(this.chkUnidades);
            this.gpbPoliticasAActualizar.Controls.Add(this.chkAutorizaciones);
            this.gpbPoliticasAActualizar.Controls.Add(this.chkConfiguracionDeTicket);
            this.gpbPoliticasAActualizar.Controls.Add(this.chkPuntos);
            this.gpbPoliticasAActualizar.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.gpbPoliticasAActualizar.Location = new System.Drawing.Point(3, 12);
            this.gpbPoliticasAActualizar.Name = "gpbPoliticasAActualizar";
            this.gpbPoliticasAActualizar.Size = new System.Drawing.Size(270, 339);
            this.gpbPoliticasAActualizar.TabIndex = 0;
            this.gpbPoliticasAActualizar.TabStop = false;
            this.gpbPoliticasAActualizar.Text = "Políticias a Actualizar";
            // 
            // chkPerfilesDeUsuarios
            // 
            this.chkPerfilesDeUsuarios.AutoSize = true;
            this.chkPerfilesDeUsuarios.Location = new System.Drawing.Point(17, 283);
            this.chkPerfilesDeUsuarios.Name = "chkPerfilesDeUsuarios";
            this.chkPerfilesDeUsuarios.Size = new System.Drawing.Size(166, 24);
            this.chkPerfilesDeUsuarios.TabIndex = 6;
            this.chkPerfilesDeUsuarios.Text = "Perfiles de usuarios";
            this.chkPerfilesDeUsuarios.UseVisualStyleBackColor = true;
            this.chkPerfilesDeUsuarios.KeyDown += new System.Windows.Forms.KeyEventHandler(this.chkPerfilesDeUsuarios_KeyDown);
            // 
            // chkServicios
            // 
            this.chkServicios.AutoSize = true;
            this.chkServicios.Location = new System.Drawing.Point(17, 241);
            this.chkServicios.Name = "chkServicios";
            this.chkServicios.Size = new System.Drawing.Size(91, 24);
            this.chkServicios.TabIndex = 5;
            this.chkServicios.Text = "Servicios";
            this.chkServicios.UseVisualStyleBackColor = true;
            this.chkServicios.KeyDown += new System.Windows.Forms.KeyEventHandler(this.chkServicios_KeyDown);
            // 
            // chkFormasDePago
            // 
            this.chkFormasDePago.AutoSize = true;
            this.chkFormasDePago.Location = new System.Drawing.Point(17, 200);
            this.chkFormasDePago.Name = "chkFormasDePago";
            this.chkFormasDePago.Size = new System.Drawing.Size(144, 24);
            this.chkFormasDePago.TabIndex = 4;
            this.chkFormasDePago.Text = "Formas de pago";
            this.chkFormasDePago.UseVisualStyleBackColor = true;
            this.chkFormasDePago.KeyDown += new System.Windows.Forms.KeyEventHandler(this.chkFormasDePago_KeyDown);
            // 
            // chkUnidades
            // 
            this.chkUnidades.AutoSize = true;
            this.chkUnidades.Location = new System.Drawing.Point(17, 159);
            this.chkUnidades.Name = "chkUnidades";
            this.chkUnidades.Size = new System.Drawing.Size(96, 24);
            this.chkUnidades.TabIndex = 3;
            this.chkUnidades.Text = "Unidades";
            this.chkUnidades.UseVisualStyleBackColor = true;
            this.chkUnidades.KeyDown += new System.Windows.Forms.KeyEventHandler(this.chkUnidades_KeyDown);
            // 
            // chkAutorizaciones
            // 
            this.chkAutorizaciones.AutoSize = true;
            this.chkAutorizaciones.Location = new System.Drawing.Point(17, 118);
            this.chkAutorizaciones.Name = "chkAutorizaciones";
            this.chkAutorizaciones.Size = new System.Drawing.Size(133, 24);
            this.chkAutorizaciones.TabIndex = 2;
            this.chkAutorizaciones.Text = "Autorizaciones";
            this.chkAutorizaciones.UseVisualStyleBackColor = true;
            this.chkAutorizaciones.KeyDown += new System.Windows.Forms.KeyEventHandler(this.chkAutorizaciones_KeyDown);
            // 
            // chkConfiguracionDeTicket
            // 
            this.chkConfiguracionDeTicket.AutoSize = true;
            this.chkConfiguracionDeTicket.Location = new System.Drawing.Point(17, 77);
            this.chkConfiguracionDeTicket.Name = "chkConfiguracionDeTicket";
            this.chkConfiguracionDeTicket.Size = new System.Drawing.Size(190, 24);
            this.chkConfiguracionDeTicket.TabIndex = 1;
            this.chkConfiguracionDeTicket.Text = "Configuración de ticket";
            this.chkConfiguracionDeTicket.UseVisualStyleBackColor = true;
            this.chkConfiguracionDeTicket.KeyDown += new System.Windows.Forms.KeyEventHandler(this.chkConfiguracionDeTicket_KeyDown);
            // 
            // chkPuntos
            // 
            this.chkPuntos.AutoSize = true;
            this.chkPuntos.Location = new System.Drawing.Point(17, 36);
            this.chkPuntos.Name = "chkPuntos";
            this.chkPuntos.Size = new System.Drawing.Size(78, 24);
            this.chkPuntos.TabIndex = 0;
            this.chkPuntos.Text = "Puntos";
            this.chkPuntos.UseVisualStyleBackColor = true;
            this.chkPuntos.KeyDown += new System.Windows.Forms.KeyEventHandler(this.chkPuntos_KeyDown);
            // 
            // FrmAC022Politicas
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.ClientSize = new System.Drawing.Size(590, 370);
            this.Controls.Add(this.gpbRestaurantes);
            this.Controls.Add(this.gpbPoliticasAActualizar);
            this.Controls.Add(this.btnSalir);
            this.Controls.Add(this.btnAceptar);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmAC022Politicas";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Actualizar Dependencia - Políticas";
            this.Load += new System.EventHandler(this.FrmAC022Politicas_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Frm_KeyDown);
            this.gpbRestaurantes.ResumeLayout(false);
            this.gpbRestaurantes.PerformLayout();
            this.gpbPoliticasAActualizar.ResumeLayout(false);
            this.gpbPoliticasAActualizar.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
