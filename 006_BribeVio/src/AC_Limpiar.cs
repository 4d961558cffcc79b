/*
 * Resets the controls of several administration forms to a blank or default state, with one static
 * method per form that takes the controls it resets as parameters. Some methods only write literal
 * values. Others query the database through the passed DbConnection to refill combos, or to
 * compute the next code as the value from an AC_Consultas method plus one. The stock and balance
 * queries clear their tree and grid and then rebuild the tree through ConstruirForms, while the
 * tax form fills its factor combo from the CFDI lists via ConvierteATabla.
 */
using System;
using System.Windows.Forms;
using System.Data.Common;
using System.Data;
using PS_ValidacionesCFDI;
using ZenneTra;
using EvsaNor;

namespace BribeVio
{
    ///Esta clase se utiliza para limpiar los controles de los formularios
    class AC_Limpiar
    {
        #region ***************Cambio Password
        /// <summary>
        /// Every text and password box becomes empty and the status box unchecked; the profile
        /// combo only loses its text, and its items stay.
        /// </summary>
        public static void LimpiarFrmAC028Usuarios(TextBox usuario, ComboBox perfil, TextBox nombre, CheckBox estatus, TextBox contrasena, TextBox repetirContrasena)
        {
            //Se limpian los componentes del frmAC028Usuarios
            usuario.Text = "";
            perfil.Text = "";
            nombre.Text = "";
            estatus.Checked = false;
            contrasena.Text = "";
            repetirContrasena.Text = "";
        }
        #endregion

        #region **************** Perfiles
        public static void LimpiarFrmAC029Perfiles(TextBox codigo, TextBox perfil, TreeView arbol)
        {
            //Se limpian los controles
            codigo.Text = "";
            perfil.Text = "";
            // The tree is emptied and not reloaded here, so whatever fills it again has to run
            // after this call.
            arbol.Nodes.Clear();
        }
        #endregion

        #region **************** Consulta de Existencias
        /// <summary>
        /// The tree is emptied before ConstruirForms reloads it, so the reload does not start on
        /// top of the old nodes, and the grid stays empty until the next query fills it.
        /// </summary>
        public static void LimpiarFrmAC013ConsularExistencias(TreeView arbol, DataGridView grid, DbConnection conexion)
        {
            //Se limpian el arbol y el grid
            arbol.Nodes.Clear();
            ControlesNetGeneral.LimpiaGridView(grid);

            ///Se carga de nuevo el formulario
            ConstruirForms.cargaFrmConsultarExistencias(arbol, conexion);
        }

        #endregion

        #region **************** Consulta Saldo Clientes
        /// <summary>
        /// Uses the same clear-then-reload order as the stock query; the group box and the name and
        /// balance radio buttons go to ConstruirForms together with the tree and connection for the
        /// rebuild.
        /// </summary>
        public static void LimpiarFrmAC014ConsultarSaldoClientes(TreeView arbol, DataGridView grid, GroupBox grupo, RadioButton nombre, RadioButton saldo, DbConnection conexion)
        {
            ///Se limpian el arbol y el grid
            arbol.Nodes.Clear();
            ControlesNetGeneral.LimpiaGridView(grid);

            ///Se carga de nuevo el formulario
            ConstruirForms.cargaFrmConsultarSaldoClientes(arbol, grupo, nombre, saldo, conexion);
        }
	    #endregion

        #region **************** Consulta Saldo Proveedores
        /// <summary>
        /// Mirrors the customer balance method, with the supplier loader of ConstruirForms doing
        /// the rebuild.
        /// </summary>
        public static void LimpiarFrmAC015ConsultarSaldoProveedores(TreeView arbol, DataGridView grid, GroupBox grupo, RadioButton nombre, RadioButton saldo, DbConnection conexion)
        {
            ///Se limpian el arbol y el grid
            arbol.Nodes.Clear();
            ControlesNetGeneral.LimpiaGridView(grid);

            ///Se carga de nuevo el formulario
            ConstruirForms.cargaFrmConsultarSaldoProveedores(arbol, grupo, nombre, saldo, conexion);
        }
        #endregion

