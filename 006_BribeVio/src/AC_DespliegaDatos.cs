using System;
using System.Data;
using System.Windows.Forms;
using EvsaNor;
using ZenneTra;

namespace BribeVio
{
    class AC_DespliegaDatos
    {
        public static void DespliegaFrmAC028Usuarios(string codigo, ComboBox perfil, TextBox nombre, TextBox password, TextBox repitePassword, CheckBox suspenderAcceso)
        {
            // Almacena en un arreglo temporal los datos que estan en la tabla de usuarios en base al código
            // proporcionado
            DataTable usuario = AC_General.Consulta(AC_General.conexionGlobal, "SELECT Id_Usuario, Perfil_Usuario, Nombre_Usuario, Passw_Usuario, Estatus_Usuario FROM tblac_usuarios WHERE Id_Usuario = ?",
                codigo);

            // Se busca en la table de tblac_perfiles la descripcion del perfil pues en la tabla de 
            // usuarios solo esta guardado el código        
            perfil.Text = ComponentesNetGeneral.ObtieneDatoParaComboBox("Descripcion_Perfil", "tblac_perfiles", "Id_Perfil", usuario.Rows[0]["Perfil_Usuario"].ToString(), AC_General.conexionGlobal);
            nombre.Text = usuario.Rows[0]["Nombre_Usuario"].ToString();
            password.Text = usuario.Rows[0]["Passw_Usuario"].ToString();
            repitePassword.Text = usuario.Rows[0]["Passw_Usuario"].ToString();

            // Si el 1 es habilitado entonces no está suspendido. En caso contrario si
            if ((usuario.Rows[0]["Estatus_Usuario"].ToString()) == "1")
            {
                suspenderAcceso.Checked = false;
            }
            else
            {
                suspenderAcceso.Checked = true;
            }
        }

        public static void DespliegaFrmAC029PerfilDeUsuario(Int32 existencia, TextBox codigo, TextBox perfil, TreeView arbol)
        {
            // Si el perfil es diferente a vacío entonces despliega los datos pertinentes
            if (perfil.Text != "")
            {
                // Si existe entonces llena el TreeView con las opciones del perfil
                if (existencia != 0)
                {
                    AC_Borrar.BorraTreeView(arbol);
                    DataTable usuario = ComponentesNetGeneral.ObtieneDatosParaDataTable("SELECT Id_Perfil, Descripcion_Perfil FROM tblAC_Perfiles WHERE Descripcion_Perfil = '" +
                    perfil.Text.Replace("'", "''") + "'", AC_General.conexionGlobal);

                    // Busca el perfil en la base de datos
                    codigo.Text = usuario.Rows[0]["Id_Perfil"].ToString();
                    perfil.Text = usuario.Rows[0]["Descripcion_Perfil"].ToString();

                    // Se seleccionan las opciones señaladas como true en el perfil del usuario
                    DataTable menus = ComponentesNetGeneral.ObtieneDatosParaDataTable("SELECT Id_Opcion FROM tblAC_PlantillaMenus WHERE Id_Perfil = " +
                        usuario.Rows[0]["Id_Perfil"].ToString() + " ORDER BY Orden_Menu", AC_General.conexionGlobal);
                    AC_General.llenadoMenusPerfilesExistentes(menus, arbol);
                }
                // En caso de que el perfil no existe entonces llena el TreeView sin ninguna opción palomeada
                else
                {
                    // Calcula el número de perfiles en base al siguiente
                    codigo.Text = AC_Consultas.ConsultaNumeroDePerfiles().ToString();

                    AC_Borrar.BorraTreeView(arbol);
                    AC_General.llenadoMenus(arbol);
                }
            }
        }

        public static void DespliegaFrmAC030Dependencia(string idSucursal, ComboBox sucursal, ComboBox conexion, CheckBox estatus, ComboBox conexionDP)
        {
            // Si la sucursal tiene una dependencia registrada entonces despliega sus datos
            if (ComponentesNetGeneral.CuentaRegistroConVariasCondiciones("SELECT COUNT(*) FROM tblac_Dependencias WHERE Id_Sucursal = '" +
                idSucursal + "'", AC_General.conexionGlobal) != 0)
            {
                DataTable dependencia = ComponentesNetGeneral.ObtieneDatosParaDataTable("SELECT * FROM tblac_dependencias WHERE Id_Sucursal = '" +
                    idSucursal + "'", AC_General.conexionGlobal);

                // La descripción de la sucursal se busca en la base de datos del punto de venta
                sucursal.Text = ComponentesNetGeneral.BuscaRegistroConVariasCondiciones("SELECT DES_SUCU FROM tblsucursales WHERE COD_SUCU = '" +
                    idSucursal + "'", AC_General.conexionPV);
                conexion.Text = dependencia.Rows[0]["Conexion"].ToString();
                conexionDP.Text = dependencia.Rows[0]["Conexion_DP"].ToString();
                estatus.Checked = Convert.ToBoolean(dependencia.Rows[0]["Estatus"]);
            }
        }