        #region **************** Folios
        /// <summary>
        /// Only the tab picked by pestana is cleared, numbered 1 to 4 in the order of the blocks
        /// below, and any other number leaves every control unchanged. The controls of all four
        /// tabs are still required as arguments even though one group is touched per call.
        /// </summary>
        public static void LimpiarFrmAC010Folios(int pestana,
                                                 TextBox codigoGrales, TextBox descripcionGrales, TextBox folioGrales, TextBox folioExtraGrales, CheckBox generaArchivoGrales,
                                                 TextBox codigoConceptos, TextBox desConceptos, TextBox folioConceptos, TextBox folioExtConceptos, ComboBox tipoMovConceptos,
                                                 TextBox codigoIR, TextBox desIR, ComboBox conceptoIR,
                                                 TextBox codSF, TextBox desSF, TextBox folioSF, TextBox folioExSF)
        {
            //Se limpian los componentes de la pestaña de Generales
            if (pestana == 1)
            {
                codigoGrales.Text = "";
                descripcionGrales.Text = "";
                folioGrales.Text = "";
                folioExtraGrales.Text = "";
                generaArchivoGrales.Checked = false;
            }

            //Se limpian los componentes de la pestaña de Conceptos
            if (pestana == 2)
            {
                codigoConceptos.Text = "";
                desConceptos.Text = "";
                folioConceptos.Text = "";
                folioExtConceptos.Text = "";
                // The movement type goes back to the first item of its list, so this combo must
                // hold at least one item or Items[0] throws.
                tipoMovConceptos.Text = tipoMovConceptos.Items[0].ToString();
            }

            //Se limpian los componentes de la pestaña de Inventario Rapido
            if (pestana == 3)
            {
                codigoIR.Text = "";
                desIR.Text = "";
                // The same rule applies here: conceptoIR needs an item at index 0.
                conceptoIR.Text = conceptoIR.Items[0].ToString();
            }

            //Se limpian los componentes de la pestaña de Sugerido Facturacion
            if (pestana == 4)
            {
                codSF.Text = "";
                desSF.Text = "";
                folioExSF.Text = "";
                folioSF.Text = "";
            }
        }
        #endregion

        #region ***************** Clientes
        /// <summary>
        /// Text boxes go blank, while the city, state, country and route combos fall back to their
        /// first item, so each of those four must have items loaded before this runs. The price
        /// list and status combos only lose their text.
        /// </summary>
        public static void LimpiarFrmAC005Clientes(TextBox codigo, TextBox nombre, TextBox calle, TextBox colonia, TextBox cp, ComboBox listaPrecios, ComboBox cd,
                                                   ComboBox edo, ComboBox pais, TextBox tel1, TextBox tel2, TextBox tel3, TextBox rfc, TextBox curp,
                                                   TextBox grupo, ComboBox ruta, TextBox mail, TextBox limCred, TextBox plazoPago, DateTimePicker fecIngreso, DateTimePicker fecUltimoPago,
                                                   DateTimePicker fecUltimaVenta, TextBox porcentajeDesc, ComboBox estatus, TextBox saldoVencido, TextBox porVencer,
                                                   TextBox creditoDisp, TextBox saldoActual, TextBox ptosAcum, TextBox ptosConsumidos, TextBox ptosDisp)
        {
            //Se limpian los componentes de la pestaña de Clientes
            codigo.Text = "";
            nombre.Text = "";
            calle.Text = "";
            colonia.Text = "";
            cp.Text = "";
            listaPrecios.Text = "";
            cd.Text = cd.Items[0].ToString();
            edo.Text = edo.Items[0].ToString(); ;
            pais.Text = pais.Items[0].ToString(); ;
            tel1.Text = "";
            tel2.Text = "";
            tel3.Text = "";
            rfc.Text = "";
            curp.Text = "";
            grupo.Text = "";
            ruta.Text = ruta.Items[0].ToString();
            mail.Text = "";
            limCred.Text = "";
            plazoPago.Text = "";
            fecIngreso.Text = "";
            fecUltimoPago.Text = "";
            fecUltimaVenta.Text = "";
            porcentajeDesc.Text = "";
            estatus.Text = "";
            saldoVencido.Text = "";
            porVencer.Text = "";
            creditoDisp.Text = "";
            saldoActual.Text = "";
            ptosAcum.Text = "";
            ptosConsumidos.Text = "";
            ptosDisp.Text = "";
        }

        #endregion

        #region ***************** Almacenes
        /// <summary>
        /// Unlike on the customer form, the numeric boxes here get "0" instead of an empty string.
        /// </summary>
        public static void LimpiarFrmAC006Almacenes(TextBox codigo, TextBox descripcion, ComboBox tipo, ComboBox sucursal, CheckBox sinExistencia, TextBox txtInvMax, CheckBox chkApartados, CheckBox chkInvCiclico, TextBox txtDias, TextBox txtCantidad, TextBox txtSinMov)
        {
            codigo.Text = "";
            descripcion.Text = "";
            tipo.Text = tipo.Items[0].ToString();
            // Only sucursal is guarded: with no branches loaded it gets an empty text, while tipo
            // on the line above needs at least one item.
            sucursal.Text = sucursal.Items.Count > 0 ? sucursal.Items[0].ToString() : "";
            sinExistencia.Checked = false;
            txtInvMax.Text = "0";
            chkApartados.Checked = false;
            chkInvCiclico.Checked = false;
            txtDias.Text = "0";
            txtCantidad.Text = "0";
            txtSinMov.Text = "0";
        }
        #endregion