        // 06 ALMACENES

        public static void DespliegaFrmAC006Almacenes(Int32 existe, TextBox codigo, TextBox descripcion, ComboBox tipoAlmacen, ComboBox sucursal, CheckBox sinExistencia, TextBox txtInvMax, CheckBox chkApartados, CheckBox chkInvCiclico, TextBox txtDias, TextBox txtCantidad, TextBox txtSinMov, System.Data.Common.DbConnection conexion)
        {   // FUNCION PARA DESPLEGAR ALMACENES (AC006) 
            // Si hay almacenes y el código es diferente a vacío entonces asigna los datos a sus respectivos TextBox
            if (codigo.Text != "" && existe != 0)
            {
                DataTable almacen = ComponentesNetGeneral.ObtieneDatosParaDataTable("SELECT * FROM tblCatAlmacenes WHERE COD_ALM = '" + codigo.Text.Replace("'", "''") + "'", conexion);
                descripcion.Text = almacen.Rows[0]["DES_ALM"].ToString();

                tipoAlmacen.Text = ComponentesNetGeneral.ObtieneDatoParaComboBox("DES_TIP", "tblTiposAlmacen", "COD_TIP", almacen.Rows[0]["COD_TIP"].ToString(), conexion);
                tipoAlmacen.ValueMember = almacen.Rows[0]["COD_TIP"].ToString();

                sucursal.Text = ComponentesNetGeneral.ObtieneDatoParaComboBox("DES_SUCU", "tblSucursales", "COD_SUCU", almacen.Rows[0]["COD_SUCU"].ToString(), conexion);
                sucursal.ValueMember = almacen.Rows[0]["COD_SUCU"].ToString();

                txtInvMax.Text = almacen.Rows[0]["PROT_MAX"].ToString();

                if (Convert.ToInt32(almacen.Rows[0]["SIN_EXIST"]) != 0)
                {
                    sinExistencia.Checked = true;
                }
                else
                {
                    sinExistencia.Checked = false;
                }

                if (Convert.ToInt32(almacen.Rows[0]["AP_ALM"]) != 0)
                {
                    chkApartados.Checked = true;
                }
                else
                {
                    chkApartados.Checked = false;
                }

                if (Convert.ToInt32(almacen.Rows[0]["INV_CICLICO"]) != 0)
                {
                    chkInvCiclico.Checked = true;
                }
                else
                {
                    chkInvCiclico.Checked = false;
                }
                txtDias.Text = almacen.Rows[0]["DIA_CICLICO"].ToString();
                txtCantidad.Text = almacen.Rows[0]["CANT_CICLICO"].ToString();
                txtSinMov.Text = almacen.Rows[0]["PORC_SINMOV"].ToString();
            }
        }

        // 05 CLIENTES