        #region ***************** Usuarios
        public static void LimpiarFrmAC008Usuarios(TextBox codigo, TextBox contrasena1, TextBox contrasena2, TextBox nombre, TextBox maxDesc, TextBox comision, ComboBox tipo)
        {
            //Se limpian los componentes de la pestaña de Usuarios
            codigo.Text = "";
            contrasena1.Text = "";
            contrasena2.Text = "";
            nombre.Text = "";
            maxDesc.Text = "";
            comision.Text = "";
            tipo.Text = tipo.Items[0].ToString();
            // Focus returns to the code box so the next record can be typed straight away.
            codigo.Focus();
        }
        #endregion

        #region ***************** Vendedores
        /// <summary>
        /// When pestana is true, the salesperson tab is rebuilt, and routes, users, types and
        /// trucks are queried again on every call so the combos show current rows. When it is
        /// false, only a new salesperson type is prepared, with the next code.
        /// </summary>
        public static void LimpiarFrmAC009Vendedores(bool pestana, TextBox codigo, TextBox contrasena, TextBox nombre, TextBox direccion, TextBox telefono, ComboBox ruta, ComboBox tipo, ComboBox estatus, ComboBox vehiculo, ComboBox usuarios, TextBox comision, TextBox codigoTV, TextBox descripcionTV, DbConnection conexion)
        {
            ///Si la pestaña es la de Vendedores (true), se limpian sus controles
            if (pestana == true)
            {
                codigo.Text = "";
                contrasena.Text = "";
                nombre.Text = "";
                direccion.Text = "";
                telefono.Text = "";
                comision.Text = "";
                

                string qryStr;
                DataTable dt;

                //Rutas
                qryStr = "SELECT COD_RUTA, DES_RUTA FROM tblRutas ORDER BY DES_RUTA";
                dt = ComponentesNetGeneral.ObtieneDatosParaDataTable(qryStr, conexion);
                // Because Items is cleared before the refill, the combo ends up holding only the
                // rows of this query.
                ruta.Items.Clear();
                ControlesNetGeneral.LlenaCombo(ruta, dt, "DES_RUTA", "COD_RUTA");
                // Row 0 is read only when tblRutas has rows. Camiones below checks
                // the row count first.
                if (dt.Rows.Count != 0)
                {
                    ruta.Text = dt.Rows[0]["DES_RUTA"].ToString();
                    ruta.ValueMember = dt.Rows[0]["COD_RUTA"].ToString();
                }

                //Usuarios
                usuarios.Items.Clear();
                qryStr = "SELECT COD_USU, NOM_USU FROM tblusuarios ORDER BY NOM_USU";
                dt = ComponentesNetGeneral.ObtieneDatosParaDataTable(qryStr, conexion);
                ControlesNetGeneral.LlenaCombo(usuarios, dt, "NOM_USU", "COD_USU");
                // No user is chosen yet, so the save stores a blank code, not the last row's that LlenaCombo leaves.
                usuarios.ValueMember = " ";
               
                //Tipos
                qryStr = "SELECT COD_TIP, DES_TIP FROM tblTipoVendedor ORDER BY DES_TIP";
                dt = ComponentesNetGeneral.ObtieneDatosParaDataTable(qryStr, conexion);
                tipo.Items.Clear();
                ControlesNetGeneral.LlenaCombo(tipo, dt, "DES_TIP", "COD_TIP");
                // The default type is the row whose COD_TIP is 1, wherever it falls in the
                // description order; if no row has code 1, tipo keeps whatever LlenaCombo left. As
                // with ruta and vehiculo, ValueMember receives the chosen code itself, for example
                // "1".
                for (int i = 0; i < dt.Rows.Count; i++)
                    if (Convert.ToInt32(dt.Rows[i]["COD_TIP"]) == 1)
                    {
                        tipo.Text = dt.Rows[i]["DES_TIP"].ToString();
                        tipo.ValueMember = dt.Rows[i]["COD_TIP"].ToString();
                    }

                //Camiones
                qryStr = "SELECT NUM_CAM, DES_CAM FROM tblCamiones ORDER BY DES_CAM";
                dt = ComponentesNetGeneral.ObtieneDatosParaDataTable(qryStr, conexion);
                // Unlike the route and type combos, the truck combo is only filled when
                // tblCamiones has rows; with none, vehiculo keeps its old items and text because
                // it is never cleared.
                if (dt.Rows.Count != 0)
                {
                    ControlesNetGeneral.LlenaCombo(vehiculo, dt, "DES_CAM", "NUM_CAM");
                    vehiculo.Text = dt.Rows[0]["DES_CAM"].ToString();
                    vehiculo.ValueMember = dt.Rows[0]["NUM_CAM"].ToString();
                }

                // estatus is not queried, so it needs at least one item already loaded.
                estatus.Text = estatus.Items[0].ToString();
            }
            ///Si la pestaña es la de Tipo de Vendedor (false), se limpian sus controles
            else
            {
                // The next type code is the value from AC_Consultas plus one: if it returns 4, the
                // box shows 5.
                int noTipos = AC_Consultas.ConsultaNumeroTipoVendedores(conexion);
                noTipos += 1;
                codigoTV.Text = Convert.ToString(noTipos);
                descripcionTV.Text = "";
            }
        }
        #endregion

        #region ***************** Impuestos
        /// <summary>
        /// Sets the next tax code and the default values, then binds both combos to fresh tables:
        /// tipo to tblTipoImpuesto and factor to the CFDI factor list.
        /// </summary>
        public static void LimpiarFrmAC011Impuestos(TextBox codigo, TextBox descripcion, TextBox porcentaje, CheckBox gravable, CheckBox subTotalTicket, ComboBox tipo, ComboBox factor, DbConnection conexion)
        {
            DataTable dt;
            

            #region ********* Tipo Impuestos *********
            string qryStr = "SELECT DES_TIPO, COD_TIPO FROM tblTipoImpuesto";
            dt = ComponentesNetGeneral.ObtieneDatosParaDataTable(qryStr, conexion);

            #endregion
          
            // As with salesperson types, a returned value of 3 gives code 4.
            int noImpuestos = AC_Consultas.ConsultaNumeroImpuestos(conexion);
            noImpuestos += 1;
            codigo.Text = Convert.ToString(noImpuestos);
            descripcion.Text = "";
            porcentaje.Text = "0";
            gravable.Checked = false;
            subTotalTicket.Checked = false;
            
            // ValueMember and DisplayMember name columns of the bound table, so they must match
            // the selected columns COD_TIPO and DES_TIPO.
            tipo.DataSource = dt;
            tipo.ValueMember = "COD_TIPO";
            tipo.DisplayMember = "DES_TIPO";

            #region****** Factor ******
            DataTable resulta;
            PS_ValidacionesCFDI.PSValidacionesCFDI val = new PS_ValidacionesCFDI.PSValidacionesCFDI();
            string[,] datos = null;

            // RegresaTablasCFDI fills datos through ref with the cFactor list; datos starts as
            // null and holds an array only after this call.
            val.RegresaTablasCFDI(ref datos, PS_ValidacionesCFDI.PSValidacionesCFDI.Listas.cFactor);
            resulta = ConvierteATabla(datos);

            // These member names match the two columns that ConvierteATabla creates.
            factor.DataSource = resulta;
            factor.ValueMember = "COD_FACTOR";
            factor.DisplayMember = "DES_FACTOR";

            #endregion
        }

        /// <summary>
        /// Reads the array column by column, taking row 0 as the code and row 1 as the description
        /// of each entry. A 2 by 3 array becomes three rows of COD_FACTOR and DES_FACTOR, any rows
        /// past index 1 are ignored, and an array with no columns gives an empty table.
        /// </summary>
        public static DataTable ConvierteATabla(string[,] arreglo)
        {
            DataTable _datos = new DataTable();
            _datos.Columns.Add("COD_FACTOR", typeof(string));
            _datos.Columns.Add("DES_FACTOR", typeof(string));

            for (int cont = 0; cont < arreglo.GetLength(1); cont++)
            {
                _datos.Rows.Add(arreglo[0, cont], arreglo[1, cont]);
            }
            return _datos;
        }

        public static void LlenarComboFactores(ComboBox factor)
        {
        }
        #endregion

        #region ***************** Monedas
        /// <summary>
        /// Clears the grid, sets the next currency code, a zero exchange rate and a denomination of
        /// 1, then adds one starting row.
        /// </summary>
        public static void LimpiarFrmAC007Monedas(TextBox codigo, TextBox descripcion, TextBox tipoCambio, TextBox abreviacion, DataGridView datos, DbConnection conexion, TextBox denominaciones)
        {
          //Se limpian los controles
           ControlesNetGeneral.LimpiaGridView(datos);
           // Following the same next-code rule, a returned value of 2 gives currency code 3.
           int noMonedas = AC_Consultas.ConsultaNumeroDeMonedas(conexion);
           noMonedas += 1;
           codigo.Text = Convert.ToString(noMonedas);
           descripcion.Text = "";
           tipoCambio.Text = "0.0000";
           abreviacion.Text = "";
           denominaciones.Text = "1";

           // The five cells of the starting row all hold the string "0", and the row is added only
           // after the grid has been cleared.
           object[] fila = new object[5];

           for (int i=0; i<5; i++)
                fila[i] = "0";
                             
           datos.Rows.Add(fila);
        }
        #endregion
    }
}