        public static void DespliegaFrmAC005Clientes(Int32 existe, TextBox codigo, TextBox nombre,
            TextBox calleNumero, TextBox colonia, TextBox cp, ComboBox listaPrecios, ComboBox ciudad,
            ComboBox estado, ComboBox pais, TextBox tel1, TextBox tel2, TextBox tel3, TextBox rfc, TextBox curp,
            TextBox grupo, TextBox email, ComboBox ruta, Int32 contador, TextBox limiteCredito, TextBox plazoPago,
            DateTimePicker fechaIngreso, DateTimePicker fechaUltimoPago, DateTimePicker fechaUltimaVenta, TextBox porcentajeDescuento, ComboBox estatus,
            TextBox saldoVencido, TextBox porVencer, TextBox creditoDisponible, TextBox saldoActual,
            TextBox ptosAcum, TextBox ptosConsum, TextBox ptosDisp, System.Data.Common.DbConnection conexion, 
            TextBox nombreCli,TextBox numExt,TextBox numInt)
        {   // FUNCIÓN PARA DESPLEGAR CLIENTES (AC005) 
            if (existe == 0)
            {
                existe = 0;
                return;
            }

            if ((existe != 0 || codigo.Text != ""))
            {
                DataTable cliente = ComponentesNetGeneral.ObtieneDatosParaDataTable
                    ("SELECT COD_CLI, NOM_CLI,  NOM_COM, " +
                    "CALL_NUM, COL_CLI, COD_CID, COD_EST, COD_PAIS, COP_CLI, COD_LISTA, TEL1_CLI, TEL2_CLI, " +
                    "FAX_CLI, RFC_CLI, CURP_CLI, GPO_CLI, COD_RUTA, MAIL_CLI, LIM_CRE, PLA_CRE, " +
                    "FEC_ING, FEC_UVEN, FEC_UPAG, POR_DES, COD_STS, SAL_CLI, NUM_EXT, NUM_INT  " +
                    "FROM tblCatClientes WHERE COD_CLI <> 'PUBLIC' ORDER BY COD_CLI", conexion);

                if (cliente.Rows.Count != 0)
                {
                    codigo.Text = cliente.Rows[contador]["COD_CLI"].ToString();
                    nombre.Text = cliente.Rows[contador]["NOM_COM"].ToString();
                    nombreCli.Text = cliente.Rows[contador]["NOM_CLI"].ToString();
                    calleNumero.Text = cliente.Rows[contador]["CALL_NUM"].ToString();
                    colonia.Text = cliente.Rows[contador]["COL_CLI"].ToString();
                    cp.Text = cliente.Rows[contador]["COP_CLI"].ToString();
                    tel1.Text = cliente.Rows[contador]["TEL1_CLI"].ToString();
                    tel2.Text = cliente.Rows[contador]["TEL2_CLI"].ToString();
                    tel3.Text = cliente.Rows[contador]["FAX_CLI"].ToString();
                    rfc.Text = cliente.Rows[contador]["RFC_CLI"].ToString();
                    curp.Text = cliente.Rows[contador]["CURP_CLI"].ToString();
                    grupo.Text = cliente.Rows[contador]["GPO_CLI"].ToString();
                    email.Text = cliente.Rows[contador]["MAIL_CLI"].ToString();

                    ciudad.Text = ComponentesNetGeneral.ObtieneDatoParaComboBox("DES_CID", "tblCiudad",
                        "COD_CID", cliente.Rows[contador]["COD_CID"].ToString(), conexion);
                    ciudad.ValueMember = cliente.Rows[contador]["COD_CID"].ToString();

                    estado.Text = ComponentesNetGeneral.ObtieneDatoParaComboBox("DES_EST", "tblEstado",
                        "COD_EST", cliente.Rows[contador]["COD_EST"].ToString(), conexion);
                    estado.ValueMember = cliente.Rows[contador]["COD_EST"].ToString();

                    pais.Text = ComponentesNetGeneral.ObtieneDatoParaComboBox("DES_PAIS", "tblPais",
                        "COD_PAIS", cliente.Rows[contador]["COD_PAIS"].ToString(), conexion);
                    pais.ValueMember = cliente.Rows[contador]["COD_PAIS"].ToString();

                    listaPrecios.Text = ComponentesNetGeneral.ObtieneDatoParaComboBox("DES_LISTA", "tblListasPrecios",
                        "COD_LISTA", cliente.Rows[contador]["COD_LISTA"].ToString(), conexion);
                    listaPrecios.ValueMember = cliente.Rows[contador]["COD_LISTA"].ToString();

                    ruta.Text = ComponentesNetGeneral.ObtieneDatoParaComboBox("DES_RUTA", "tblRutas",
                        "COD_RUTA", cliente.Rows[contador]["COD_RUTA"].ToString(), conexion);
                    ruta.ValueMember = cliente.Rows[contador]["COD_RUTA"].ToString();

                    numExt.Text = cliente.Rows[contador]["NUM_EXT"].ToString();
                    numInt.Text = cliente.Rows[contador]["NUM_INT"].ToString();

                    limiteCredito.Text = Convert.ToDouble(cliente.Rows[contador]["LIM_CRE"]).ToString("#,##0.00#");
                    plazoPago.Text = cliente.Rows[contador]["PLA_CRE"].ToString();

                    string fechaIng = cliente.Rows[contador]["FEC_ING"].ToString();
                    if (fechaIng != "")
                    {
                        fechaIngreso.Value = Convert.ToDateTime(cliente.Rows[contador]["FEC_ING"]).Date;
                    }

                    string fechaVen = cliente.Rows[contador]["FEC_UVEN"].ToString();
                    if (fechaVen != "")
                    {
                        fechaUltimaVenta.Value = Convert.ToDateTime(cliente.Rows[contador]["FEC_UVEN"]).Date;
                    }

                    string fechaPag = cliente.Rows[contador]["FEC_UPAG"].ToString();
                    if (fechaPag != "")
                    {
                        fechaUltimoPago.Value = Convert.ToDateTime(cliente.Rows[contador]["FEC_UPAG"]).Date;
                    }

                    porcentajeDescuento.Text = Convert.ToDouble(cliente.Rows[contador]["POR_DES"]).ToString("#,##0.00#");

                    // Debido a que en la tabla de como estatus lo almacena con número es necesario hacer lo siguiente

                    DataTable status = ComponentesNetGeneral.ObtieneDatosParaDataTable("SELECT COD_STS, DES_STS FROM tblEstatusCli", conexion);
                    ControlesNetGeneral.LlenaCombo(estatus, status, "DES_STS", "COD_STS");

                    // Busca en los datos obtenidos cual es el que coincide con el status obtenido de la tabla de cli
                    // y le muestra al usuario la descriccion y le guarda en el value la clave del mismo.
                    for (int j = 0; j < status.Rows.Count; j++)
                    {
                        if (cliente.Rows[contador]["COD_STS"].ToString() == status.Rows[j]["COD_STS"].ToString())
                        {
                            estatus.Text = status.Rows[j]["DES_STS"].ToString();
                            estatus.ValueMember = status.Rows[j]["COD_STS"].ToString();
                        }
                    }

                    if (cliente.Rows[contador]["SAL_CLI"].ToString() != "" &&
                        cliente.Rows[contador]["SAL_CLI"].ToString() != "0")
                    {
                        saldoActual.Text = Convert.ToDouble(cliente.Rows[contador]["SAL_CLI"]).ToString("#,##0.00#");
                    }
                    else
                    {
                        saldoActual.Text = "0.00";
                    }

                    String consulta;
                    consulta = "SELECT SUM(SAL_DOC) AS SALDOVENCIDO FROM tblEncCargosAbonos " +
                        "WHERE (SAL_DOC>0 AND COD_CLI= '" + cliente.Rows[contador]["COD_CLI"].ToString() + "') AND (FEC_DOC+PLA_PAG)<= '" +
                        DateTime.Today.ToString("yyyy-MM-dd") + "' AND (COD_STS<>2 AND CON_GRL='CCLI')";
                    String saldoClientes = ComponentesNetGeneral.BuscaRegistroConVariasCondiciones(consulta, conexion);

                    if (saldoClientes != "")
                    {
                        saldoVencido.Text = Convert.ToDouble(saldoClientes).ToString("#,##0.00#");
                    }
                    else
                    {
                        saldoVencido.Text = "0.00";
                    }

                    consulta = "SELECT SUM(SAL_DOC) AS SALDOPORVENCER FROM tblEncCargosAbonos " +
                        "WHERE (SAL_DOC>0 AND COD_CLI='" + cliente.Rows[contador]["COD_CLI"].ToString() + "') AND (FEC_DOC+PLA_PAG)> '" +
                        DateTime.Today.ToString("yyyy-MM-dd") + "' AND (COD_STS<>2 AND CON_GRL='CCLI')";
                    saldoClientes = ComponentesNetGeneral.BuscaRegistroConVariasCondiciones(consulta, conexion);

                    if (saldoClientes != "")
                    {
                        porVencer.Text = Convert.ToDouble(saldoClientes).ToString("#,##0.00#");
                    }
                    else
                    {
                        porVencer.Text = "0.00";
                    }

                    if (Convert.ToInt32(cliente.Rows[contador]["LIM_CRE"]) > 0)
                    {
                        creditoDisponible.Text = (Convert.ToDouble(cliente.Rows[contador]["LIM_CRE"]) - (cliente.Rows[contador]["SAL_CLI"] == DBNull.Value ? 0 : Convert.ToDouble(cliente.Rows[contador]["SAL_CLI"]))).ToString("#,##0.00#");
                    }
                    else
                    {
                        creditoDisponible.Text = "0.00";
                    }

                    DataTable ptos = ComponentesNetGeneral.ObtieneDatosParaDataTable
                        ("SELECT PTO_XCOM, PTO_CONS, PTO_DISP FROM tblPuntosxCliente WHERE COD_CLI='" +
                        cliente.Rows[contador]["COD_CLI"].ToString() + "'", conexion);

                    if (ptos.Rows.Count > 0)
                    {
                        ptosAcum.Text = ptos.Rows[0]["PTO_XCOM"].ToString();
                        ptosConsum.Text = ptos.Rows[0]["PTO_CONS"].ToString();
                        if (Convert.ToInt32(ptos.Rows[0]["PTO_XCOM"]) - Convert.ToInt32(ptos.Rows[0]["PTO_CONS"]) != Convert.ToInt32(ptos.Rows[0]["PTO_DISP"]))
                        {
                            ptosDisp.Text = (Convert.ToDouble(ptos.Rows[0]["PTO_XCOM"]) - Convert.ToDouble(ptos.Rows[0]["PTO_CONS"])).ToString();
                        }
                        else
                        {
                            ptosDisp.Text = ptos.Rows[0]["PTO_DISP"].ToString();
                        }                        
                    }
                }
                else
                {
                    MessageBox.Show("No tiene clientes dados de alta", "AC", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
        }

        // 07 MONEDAS
        public static void DespliegaFrmAC007Monedas(Int32 existe, TextBox codigo, TextBox descripcion, TextBox tipoCambio, TextBox abreviacion, DataGridView datos, System.Data.Common.DbConnection conexion)
        {
            // Verifica que exista y tenga código para buscar sus datos. Si no existe o no tiene código deja el
            // formulario vacío
            if (existe != 0 && codigo.Text != "")
            {
                // Limpia el DataGridView que contiene las denominaciones
                ControlesNetGeneral.LimpiaGridView(datos);

                // Busca todos los datos relacionados con la moneda
                DataTable moneda = ComponentesNetGeneral.ObtieneDatosParaDataTable("SELECT COD_MON, DES_MON, TIP_CAM, ABREVIA FROM tblMonedas WHERE COD_MON = '" +
                    codigo.Text.Replace("'", "''") + "'", conexion);

                codigo.Text = moneda.Rows[0]["COD_MON"].ToString();
                descripcion.Text = moneda.Rows[0]["DES_MON"].ToString();
                tipoCambio.Text = Convert.ToDecimal(moneda.Rows[0]["TIP_CAM"]).ToString("#,#00.00");
                abreviacion.Text = moneda.Rows[0]["ABREVIA"].ToString();

                // Busca todas las denominaciones que son relacionadas con la moneda
                DataTable denominaciones = ComponentesNetGeneral.ObtieneDatosParaDataTable("SELECT COD_MON, DEN_MON FROM tblDenominaciones WHERE COD_MON = '" +
                    moneda.Rows[0]["COD_MON"].ToString() + "'", conexion);

                // Variables para recorrer por todo el DataGridView
                Int32 columna = 0;
                Int32 renglon = 0;

                // Agrega un renglon al DataGridView y le asigna un valor inicial de 0 a sus celdas  
                datos.Rows.Add();
                for (Int32 i = 0; i < 5; i++)
                {
                    datos.Rows[renglon].Cells[i].Value = "0";
                }

                for (Int32 i = 0; i < denominaciones.Rows.Count; i++)
                {
                    // Verifica si la columna es inferior a 5, es decir si todavía cabe en el renglón actual
                    if (columna < 5)
                    {
                        datos.Rows[renglon].Cells[columna].Value = denominaciones.Rows[i]["DEN_MON"].ToString();
                        columna++;
                    }
                    else
                    {
                        renglon++;
                        columna = 0;
                        datos.Rows.Add();
                        for (Int32 j = 0; j < 5; j++)
                        {
                            datos.Rows[renglon].Cells[j].Value = "0";
                        }
                        datos.Rows[renglon].Cells[columna].Value = denominaciones.Rows[i]["DEN_MON"].ToString();
                        columna++;
                    }
                }
            }
        }

        public static void DespliegaFrmAC010Folios(Int32 pestana, Int32 existe, TextBox codigo, 
            TextBox descripcion, TextBox folio, TextBox folioExtra, CheckBox generaArchivo, TextBox codigoConceptos,
            TextBox desConceptos, TextBox folioConceptos, TextBox folioExtraConceptos, ComboBox tipoMovConceptos,
            TextBox codigoIR, TextBox desIR, ComboBox conceptoIR, TextBox codigoSF, TextBox desSF, TextBox folioSF, 
            TextBox folExtraSF, CheckBox abonoApartados, CheckBox generaCfdi, CheckBox complementoPagos, 
            System.Data.Common.DbConnection conexion)
        {
            if (pestana == 1)
            {
                if (existe != 0 || codigo.Text != "")
                {
                    DataTable folios = ComponentesNetGeneral.ObtieneDatosParaDataTable("SELECT COD_TIP, DES_TIP, FOL_TIP, FOL_EXTRA, GENERA_ARCH FROM tblTipoConcepto WHERE COD_TIP = '" + codigo.Text.Replace("'", "''") + "'", conexion);
                    
                    // Despliega los datos del concepto en texto
                    codigo.Text = folios.Rows[0]["COD_TIP"].ToString();
                    descripcion.Text = folios.Rows[0]["DES_TIP"].ToString();
                    folio.Text = folios.Rows[0]["FOL_TIP"].ToString();
                    folioExtra.Text = folios.Rows[0]["FOL_EXTRA"].ToString();

                    if (Convert.ToInt32(folios.Rows[0]["GENERA_ARCH"]) != 0)
                    {
                        generaArchivo.Checked = true;
                    }
                    else
                    {
                        generaArchivo.Checked = false;
                    }

                    if (codigo.Text == "NVEN" || codigo.Text == "FACT" || codigo.Text == "PEDI")
                    {
                        generaArchivo.Enabled = true;
                    }
                    else
                    {
                        generaArchivo.Enabled = false;
                    }
                }
            }

            if (pestana == 2 && existe != 0 && codigoConceptos.Text != "")
            {
                DataTable folios = ComponentesNetGeneral.ObtieneDatosParaDataTable("SELECT * FROM tblConceptos WHERE COD_CON = '" + codigoConceptos.Text.Replace("'", "''") + "'", conexion);

                // Llena la tabla de los datos pertinentes
                codigoConceptos.Text = folios.Rows[0]["COD_CON"].ToString();
                desConceptos.Text = folios.Rows[0]["DES_CON"].ToString();
                folioConceptos.Text = folios.Rows[0]["FOL_CON"].ToString();
                folioExtraConceptos.Text = folios.Rows[0]["FOL_EXTRA"].ToString();

                DataTable tiposMovimientos = ComponentesNetGeneral.ObtieneDatosParaDataTable("SELECT COD_TIP,DES_TIP FROM tblTipoConcepto WHERE COD_TIP NOT IN('FACT','IFIS','PEDI','LIQU') ORDER BY COD_TIP", conexion);

                for (int i = 0; i < tiposMovimientos.Rows.Count; i++)
                {
                    if (tiposMovimientos.Rows[i]["COD_TIP"].ToString() ==
                        folios.Rows[0]["TIP_MOV"].ToString())
                    {
                        tipoMovConceptos.Text = tiposMovimientos.Rows[i]["DES_TIP"].ToString();
                        tipoMovConceptos.ValueMember = tiposMovimientos.Rows[i]["COD_TIP"].ToString();
                    }
                }

                if (Convert.ToInt32(folios.Rows[0]["CFD"]) != 0)
                {
                    generaCfdi.Checked = true;
                }
                else
                {
                    generaCfdi.Checked = false;
                }

                if (Convert.ToInt32(folios.Rows[0]["AP_ABONO"]) != 0)
                {
                    abonoApartados.Checked = true;
                }
                else
                {
                    abonoApartados.Checked = false;
                }

                if (Convert.ToInt32(folios.Rows[0]["CFDI_PAGO"]) != 0)
                {
                    complementoPagos.Checked = true;
                }
                else
                {
                    complementoPagos.Checked = false;
                }
            }

            if (pestana == 3 && existe != 0 && codigoIR.Text != "")
            {
                DataTable conceptosIngExp = ComponentesNetGeneral.ObtieneDatosParaDataTable("SELECT COD_CIE, DES_CIE, COD_CON FROM tblConceptoIE WHERE COD_CIE = '" + codigoIR.Text.Replace("'", "''") + "'", conexion);
                
                codigoIR.Text = conceptosIngExp.Rows[0]["COD_CIE"].ToString();
                desIR.Text = conceptosIngExp.Rows[0]["DES_CIE"].ToString();

                // Busca el tipo del concepto de caja para desplegar en el frente su descripcion, pero debe llenar el value con su código
                // Ya que la instrucción anterior obtiene la información del concepto de caja desde la tabla que contiene el código
                // del concepto, por lo que se debe hacer la segunda consulta

                DataTable conceptos = ComponentesNetGeneral.ObtieneDatosParaDataTable("SELECT COD_CON,DES_CON FROM tblConceptos WHERE COD_CON='IEFE' OR COD_CON='RCAJ' ORDER BY COD_CON", conexion);

                for (int i = 0; i < conceptos.Rows.Count; i++)
                {
                    if (conceptos.Rows[i]["COD_CON"].ToString() == conceptosIngExp.Rows[0]["COD_CON"].ToString())
                    {
                        conceptoIR.Text = conceptos.Rows[i]["DES_CON"].ToString();
                        conceptoIR.ValueMember = conceptos.Rows[i]["COD_CON"].ToString();
                    }
                }
            }

            if (pestana == 4 && existe != 0 && codigoSF.Text != "")
            {
                DataTable folios = ComponentesNetGeneral.ObtieneDatosParaDataTable("SELECT COD_CON, DES_CON, FOL_CON, FOL_EXTRA FROM tblConceptos WHERE COD_CON = '" + codigoSF.Text.Replace("'", "''") + "'", conexion);

                codigoSF.Text = folios.Rows[0]["COD_CON"].ToString();
                desSF.Text = folios.Rows[0]["DES_CON"].ToString();
                folioSF.Text = folios.Rows[0]["FOL_CON"].ToString();
                folExtraSF.Text = folios.Rows[0]["FOL_EXTRA"].ToString();
            }
        }

        public static void DespliegaFrmAC011Impuestos(Int32 existe, TextBox codigo, TextBox descripcion, TextBox porcentaje, CheckBox gravable, CheckBox integrarSubTotal, ComboBox tipo, ComboBox factor, System.Data.Common.DbConnection conexion)
        {
            if (existe == 0)
            {
                existe = 0;
                return;
            }
            if (existe != 0 || codigo.Text != "")
            {
                // Busca los datos del impuesto correspondiente a ese código
                DataTable impuesto = ComponentesNetGeneral.ObtieneDatosParaDataTable("SELECT COD_IMP, DES_IMP, POR_IMP, GRAVA_IMP, INTEGRA_IMP, TIPO_IMP, EN_IMPORTE FROM tblImpuestos WHERE COD_IMP = " + Convert.ToInt32(codigo.Text), conexion);

                // Busca el porcentaje o la inclusión de cada uno de los impuestos
                string factorImpuesto = impuesto.Rows[0]["EN_IMPORTE"].ToString();
                codigo.Text = impuesto.Rows[0]["COD_IMP"].ToString();
                descripcion.Text = impuesto.Rows[0]["DES_IMP"].ToString();
                porcentaje.Text = impuesto.Rows[0]["POR_IMP"].ToString();

                if (Convert.ToInt32(impuesto.Rows[0]["GRAVA_IMP"]) != 0)
                {
                    gravable.Checked = true;
                }
                else
                {
                    gravable.Checked = false;
                }

                if (Convert.ToInt32(impuesto.Rows[0]["INTEGRA_IMP"]) != 0)
                {
                    integrarSubTotal.Checked = true;
                }
                else
                {
                    integrarSubTotal.Checked = false;
                }

                // Se obtiene la descipción del tipo de impuesto
                string tipoImpuesto = ComponentesNetGeneral.BuscaRegistroConVariasCondiciones("SELECT DES_TIPO FROM tblTipoImpuesto WHERE COD_TIPO = " + Convert.ToInt16(impuesto.Rows[0]["TIPO_IMP"]), conexion);
                tipo.Text = tipoImpuesto;
            }
        }

        public static void DespliegaFrmAC008Usuarios(Int32 existe, TextBox codigo, TextBox contrasena,
            TextBox contrasena2, TextBox nombre, TextBox maxDescuento, TextBox comision, ComboBox tipoUsuario, System.Data.Common.DbConnection conexion)
        {   // FUNCION PARA DESPLEGAR USUARIOS (AC008)
            if (existe != 0)
            {
                if (ComponentesNetGeneral.BuscaRegistroConVariasCondiciones("SELECT ESTATUS FROM tblUsuarios WHERE COD_USU = '" + codigo.Text.Replace("'", "''") + "'", conexion) != "9")
                {
                    // Si el código está vacío no despliega nada.
                    // Si por el contrario el código de usuario no está vacío, entonces despliega los datos pertinentes en base al código.
                    if (codigo.Text != "")
                    {
                        // Almacena en un DataTable los datos del usuario
                        DataTable usuario = ComponentesNetGeneral.ObtieneDatosParaDataTable("SELECT COD_USU, PASS1_USU, PASS2_USU, NOM_USU, MAX_DES, COM_USU, TIP_USU FROM tblUsuarios WHERE COD_USU = '" + codigo.Text.Replace("'", "''") + "'", conexion);

                        // Muestra los datos correspondientes al código de usuario
                        codigo.Text = usuario.Rows[0]["COD_USU"].ToString();
                        contrasena.Text = usuario.Rows[0]["PASS1_USU"].ToString(); ;
                        contrasena2.Text = usuario.Rows[0]["PASS2_USU"].ToString(); ;
                        nombre.Text = usuario.Rows[0]["NOM_USU"].ToString(); ;
                        maxDescuento.Text = usuario.Rows[0]["MAX_DES"].ToString(); ;
                        comision.Text = usuario.Rows[0]["COM_USU"].ToString(); ;

                        // Debido a que en la tabla indica el codigo de perfil hay que hacer lo siguiente
                        DataTable perfiles = ComponentesNetGeneral.ObtieneDatosParaDataTable("SELECT COD_PERFIL, DES_PERFIL FROM tblPerfiles", conexion);

                        // Busca en los datos obtenidos cual es el que coincide con el perfil obtenido de la tabla de usuarios
                        // y le muestra al usuario la descriccion y le guarda en el value la clave del mismo.
                        for (int i = 0; i < perfiles.Rows.Count; i++)
                        {
                            if (perfiles.Rows[i]["COD_PERFIL"].ToString() == usuario.Rows[0]["TIP_USU"].ToString())
                            {
                                tipoUsuario.Text = perfiles.Rows[i]["DES_PERFIL"].ToString();
                                tipoUsuario.ValueMember = perfiles.Rows[i]["COD_PERFIL"].ToString();
                            }
                        }
                    }
                }
                else
                {
                    MessageBox.Show("EL usuario está cancelado.", "Usuario", System.Windows.Forms.MessageBoxButtons.OK,System.Windows.Forms.MessageBoxIcon.Information);
                    AC_Limpiar.LimpiarFrmAC008Usuarios(codigo,contrasena,contrasena2,nombre,maxDescuento,comision,tipoUsuario);
                }             
            }
        }

        public static void DespliegaFrmAC009Vendedores(Boolean vendedores, Int32 existe, TextBox codigo,
            TextBox contrasena, TextBox nombre, TextBox direccion, TextBox telefono, ComboBox ruta, ComboBox tipo, ComboBox estatus, ComboBox vehiculo, TextBox comision, TextBox codigoTV, TextBox descripcionTV, ComboBox cmbUsuario, 
            System.Data.Common.DbConnection conexion)
        {   // FUNCION PARA DESPLEGAR VENDEDORES  (AC009)            
            if (vendedores)
            {
                if (existe != 0 && codigo.Text != "")
                {
                    // Busca los datos del vendedor
                    DataTable vendedor = ComponentesNetGeneral.ObtieneDatosParaDataTable("SELECT COD_VEN, PASS_VEN, NOM_VEN, DIR_VEN, TEL_VEN, COD_STS, COD_RUTA, COD_TIP, NUM_CAM, COM_VEN, COD_USU FROM tblVendedores WHERE COD_VEN = '" +
                        codigo.Text.Replace("'", "''") + "'", conexion);

                    codigo.Text = vendedor.Rows[0]["COD_VEN"].ToString();
                    contrasena.Text = vendedor.Rows[0]["PASS_VEN"].ToString();
                    nombre.Text = vendedor.Rows[0]["NOM_VEN"].ToString();
                    direccion.Text = vendedor.Rows[0]["DIR_VEN"].ToString();
                    telefono.Text = vendedor.Rows[0]["TEL_VEN"].ToString();
                    comision.Text = vendedor.Rows[0]["COM_VEN"].ToString();

                    // Debido a que en la tabla indica la ruta hay que hacer lo siguiente
                    DataTable rutas = ComponentesNetGeneral.ObtieneDatosParaDataTable("SELECT COD_RUTA, DES_RUTA FROM tblRutas", conexion);

                    // Busca en los datos obtenidos cual es el que coincide con la ruta obtenida del vendedor
                    // y le muestra al usuario la descriccion y le guarda en el value la clave del mismo.
                    for (Int32 i = 0; i < rutas.Rows.Count; i++)
                    {
                        if (rutas.Rows[i]["COD_RUTA"].ToString() == vendedor.Rows[0]["COD_RUTA"].ToString())
                        {
                            ruta.Text = rutas.Rows[i]["DES_RUTA"].ToString();
                            ruta.ValueMember = rutas.Rows[i]["COD_RUTA"].ToString();
                        }
                    }

                    // Debido a que en la tabla indica el tipo de vendedor hay que hacer lo siguiente
                    rutas = ComponentesNetGeneral.ObtieneDatosParaDataTable("SELECT COD_TIP, DES_TIP FROM tblTipoVendedor", conexion);

                    // Busca en los datos obtenidos cual es el que coincide con el tipo de vendedor obtenido 
                    // y le muestra al usuario la descriccion y le guarda en el value la clave del mismo.
                    for (Int32 i = 0; i < rutas.Rows.Count; i++)
                    {
                        if (Convert.ToInt32(rutas.Rows[i]["COD_TIP"]) == Convert.ToInt32(vendedor.Rows[0]["COD_TIP"]))
                        {
                            tipo.Text = rutas.Rows[i]["DES_TIP"].ToString();
                            tipo.ValueMember = rutas.Rows[i]["COD_TIP"].ToString();
                        }
                    }

                    // Debido a que en la tabla indica el tipo de camion hay que hacer lo siguiente
                    rutas = ComponentesNetGeneral.ObtieneDatosParaDataTable("SELECT NUM_CAM, DES_CAM FROM tblCamiones", conexion);

                    // Busca en los datos obtenidos cual es el que coincide con el número de camión obtenido
                    // y le muestra al usuario la descriccion y le guarda en el value la clave del mismo.
                    for (Int32 i = 0; i < rutas.Rows.Count; i++)
                    {
                        if (rutas.Rows[i]["NUM_CAM"].ToString() == vendedor.Rows[0]["NUM_CAM"].ToString())
                        {
                            vehiculo.Text = rutas.Rows[i]["DES_CAM"].ToString();
                            vehiculo.ValueMember = rutas.Rows[i]["NUM_CAM"].ToString();
                        }
                    }

                    // Despliega si el status del vendedor está de alta o de baja.
                    if (Convert.ToInt32(vendedor.Rows[0]["COD_STS"]) == 1)
                    {
                        estatus.Text = estatus.Items[0].ToString();
                        estatus.ValueMember = vendedor.Rows[0]["COD_STS"].ToString();
                    }
                    else
                    {
                        estatus.Text = estatus.Items[1].ToString();
                        estatus.ValueMember = vendedor.Rows[0]["COD_STS"].ToString();
                    }

                    rutas = ComponentesNetGeneral.ObtieneDatosParaDataTable("SELECT COD_USU, NOM_USU FROM tblusuarios ORDER BY NOM_USU", conexion);

                    // Busca en los datos obtenidos cual es el que coincide con el nombre del usuario
                    // y le muestra al usuario la descriccion y le guarda en el value la clave del mismo.
                    for (Int32 i = 0; i < rutas.Rows.Count; i++)
                    {
                        if (rutas.Rows[i]["COD_USU"].ToString() == vendedor.Rows[0]["COD_USU"].ToString())
                        {
                            cmbUsuario.Text = rutas.Rows[i]["NOM_USU"].ToString();
                            cmbUsuario.ValueMember = rutas.Rows[i]["COD_USU"].ToString();
                        }
                    }
                }
            }

            // Si no se trata de vendedores entonces se trata de tipos de vendedores
            else
            {
                DataTable tipoVendedor = ComponentesNetGeneral.ObtieneDatosParaDataTable("SELECT COD_TIP, DES_TIP FROM tblTipoVendedor WHERE COD_TIP = " + Convert.ToInt32(codigoTV.Text), conexion);
                codigoTV.Text = tipoVendedor.Rows[0]["COD_TIP"].ToString(); ;
                descripcionTV.Text = tipoVendedor.Rows[0]["DES_TIP"].ToString(); ;
            }
        }
    }
}
