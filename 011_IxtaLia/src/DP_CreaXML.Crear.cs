/*
 * Builds one XML transaction package from the unsent rows (ENVIADO = 0) of sales notes, invoices,
 * orders, cash operations, receivables, warehouse movements and returns, with each of these
 * sections switched on or off by its own tbldp_config flag. crear writes a file holding only an
 * empty root, loads it into an XmlDocument and appends one top-level element per header row, with
 * that row's detail rows nested under it. Between sections it moves FrmMensaje's static valor and
 * delfin fields and DP_General's vista and palomita flags forward, and clears them once the
 * document is complete. The saved XML is then zipped, deleted and logged in tbldp_paquetes before
 * it is uploaded through the web service. After a successful upload the packaged tables go to
 * DP_Guarda.CambiaEstadoDeEnvio and the package is logged in tblac_paquetes, while any failure in
 * that stage marks the local log row -1. EscapaValorSql doubles single quotes in values placed
 * inside quoted SQL literals.
 */
using System;
using System.Text;
using System.Data;
using System.IO;
using System.Windows.Forms;
using EvsaNor;

namespace IxtaLia
{
    partial class DP_CreaXML
    {

        #region Crear XML
        /// <summary>
        /// Esta subrutina o procedimiento genera un archivo xml con la información de las NV, Factura, Pedido, Entradas y Salidas de Almacen, cartera, movimientos de caja, con cliente
        /// y con especificar a donde lo enviara,  por lo cual crear un archivo generico que se usara en todas las dependencia.
        /// </summary>
        public static void crear()
        {

            //requerido
            conexionlectura = DP_General.ConexiondeLecturaBD();
            // Work only starts when the read connection string has at least five characters. With
            // an empty or shorter string the method returns at once: no file, no form and no table
            // is touched. Everything below, the upload included, sits inside this one branch.
            if (conexionlectura.ConnectionString.Length >= 5)
            {
                // This is the document that gets loaded, filled and saved. It is assigned to
                // xmldoc further down, so every CreateElement, AppendChild and the final Save act
                // on this object.
                System.Xml.XmlDocument xdoc = new System.Xml.XmlDocument();
                // The package folder is read from configuration as a single string, through
                // DP_Consulta rather than the read connection used by most queries below.
                string rutaPaquetes = DP_Consulta.consulta("SELECT Ruta_Paquetes FROM tbldp_config");
                // ruta is a shared field that is reused later for compression and upload. Forward
                // slashes become backslashes, so C:/Paquetes turns into C:\Paquetes before any
                // path is built from it.
                ruta = ComponentesNetGeneral.ReemplazarCadena(rutaPaquetes, "/", "\\");

                //Aquí se le da nombre del xml
                nombreEmpresa = "";
                // First half of the package name: the code of the branch marked principal
                // (ES_PRINCIPAL not zero), read through the read connection. The same query runs
                // again for both log inserts, so the file name and the log rows name the same
                // branch.
                nombreEmpresa = ComponentesNetGeneral.BuscaRegistroConVariasCondiciones("SELECT COD_SUCU FROM tblsucursales WHERE ES_PRINCIPAL<> 0", conexionlectura);
                // Adds an underscore and the name of company code 1. With branch code 01 and
                // company name Centro, nombreEmpresa becomes 01_Centro.
                nombreEmpresa = nombreEmpresa + "_" + ComponentesNetGeneral.BuscaRegistroConVariasCondiciones("SELECT NOM_EMP FROM tblempresa WHERE COD_EMPRESA=1;", conexionlectura);

                // The clock is read once here for the file name. It is read a second time near the
                // end for the date stored in the package logs.
                DateTime fechaActual = DateTime.Now;
                // With nombreEmpresa set to 01_Centro, the file name has the form
                // 01_Centro_yyyyMMdd_HHmmss.xml. The resolution is one second, so two runs within
                // the same second build the same name.
                string archivo = nombreEmpresa + '_' + fechaActual.ToString("yyyyMMdd_HHmmss") + ".xml";
                // Full path of the XML: the folder (slashes normalised again, which changes
                // nothing the second time), a backslash and the file name, for example
                // C:\Paquetes\01_Centro_yyyyMMdd_HHmmss.xml. The package name is later made by
                // cutting the last four characters off this path, which depends on the .xml ending
                // built just above.
                string rutaArchivo = ComponentesNetGeneral.ReemplazarCadena(ruta, "/", "\\") + "\\" + archivo;
                // There are seven progress forms, one for each stage: sales notes, invoices,
                // orders, cash operations, receivables, warehouse, and a last one shown after the
                // version data. Each is shown before its stage and closed after it. Returns have
                // no form of their own.
                FrmMensaje notaVenta = new FrmMensaje();
                FrmMensaje mensajeFactura = new FrmMensaje();
                FrmMensaje pedido = new FrmMensaje();
                FrmMensaje entradayssalida = new FrmMensaje();
                FrmMensaje cartera = new FrmMensaje();
                FrmMensaje mensajeAlmacen = new FrmMensaje();
                FrmMensaje mensajeCaja = new FrmMensaje();
                // The administrator connection is stored on DP_Guarda here, before the DP_Guarda
                // calls near the end: the local log insert, the status change and the
                // administrator log insert.
                DP_Guarda.conexionadministrador = DP_General.ConexiondeAdministrador();
                // Holds the header-table row count of the current section and is reassigned when
                // each enabled section starts. Child loops use the shared cuenta1 instead, so the
                // outer bound stays as it was while details are written.
                int cuentaRegistros;

                //consulto las notas de venta que se enviaran
                DatosGeneralesNV = ComponentesNetGeneral.ObtieneDatosParaDataTable("SELECT * FROM tblgralventas WHERE ENVIADO = 0", conexionlectura);

                //recibo el nombre del xml habro el archivo y guardo, esto sirve para tener tiempo y no obtener el error de que a veces no se encuentra
                System.Xml.XmlTextWriter xmlt = new System.Xml.XmlTextWriter(rutaArchivo, System.Text.Encoding.UTF8);
                // Indentation only affects how the skeleton file looks. The file is read back and
                // written again through XmlDocument.Save, which decides the final layout.
                xmlt.Formatting = System.Xml.Formatting.Indented;
                // The XML declaration is written as a processing instruction. The writer was
                // opened with UTF-8, which covers the accented element names that appear later,
                // such as código_forma and saldo_del_renglón.
                xmlt.WriteProcessingInstruction("xml", "version='1.0' encoding='UTF-8'");
                // Root element. Every section and the closing DatosVersion block are appended
                // under Estructura_del_Paquete_de_Transacciones, so a reader of the package starts
                // here.
                xmlt.WriteStartElement("Estructura_del_Paquete_de_Transacciones");
                // Closing the writer also closes the open root element, so the file on disk is a
                // well-formed document with an empty root. XmlDocument.Load below needs that,
                // because a root left unclosed would not parse.
                xmlt.Close();
                /////////////////////////////////////
                //Cargo el XML que acaba de generar primero se carga
                System.Xml.XmlDocument xmldoc = new System.Xml.XmlDocument();
                xmldoc = xdoc;
                // Loads the skeleton just written. After this the file on disk is not changed
                // again until Save near the end, so an exception in any section leaves only the
                // empty root on disk.
                xmldoc.Load(rutaArchivo);
                System.Xml.XmlNode objNodo;

                // objNodo is the root element. Each header row of each section becomes a direct
                // child of it, in section order: sales notes, invoices, orders, cash operations,
                // receivables, warehouse movements, returns, then one DatosVersion element.
                objNodo = xmldoc.DocumentElement;
                
                //Inicio el FrmMensaje (Es el formulario que mostrara el porcentaje de carga al genear el paquete)

                //Aqui manda a llamar al FRM que mostrara el progreso del XML
                FrmMensaje.valor = 0;
                // valor is set to 0 and the first stage flag is raised before the first form
                // appears. Every later stage follows the same steps in the same order: set valor
                // to the stage number, lower the previous delfin flag, raise the next one, then
                // show that stage's form.
                FrmMensaje.delfin = true;
                // Show is not modal, so the loop below runs while the form is open. The form is
                // closed right after the section, whether or not sales notes were enabled.
                notaVenta.Show();
                
//
//NOTA DE VENTA

                //Primero verifico si se puede enviar nota de ventas
                if (DP_Consulta.consulta("SELECT ENVIAR_NVE FROM tbldp_config") == "1")
                {
                    //Me obtengo el numero de elementos a integrar y realizo la integracion de esos elementos en el XML Principal
                    cuentaRegistros = DatosGeneralesNV.Rows.Count;
                    //recorro cada NV para agregarlo a un solo XML
                    for (int i = 0; i < cuentaRegistros; i++)
                    { 
                        
                        // One Nota_de_Venta element for each unsent sale. Its header, item lines,
                        // payments and survey answers are appended as siblings inside it, so a
                        // reader groups them by this parent element and not by a shared folio
                        // attribute.
                        System.Xml.XmlElement ElementoNV;
                        ElementoNV = xmldoc.CreateElement("Nota_de_Venta");
                        objNodo.AppendChild(ElementoNV);

//Header

                        
                        #region Datos_Generales_NV
                        //Cabecera de la nota de venta
                        System.Xml.XmlElement datosgeneralesNV;
                        // The header block gets one child element per column read from the
                        // tblgralventas row. It is attached to the sale before its children are
                        // filled; this works because InnerText is set later on the same object
                        // references.
                        datosgeneralesNV = xmldoc.CreateElement("Datos_Generales_NV");
                        ElementoNV.AppendChild(datosgeneralesNV);
                        //Creo los nuevos elementos por cada columna que tengo en la tabla de Header de la NV
                        System.Xml.XmlElement tipodemovimiento;
                        // Each header element is created here, but where it appears in the output
                        // is fixed by the AppendChild calls further down, not by the order of
                        // creation.
                        tipodemovimiento = xmldoc.CreateElement("tipo_de_movimiento");
                        System.Xml.XmlElement folio;
                        folio = xmldoc.CreateElement("folioNV");
                        System.Xml.XmlElement folio_general;
                        folio_general = xmldoc.CreateElement("folio_general");
                        System.Xml.XmlElement tip;
                        tip = xmldoc.CreateElement("TIP");
                        System.Xml.XmlElement cliente;
                        cliente = xmldoc.CreateElement("clienteNV");
                        System.Xml.XmlElement fecha;
                        fecha = xmldoc.CreateElement("fechaNV");
                        System.Xml.XmlElement fajaregistro;
                        fajaregistro = xmldoc.CreateElement("fecharegistroNV");
                        System.Xml.XmlElement hora;
                        hora = xmldoc.CreateElement("horaNV");
                        System.Xml.XmlElement caja;
                        caja = xmldoc.CreateElement("caja");
                        System.Xml.XmlElement turno;
                        turno = xmldoc.CreateElement("turno");
                        System.Xml.XmlElement subtotal;
                        subtotal = xmldoc.CreateElement("subtotalNV");
                        System.Xml.XmlElement impuesto;
                        impuesto = xmldoc.CreateElement("impuestoNV");
                        System.Xml.XmlElement importeexento;
                        importeexento = xmldoc.CreateElement("importe_exentoNV");
                        System.Xml.XmlElement total;
                        total = xmldoc.CreateElement("totalNV");
                        System.Xml.XmlElement totalpagado;
                        totalpagado = xmldoc.CreateElement("total_pagadoNV");
                        System.Xml.XmlElement saldo;
                        saldo = xmldoc.CreateElement("saldoNV");
                        System.Xml.XmlElement impuestointegrado;
                        impuestointegrado = xmldoc.CreateElement("impuesto_integradoNV");
                        System.Xml.XmlElement estatus;
                        estatus = xmldoc.CreateElement("estatusNV");
                        System.Xml.XmlElement folioliq;
                        folioliq = xmldoc.CreateElement("folio_liqNV");
                        System.Xml.XmlElement notas;
                        notas = xmldoc.CreateElement("notasNV");
                        System.Xml.XmlElement usuario;
                        usuario = xmldoc.CreateElement("usuarioNV");
                        System.Xml.XmlElement descuento;
                        descuento = xmldoc.CreateElement("descuentoNV");
                        System.Xml.XmlElement cargos;
                        cargos = xmldoc.CreateElement("cargosNV");
                        System.Xml.XmlElement plazo;
                        plazo = xmldoc.CreateElement("plazoNV");
                        System.Xml.XmlElement vencimiento;
                        vencimiento = xmldoc.CreateElement("vencimientoNV");
                        System.Xml.XmlElement sucursal;
                        sucursal = xmldoc.CreateElement("sucursalNV");
                        System.Xml.XmlElement contabilizada;
                        contabilizada = xmldoc.CreateElement("contabilizadaNV");
                        System.Xml.XmlElement credito;
                        credito = xmldoc.CreateElement("creditoNV");
                        System.Xml.XmlElement importecredito;
                        importecredito = xmldoc.CreateElement("importe_creditoNV");
                        System.Xml.XmlElement mesa;
                        mesa = xmldoc.CreateElement("mesaNV");
                        System.Xml.XmlElement empresa;
                        empresa = xmldoc.CreateElement("empresaNV");
                        System.Xml.XmlElement destino;
                        destino = xmldoc.CreateElement("destino");
                        System.Xml.XmlElement entrega;
                        entrega = xmldoc.CreateElement("entrega");
                        //agregando columnas al header
                        datosgeneralesNV.AppendChild(tipodemovimiento);
                        // Output order follows these calls. For example, TIP is created fourth but
                        // appended after total_pagadoNV. To move a field inside the package, move
                        // its AppendChild line; moving its creation line changes nothing in the
                        // XML.
                        datosgeneralesNV.AppendChild(folio);
                        datosgeneralesNV.AppendChild(folio_general);
                        datosgeneralesNV.AppendChild(cliente);
                        datosgeneralesNV.AppendChild(fecha);
                        datosgeneralesNV.AppendChild(fajaregistro);
                        datosgeneralesNV.AppendChild(hora);
                        datosgeneralesNV.AppendChild(caja);
                        datosgeneralesNV.AppendChild(turno);
                        datosgeneralesNV.AppendChild(subtotal);
                        datosgeneralesNV.AppendChild(impuesto);
                        datosgeneralesNV.AppendChild(importeexento);
                        datosgeneralesNV.AppendChild(total);
                        datosgeneralesNV.AppendChild(totalpagado);
                        datosgeneralesNV.AppendChild(tip);
                        datosgeneralesNV.AppendChild(saldo);
                        datosgeneralesNV.AppendChild(impuestointegrado);
                        datosgeneralesNV.AppendChild(estatus);
                        datosgeneralesNV.AppendChild(folioliq);
                        datosgeneralesNV.AppendChild(notas);
                        datosgeneralesNV.AppendChild(usuario);
                        datosgeneralesNV.AppendChild(descuento);
                        datosgeneralesNV.AppendChild(cargos);
                        datosgeneralesNV.AppendChild(plazo);
                        datosgeneralesNV.AppendChild(vencimiento);
                        datosgeneralesNV.AppendChild(sucursal);
                        datosgeneralesNV.AppendChild(contabilizada);
                        datosgeneralesNV.AppendChild(credito);
                        datosgeneralesNV.AppendChild(importecredito);
                        datosgeneralesNV.AppendChild(mesa);
                        datosgeneralesNV.AppendChild(empresa);
                        datosgeneralesNV.AppendChild(destino);
                        datosgeneralesNV.AppendChild(entrega);

                        //le envio el valor de la consulta de cada columna en especifico las columnas son constantes van hacer la misma para cada campo del ERP
                        tipodemovimiento.InnerText = "1";
                        // tipo_de_movimiento gets the fixed literal 1 for every sales note.
                        // folioNV takes REF_DOC, the same value used below to find the sale's
                        // lines, payments and answers. Each value is the column's ToString(), so a
                        // database null (DBNull) gives an empty element, not a missing one.
                        folio.InnerText = DatosGeneralesNV.Rows[i]["REF_DOC"].ToString();
                        folio_general.InnerText = DatosGeneralesNV.Rows[i]["FOL_GRL"].ToString();
                        tip.InnerText = DatosGeneralesNV.Rows[i]["TOTAL_TIP"].ToString();
                        cliente.InnerText = DatosGeneralesNV.Rows[i]["COD_CLI"].ToString();
                        // When a column is a date or number type, ToString() uses the current
                        // culture. The text in fechaNV, totalNV and similar elements therefore
                        // follows the machine's regional settings; no fixed format is applied
                        // anywhere in this method.
                        fecha.InnerText = DatosGeneralesNV.Rows[i]["FEC_DOC"].ToString();
                        fajaregistro.InnerText = DatosGeneralesNV.Rows[i]["FEC_REG"].ToString();
                        hora.InnerText = DatosGeneralesNV.Rows[i]["HORA_REG"].ToString();
                        caja.InnerText = DatosGeneralesNV.Rows[i]["CAJA_DOC"].ToString();
                        turno.InnerText = DatosGeneralesNV.Rows[i]["CAJA_TUR"].ToString();
                        subtotal.InnerText = DatosGeneralesNV.Rows[i]["SUB_DOC"].ToString();
                        impuesto.InnerText = DatosGeneralesNV.Rows[i]["IVA_DOC"].ToString();
                        // Element names and column names do not match one to one. importe_exentoNV
                        // comes from IMPTO_IMPTOT, the same column that feeds importe_exentofact,
                        // importe_exento_pedido and importe_exentoDC in the other sections.
                        importeexento.InnerText = DatosGeneralesNV.Rows[i]["IMPTO_IMPTOT"].ToString();
                        total.InnerText = DatosGeneralesNV.Rows[i]["TOT_DOC"].ToString();
                        totalpagado.InnerText = DatosGeneralesNV.Rows[i]["TOT_PAG"].ToString();
                        saldo.InnerText = DatosGeneralesNV.Rows[i]["SAL_DOC"].ToString();
                        impuestointegrado.InnerText = DatosGeneralesNV.Rows[i]["IMPTO_INT"].ToString();
                        estatus.InnerText = DatosGeneralesNV.Rows[i]["STS_DOC"].ToString();
                        folioliq.InnerText = DatosGeneralesNV.Rows[i]["FOL_LIQ"].ToString();
                        notas.InnerText = DatosGeneralesNV.Rows[i]["NOTA"].ToString();
                        usuario.InnerText = DatosGeneralesNV.Rows[i]["COD_USU"].ToString();
                        descuento.InnerText = DatosGeneralesNV.Rows[i]["DES_CLI"].ToString();
                        cargos.InnerText = DatosGeneralesNV.Rows[i]["CAR1_VEN"].ToString();
                        plazo.InnerText = DatosGeneralesNV.Rows[i]["PLA_PAG"].ToString();
                        vencimiento.InnerText = DatosGeneralesNV.Rows[i]["FEC_VENC"].ToString();
                        sucursal.InnerText = DatosGeneralesNV.Rows[i]["COD_SUCU"].ToString();
                        contabilizada.InnerText = DatosGeneralesNV.Rows[i]["CONTAB"].ToString();
                        credito.InnerText = DatosGeneralesNV.Rows[i]["CREDITO"].ToString();
                        importecredito.InnerText = DatosGeneralesNV.Rows[i]["IMPORTE_CRED"].ToString();
                        mesa.InnerText = DatosGeneralesNV.Rows[i]["COD_MESA"].ToString();
                        empresa.InnerText = DatosGeneralesNV.Rows[i]["COD_EMPRESA"].ToString();
                        destino.InnerText = DatosGeneralesNV.Rows[i]["DP_DESTINO"].ToString();
                        entrega.InnerText = DatosGeneralesNV.Rows[i]["DP_ENTREGA"].ToString();
                        #endregion

                        #region Partidas_NV
                        // Item lines are fetched per sale. The sale's REF_DOC is placed in the
                        // WHERE clause after EscapaValorSql doubles any quote, so a folio AB'C
                        // becomes 'AB''C'. One line query runs per sale, and the same holds for
                        // payments and answers: N unsent sales cost 3N extra queries.
                        PartidasNV = ComponentesNetGeneral.ObtieneDatosParaDataTable("SELECT * FROM tblRenVentas WHERE REF_DOC ='" + EscapaValorSql(DatosGeneralesNV.Rows[i]["REF_DOC"].ToString()) + "'", conexionlectura);
                        // cuenta1 is a shared field used as the bound of every child loop in the
                        // method. It is reassigned right before each child loop, so the line,
                        // payment and answer loops of a sale never pick up each other's counts.
                        cuenta1 = PartidasNV.Rows.Count;
                        for (int plow = 0; plow < cuenta1; plow++)
                        {
                            //Items
                            System.Xml.XmlElement PartidasNVelement;
                            // Each line row adds one Partidas_NV directly under Nota_de_Venta,
                            // after the header. A sale with no rows in tblRenVentas simply gets no
                            // Partidas_NV.
                            PartidasNVelement = xmldoc.CreateElement("Partidas_NV");
                            ElementoNV.AppendChild(PartidasNVelement);
                            System.Xml.XmlElement folioPartidas;
                            folioPartidas = xmldoc.CreateElement("folio");
                            System.Xml.XmlElement articulo;
                            articulo = xmldoc.CreateElement("articulo");
                            System.Xml.XmlElement vendedor;
                            vendedor = xmldoc.CreateElement("vendedor");
                            System.Xml.XmlElement almacen;
                            almacen = xmldoc.CreateElement("almacen");
                            System.Xml.XmlElement cantidad;
                            cantidad = xmldoc.CreateElement("cantidad");
                            System.Xml.XmlElement unidad;
                            unidad = xmldoc.CreateElement("unidad");
                            System.Xml.XmlElement equivalencia;
                            equivalencia = xmldoc.CreateElement("equivalencia");
                            System.Xml.XmlElement preciocatalogo;
                            preciocatalogo = xmldoc.CreateElement("precio_catalogo");
                            System.Xml.XmlElement precioventa;
                            precioventa = xmldoc.CreateElement("precio_venta");
                            System.Xml.XmlElement moneda;
                            moneda = xmldoc.CreateElement("moneda");
                            System.Xml.XmlElement tcambio;
                            tcambio = xmldoc.CreateElement("tipo_de_cambio");
                            System.Xml.XmlElement porcentajedescto;
                            porcentajedescto = xmldoc.CreateElement("porcentaje_descto");
                            System.Xml.XmlElement desctoadicional;
                            desctoadicional = xmldoc.CreateElement("descto_adicional");
                            System.Xml.XmlElement codigoimpto1;
                            codigoimpto1 = xmldoc.CreateElement("codigo_impto1");
                            System.Xml.XmlElement codigoimpto2;
                            codigoimpto2 = xmldoc.CreateElement("codigo_impto2");
                            System.Xml.XmlElement importeimpto1;
                            importeimpto1 = xmldoc.CreateElement("importe_impto1");
                            System.Xml.XmlElement importeimpto2;
                            importeimpto2 = xmldoc.CreateElement("importe_impto2");
                            System.Xml.XmlElement porcentajeimpto1;
                            porcentajeimpto1 = xmldoc.CreateElement("porcentaje_impto1");
                            System.Xml.XmlElement porcentajeimpto2;
                            porcentajeimpto2 = xmldoc.CreateElement("porcentaje_impto2");
                            System.Xml.XmlElement importeexentoPartida;
                            importeexentoPartida = xmldoc.CreateElement("importe_exento");
                            System.Xml.XmlElement devueltos;
                            devueltos = xmldoc.CreateElement("devueltos");
                            System.Xml.XmlElement costodeventa;
                            costodeventa = xmldoc.CreateElement("costo_de_venta");
                            System.Xml.XmlElement costopeps;
                            costopeps = xmldoc.CreateElement("costo_peps");
                            System.Xml.XmlElement porcentajecomision;
                            porcentajecomision = xmldoc.CreateElement("porcentaje_comision");
                            System.Xml.XmlElement importesindescuento;
                            importesindescuento = xmldoc.CreateElement("importe_sindescuento");
                            System.Xml.XmlElement descuentogeneral;
                            descuentogeneral = xmldoc.CreateElement("descuento_general");
                            System.Xml.XmlElement claveOFR;
                            claveOFR = xmldoc.CreateElement("CLAVE_OFR");
                            System.Xml.XmlElement numren;
                            numren = xmldoc.CreateElement("NUM_REN");
                            //agregando columnas de la partida
                            PartidasNVelement.AppendChild(folioPartidas);
                            PartidasNVelement.AppendChild(articulo);
                            PartidasNVelement.AppendChild(vendedor);
                            PartidasNVelement.AppendChild(almacen);
                            PartidasNVelement.AppendChild(cantidad);
                            PartidasNVelement.AppendChild(unidad);
                            PartidasNVelement.AppendChild(equivalencia);
                            PartidasNVelement.AppendChild(preciocatalogo);
                            PartidasNVelement.AppendChild(precioventa);
                            PartidasNVelement.AppendChild(moneda);
                            PartidasNVelement.AppendChild(tcambio);
                            PartidasNVelement.AppendChild(porcentajedescto);
                            PartidasNVelement.AppendChild(desctoadicional);
                            PartidasNVelement.AppendChild(codigoimpto1);
                            PartidasNVelement.AppendChild(codigoimpto2);
                            PartidasNVelement.AppendChild(importeimpto1);
                            PartidasNVelement.AppendChild(importeimpto2);
                            PartidasNVelement.AppendChild(porcentajeimpto1);
                            PartidasNVelement.AppendChild(porcentajeimpto2);
                            PartidasNVelement.AppendChild(importeexentoPartida);
                            PartidasNVelement.AppendChild(devueltos);
                            PartidasNVelement.AppendChild(costodeventa);
                            PartidasNVelement.AppendChild(costopeps);
                            PartidasNVelement.AppendChild(porcentajecomision);
                            PartidasNVelement.AppendChild(importesindescuento);
                            PartidasNVelement.AppendChild(descuentogeneral);
                            PartidasNVelement.AppendChild(claveOFR);
                            PartidasNVelement.AppendChild(numren);
                            //Le envia el valor de la consulta a cada columna en especifico
                            folioPartidas.InnerText = PartidasNV.Rows[plow]["REF_DOC"].ToString();
                            // precio_catalogo and precio_venta come from PCIO_UNI and PCIO_VEN.
                            // porcentaje_impto1/2 come from IMP1_ART/IMP2_ART, while
                            // importe_impto1/2 come from IMP1_REG/IMP2_REG. The invoice and return
                            // lines use the same column pairs.
                            articulo.InnerText = PartidasNV.Rows[plow]["COD1_ART"].ToString();
                            vendedor.InnerText = PartidasNV.Rows[plow]["COD_VEN"].ToString();
                            almacen.InnerText = PartidasNV.Rows[plow]["COD_ALM"].ToString();
                            cantidad.InnerText = PartidasNV.Rows[plow]["CAN_ART"].ToString();
                            unidad.InnerText = PartidasNV.Rows[plow]["COD_UND"].ToString();
                            equivalencia.InnerText = PartidasNV.Rows[plow]["EQV_UND"].ToString();
                            preciocatalogo.InnerText = PartidasNV.Rows[plow]["PCIO_UNI"].ToString();
                            precioventa.InnerText = PartidasNV.Rows[plow]["PCIO_VEN"].ToString();
                            moneda.InnerText = PartidasNV.Rows[plow]["COD_MON"].ToString();
                            tcambio.InnerText = PartidasNV.Rows[plow]["TIP_CAM"].ToString();
                            porcentajedescto.InnerText = PartidasNV.Rows[plow]["POR_DES"].ToString();
                            desctoadicional.InnerText = PartidasNV.Rows[plow]["DECTO_ADI"].ToString();
                            codigoimpto1.InnerText = PartidasNV.Rows[plow]["COD1_IMP"].ToString();
                            codigoimpto2.InnerText = PartidasNV.Rows[plow]["COD2_IMP"].ToString();
                            importeimpto1.InnerText = PartidasNV.Rows[plow]["IMP1_REG"].ToString();
                            importeimpto2.InnerText = PartidasNV.Rows[plow]["IMP2_REG"].ToString();
                            porcentajeimpto1.InnerText = PartidasNV.Rows[plow]["IMP1_ART"].ToString();
                            porcentajeimpto2.InnerText = PartidasNV.Rows[plow]["IMP2_ART"].ToString();
                            importeexentoPartida.InnerText = PartidasNV.Rows[plow]["IMPTO_IMP"].ToString();
                            devueltos.InnerText = PartidasNV.Rows[plow]["CAN_DEV"].ToString();
                            costodeventa.InnerText = PartidasNV.Rows[plow]["COS_VEN"].ToString();
                            costopeps.InnerText = PartidasNV.Rows[plow]["COS_PEPS"].ToString();
                            porcentajecomision.InnerText = PartidasNV.Rows[plow]["POR_COM"].ToString();
                            importesindescuento.InnerText = PartidasNV.Rows[plow]["IMP_SINDESC"].ToString();
                            descuentogeneral.InnerText = PartidasNV.Rows[plow]["DCTO_GRAL"].ToString();
                            // CLAVE_OFR and NUM_REN keep their column names as element names,
                            // unlike the lower-case names used for the rest of the line.
                            claveOFR.InnerText = PartidasNV.Rows[plow]["CLAVE_OFR"].ToString();
                            numren.InnerText = PartidasNV.Rows[plow]["NUM_REN"].ToString();
                        }
                        #endregion

                        #region Partidas_Cobro_NV
                        //PAGOS DE NV
                        PagosNV = ComponentesNetGeneral.ObtieneDatosParaDataTable("SELECT * FROM tblAuxCaja WHERE REF_DOC ='" + EscapaValorSql(DatosGeneralesNV.Rows[i]["REF_DOC"].ToString()) + "'", conexionlectura);
                        // Payments for the sale are read from tblAuxCaja by the same REF_DOC. The
                        // cash-operations section reads tblAuxCaja again, filtered only by ENVIADO
                        // = 0, so an unsent payment row can appear both here under its sale and as
                        // its own Operaciones_de_caja element.
                        cuenta1 = PagosNV.Rows.Count;
                        for (int plow = 0; plow < cuenta1; plow++)
                        {
                            //Items
                            System.Xml.XmlElement pagosNVelement;
                            // All Pagos_NV elements of a sale come after all its Partidas_NV,
                            // because the line loop ends before this loop starts.
                            pagosNVelement = xmldoc.CreateElement("Pagos_NV");
                            ElementoNV.AppendChild(pagosNVelement);
                            System.Xml.XmlElement folioPago;
                            folioPago = xmldoc.CreateElement("folio");
                            System.Xml.XmlElement folio_generalPago;
                            folio_generalPago = xmldoc.CreateElement("folio_general");
                            System.Xml.XmlElement referencia_general;
                            referencia_general = xmldoc.CreateElement("referencia_general");
                            System.Xml.XmlElement referencia_adicional;
                            referencia_adicional = xmldoc.CreateElement("referencia_adicional");
                            System.Xml.XmlElement concepto;
                            concepto = xmldoc.CreateElement("concepto");
                            System.Xml.XmlElement concepto_de_caja;
                            concepto_de_caja = xmldoc.CreateElement("concepto_de_caja");
                            System.Xml.XmlElement concepto_general;
                            concepto_general = xmldoc.CreateElement("concepto_general");
                            System.Xml.XmlElement cajaPago;
                            cajaPago = xmldoc.CreateElement("caja");
                            System.Xml.XmlElement turnoPago;
                            turnoPago = xmldoc.CreateElement("turno");
                            System.Xml.XmlElement usuarioPago;
                            usuarioPago = xmldoc.CreateElement("usuario");
                            System.Xml.XmlElement autoriza;
                            autoriza = xmldoc.CreateElement("autoriza");
                            System.Xml.XmlElement horaPago;
                            horaPago = xmldoc.CreateElement("hora");
                            System.Xml.XmlElement code_forma;
                            // The element name código_forma contains an accented letter. It is a
                            // valid XML name and is saved as UTF-8, but whatever reads the package
                            // has to match this exact spelling.
                            code_forma = xmldoc.CreateElement("código_forma");
                            System.Xml.XmlElement importe_pago;
                            importe_pago = xmldoc.CreateElement("importe_pago");
                            System.Xml.XmlElement moneda_pago;
                            moneda_pago = xmldoc.CreateElement("moneda_pago");
                            System.Xml.XmlElement tc;
                            tc = xmldoc.CreateElement("tipo_de_cambio");
                            System.Xml.XmlElement importe_pago_MN;
                            importe_pago_MN = xmldoc.CreateElement("importe_pago_MN");
                            System.Xml.XmlElement porcentaje_cargo;
                            porcentaje_cargo = xmldoc.CreateElement("porcentaje_cargo");
                            System.Xml.XmlElement importe_cargo;
                            importe_cargo = xmldoc.CreateElement("importe_cargo");
                            System.Xml.XmlElement referencia_pago;
                            referencia_pago = xmldoc.CreateElement("referencia_pago");
                            System.Xml.XmlElement saldoPago;
                            saldoPago = xmldoc.CreateElement("saldo");
                            System.Xml.XmlElement moneda_cambio;
                            moneda_cambio = xmldoc.CreateElement("moneda_cambio");
                            System.Xml.XmlElement importe_cambio;
                            importe_cambio = xmldoc.CreateElement("importe_cambio");
                            System.Xml.XmlElement tc_cambio;
                            tc_cambio = xmldoc.CreateElement("tc_cambio");
                            System.Xml.XmlElement numero_de_movimiento;
                            numero_de_movimiento = xmldoc.CreateElement("numero_de_movimiento");
                            System.Xml.XmlElement corte_virtual;
                            corte_virtual = xmldoc.CreateElement("corte_virtual");
                            System.Xml.XmlElement corte_parcial;
                            corte_parcial = xmldoc.CreateElement("corte_parcial");
                            System.Xml.XmlElement corte_final;
                            corte_final = xmldoc.CreateElement("corte_final");
                            System.Xml.XmlElement contabilizado;
                            contabilizado = xmldoc.CreateElement("contabilizado");
                            System.Xml.XmlElement sucursalPago;
                            sucursalPago = xmldoc.CreateElement("sucursal");
                            System.Xml.XmlElement cta_pago;
                            cta_pago = xmldoc.CreateElement("cuenta_pago");
                            System.Xml.XmlElement terminal_pago;
                            // From here the element names are the column names themselves
                            // (COD_TERMINAL, RFC_ORDEN, SELLO_PAGO and so on). The same set
                            // appears in Operaciones_de_caja, so both sections carry the same
                            // payment-detail fields under the same names.
                            terminal_pago = xmldoc.CreateElement("COD_TERMINAL");
                            System.Xml.XmlElement tc_promocional_pago;
                            tc_promocional_pago = xmldoc.CreateElement("COD_TCPROMO");
                            System.Xml.XmlElement rfc_orden_pago;
                            rfc_orden_pago = xmldoc.CreateElement("RFC_ORDEN");
                            System.Xml.XmlElement cuenta_orden_pago;
                            cuenta_orden_pago = xmldoc.CreateElement("CUENTA_ORDEN");
                            System.Xml.XmlElement rfc_benef_pago;
                            rfc_benef_pago = xmldoc.CreateElement("RFC_BENEF");
                            System.Xml.XmlElement cuenta_benef_pago;
                            cuenta_benef_pago = xmldoc.CreateElement("CUENTA_BENEF");
                            System.Xml.XmlElement tipocadpago_pago;
                            tipocadpago_pago = xmldoc.CreateElement("TIPCAD_PAGO");
                            System.Xml.XmlElement cert_pago;
                            cert_pago = xmldoc.CreateElement("CERT_PAGO");
                            System.Xml.XmlElement cad_pago;
                            cad_pago = xmldoc.CreateElement("CAD_PAGO");
                            System.Xml.XmlElement sello_pago;
                            sello_pago = xmldoc.CreateElement("SELLO_PAGO");
                            System.Xml.XmlElement banco_orden_pago;
                            banco_orden_pago = xmldoc.CreateElement("BANCO_ORDEN");
                            //agregando columnas
                            pagosNVelement.AppendChild(folioPago);
                            pagosNVelement.AppendChild(folio_generalPago);
                            pagosNVelement.AppendChild(referencia_general);
                            pagosNVelement.AppendChild(referencia_adicional);
                            pagosNVelement.AppendChild(concepto);
                            pagosNVelement.AppendChild(concepto_de_caja);
                            pagosNVelement.AppendChild(concepto_general);
                            pagosNVelement.AppendChild(cajaPago);
                            pagosNVelement.AppendChild(turnoPago);
                            pagosNVelement.AppendChild(usuarioPago);
                            pagosNVelement.AppendChild(autoriza);
                            pagosNVelement.AppendChild(horaPago);
                            pagosNVelement.AppendChild(code_forma);
                            pagosNVelement.AppendChild(importe_pago);
                            pagosNVelement.AppendChild(moneda_pago);
                            pagosNVelement.AppendChild(tc);
                            pagosNVelement.AppendChild(importe_pago_MN);
                            pagosNVelement.AppendChild(porcentaje_cargo);
                            pagosNVelement.AppendChild(importe_cargo);
                            pagosNVelement.AppendChild(referencia_pago);
                            pagosNVelement.AppendChild(saldoPago);
                            pagosNVelement.AppendChild(moneda_cambio);
                            pagosNVelement.AppendChild(importe_cambio);
                            pagosNVelement.AppendChild(tc_cambio);
                            pagosNVelement.AppendChild(numero_de_movimiento);
                            pagosNVelement.AppendChild(corte_virtual);
                            pagosNVelement.AppendChild(corte_parcial);
                            pagosNVelement.AppendChild(corte_final);
                            pagosNVelement.AppendChild(contabilizado);
                            pagosNVelement.AppendChild(sucursalPago);
                            pagosNVelement.AppendChild(cta_pago);
                            pagosNVelement.AppendChild(terminal_pago);
                            pagosNVelement.AppendChild(tc_promocional_pago);
                            pagosNVelement.AppendChild(rfc_orden_pago);
                            pagosNVelement.AppendChild(cuenta_orden_pago);
                            pagosNVelement.AppendChild(rfc_benef_pago);
                            pagosNVelement.AppendChild(cuenta_benef_pago);
                            pagosNVelement.AppendChild(tipocadpago_pago);
                            pagosNVelement.AppendChild(cert_pago);
                            pagosNVelement.AppendChild(cad_pago);
                            pagosNVelement.AppendChild(sello_pago);
                            pagosNVelement.AppendChild(banco_orden_pago);
                            //envio la info
                            folioPago.InnerText = PagosNV.Rows[plow]["REF_DOC"].ToString();
                            // folio_general (FOL_GRL), referencia_general (REF_GRL) and
                            // referencia_adicional (REF_ADI) repeat the cash row's own references.
                            // The sale key is still folio, which holds REF_DOC.
                            folio_generalPago.InnerText = PagosNV.Rows[plow]["FOL_GRL"].ToString();
                            referencia_general.InnerText = PagosNV.Rows[plow]["REF_GRL"].ToString();
                            referencia_adicional.InnerText = PagosNV.Rows[plow]["REF_ADI"].ToString();
                            concepto.InnerText = PagosNV.Rows[plow]["CON_CEP"].ToString();
                            concepto_de_caja.InnerText = PagosNV.Rows[plow]["COD_CON"].ToString();
                            concepto_general.InnerText = PagosNV.Rows[plow]["CON_GRL"].ToString();
                            cajaPago.InnerText = PagosNV.Rows[plow]["COD_CAJ"].ToString();
                            turnoPago.InnerText = PagosNV.Rows[plow]["TUR_CAJ"].ToString();
                            usuarioPago.InnerText = PagosNV.Rows[plow]["COD_USU"].ToString();
                            autoriza.InnerText = PagosNV.Rows[plow]["USU_AUT"].ToString();
                            horaPago.InnerText = PagosNV.Rows[plow]["HORA_DOC"].ToString();
                            code_forma.InnerText = PagosNV.Rows[plow]["COD_FRP"].ToString();
                            // importe_pago comes from IMP_EXT and importe_pago_MN from IMP_MBA.
                            // The same two columns feed importe and importe_MN in the
                            // cash-operations section.
                            importe_pago.InnerText = PagosNV.Rows[plow]["IMP_EXT"].ToString();
                            moneda_pago.InnerText = PagosNV.Rows[plow]["COD_MON"].ToString();
                            tc.InnerText = PagosNV.Rows[plow]["TIP_CAM"].ToString();
                            importe_pago_MN.InnerText = PagosNV.Rows[plow]["IMP_MBA"].ToString();
                            porcentaje_cargo.InnerText = PagosNV.Rows[plow]["POR_CAR"].ToString();
                            importe_cargo.InnerText = PagosNV.Rows[plow]["IMP_CAR"].ToString();
                            referencia_pago.InnerText = PagosNV.Rows[plow]["REF_PAG"].ToString();
                            saldoPago.InnerText = PagosNV.Rows[plow]["SAL_DOC"].ToString();
                            moneda_cambio.InnerText = PagosNV.Rows[plow]["MON_CAMBIO"].ToString();
                            importe_cambio.InnerText = PagosNV.Rows[plow]["IMPE_CAMBIO"].ToString();
                            tc_cambio.InnerText = PagosNV.Rows[plow]["TC_CAMBIO"].ToString();
                            numero_de_movimiento.InnerText = PagosNV.Rows[plow]["NUM_MOV"].ToString();
                            // The three cut folios FOL_VIR, FOL_PAR and FOL_FIN go into
                            // corte_virtual, corte_parcial and corte_final, in that order. The
                            // cash section uses the same mapping.
                            corte_virtual.InnerText = PagosNV.Rows[plow]["FOL_VIR"].ToString();
                            corte_parcial.InnerText = PagosNV.Rows[plow]["FOL_PAR"].ToString();
                            corte_final.InnerText = PagosNV.Rows[plow]["FOL_FIN"].ToString();
                            contabilizado.InnerText = PagosNV.Rows[plow]["CONTAB"].ToString();
                            sucursalPago.InnerText = PagosNV.Rows[plow]["COD_SUCU"].ToString();
                            cta_pago.InnerText = PagosNV.Rows[plow]["CTA_PAGO"].ToString();
                            terminal_pago.InnerText = PagosNV.Rows[plow]["COD_TERMINAL"].ToString();
                            tc_promocional_pago.InnerText = PagosNV.Rows[plow]["COD_TCPROMO"].ToString();
                            rfc_orden_pago.InnerText = PagosNV.Rows[plow]["RFC_ORDEN"].ToString();
                            cuenta_orden_pago.InnerText = PagosNV.Rows[plow]["CUENTA_ORDEN"].ToString();
                            rfc_benef_pago.InnerText = PagosNV.Rows[plow]["RFC_BENEF"].ToString();
                            cuenta_benef_pago.InnerText = PagosNV.Rows[plow]["CUENTA_BENEF"].ToString();
                            tipocadpago_pago.InnerText = PagosNV.Rows[plow]["TIPCAD_PAGO"].ToString();
                            cert_pago.InnerText = PagosNV.Rows[plow]["CERT_PAGO"].ToString();
                            cad_pago.InnerText = PagosNV.Rows[plow]["CAD_PAGO"].ToString();
                            sello_pago.InnerText = PagosNV.Rows[plow]["SELLO_PAGO"].ToString();
                            banco_orden_pago.InnerText = PagosNV.Rows[plow]["BANCO_ORDEN"].ToString();
                        }
                        #endregion

                        #region Preguntas_NV
                        //Preguntas
                        PreguntaNV = ComponentesNetGeneral.ObtieneDatosParaDataTable("SELECT * FROM tblEncuestaResp WHERE FOLIO_NV ='" + EscapaValorSql(DatosGeneralesNV.Rows[i]["REF_DOC"].ToString()) + "'", conexionlectura);
                        // Survey answers are matched on their FOLIO_NV column against the sale's
                        // REF_DOC. Answers are only included when that column holds the same text
                        // as the sale folio.
                        cuenta1 = PreguntaNV.Rows.Count;
                        //item respuestas
                        for (int plow = 0; plow < cuenta1; plow++)
                        {
                            System.Xml.XmlElement RespuestasNV;
                            // Respuestas_NV elements come last inside the sale, after the
                            // payments. Their child names equal their column names one to one.
                            RespuestasNV = xmldoc.CreateElement("Respuestas_NV");
                            ElementoNV.AppendChild(RespuestasNV);
                            System.Xml.XmlElement FOLIO_NV;
                            FOLIO_NV = xmldoc.CreateElement("FOLIO_NV");
                            System.Xml.XmlElement COD_PREG;
                            COD_PREG = xmldoc.CreateElement("COD_PREG");
                            System.Xml.XmlElement RESP_CLI;
                            RESP_CLI = xmldoc.CreateElement("RESP_CLI");
                            System.Xml.XmlElement REFER_CLI;
                            REFER_CLI = xmldoc.CreateElement("REFER_CLI");
                            System.Xml.XmlElement COD_SUCU;
                            COD_SUCU = xmldoc.CreateElement("COD_SUCU");
                            //Columnas de respuesta
                            RespuestasNV.AppendChild(FOLIO_NV);
                            RespuestasNV.AppendChild(COD_PREG);
                            RespuestasNV.AppendChild(RESP_CLI);
                            RespuestasNV.AppendChild(REFER_CLI);
                            RespuestasNV.AppendChild(COD_SUCU);
                            //envio datos de la preguntas
                            FOLIO_NV.InnerText = PreguntaNV.Rows[plow]["FOLIO_NV"].ToString();
                            COD_PREG.InnerText = PreguntaNV.Rows[plow]["COD_PREG"].ToString();
                            RESP_CLI.InnerText = PreguntaNV.Rows[plow]["RESP_CLI"].ToString();
                            REFER_CLI.InnerText = PreguntaNV.Rows[plow]["REFER_CLI"].ToString();
                            COD_SUCU.InnerText = PreguntaNV.Rows[plow]["COD_SUCU"].ToString();
                        }
                        #endregion

                    }
                    // palomita is raised whenever the sales-note flag was 1, even if there were no
                    // unsent sales. All six palomita flags are lowered again once the whole
                    // document is built.
                    DP_General.palomita = true;
                }
                // The sales-note form closes whether or not the section ran. The invoice stage
                // takes over the shared progress fields next.
                notaVenta.Close();
//
//FACTURACION
                FrmMensaje.valor = 1;
                // Stage 1: delfin is lowered and delfin2 raised. Each stage lowers the previous
                // flag before raising its own, so at most one of delfin to delfin6 is true at any
                // time here, and none is once the last stage lowers delfin6.
                FrmMensaje.delfin = false;
                FrmMensaje.delfin2 = true;

                // vista is raised before the invoice form is shown. Like vista2 to vista6, it is
                // only lowered after the whole document is built, so all raised vista flags stay
                // true until then.
                DP_General.vista = true;
                mensajeFactura.Show();
                //primero verifico si se puede enviar facturacion
                if (DP_Consulta.consulta("SELECT Enviar_FAC FROM tbldp_config") == "1")
                {

                    //header Facturas
                    DatosGeneralesFact = ComponentesNetGeneral.ObtieneDatosParaDataTable("SELECT * FROM tblFacturasEnc  WHERE ENVIADO = 0", conexionlectura);
                    // Unsent invoice headers. DatosGeneralesFact is only assigned when the invoice
                    // flag is 1; otherwise it keeps the value it held before this call, and that
                    // value is still passed to CambiaEstadoDeEnvio after a successful upload. The
                    // order, cash, receivables and warehouse tables work the same way.
                    cuentaRegistros = DatosGeneralesFact.Rows.Count;
                    for (int i = 0; i < cuentaRegistros; i++)
                    {
                        //Items
                        System.Xml.XmlElement facturasItems;
                        // One Facturas element per unsent invoice. It holds the header block, then
                        // all its lines, then its linked sales notes, then its description rows,
                        // in that order.
                        facturasItems = xmldoc.CreateElement("Facturas");
                        objNodo.AppendChild(facturasItems);
                        //Creo los nuevos columnas que llevara el XML
                        System.Xml.XmlElement datosgeneralesFactura;
                        datosgeneralesFactura = xmldoc.CreateElement("Datos_Generales_Factura");
                        facturasItems.AppendChild(datosgeneralesFactura);
                        System.Xml.XmlElement tipodemovimiento;
                        tipodemovimiento = xmldoc.CreateElement("tipo_de_movimiento");
                        System.Xml.XmlElement folio;
                        folio = xmldoc.CreateElement("foliofact");
                        System.Xml.XmlElement foliogeneral;
                        foliogeneral = xmldoc.CreateElement("folio_general");
                        System.Xml.XmlElement concepto;
                        concepto = xmldoc.CreateElement("concepto");
                        System.Xml.XmlElement cliente;
                        cliente = xmldoc.CreateElement("clientefact");
                        System.Xml.XmlElement fecha;
                        fecha = xmldoc.CreateElement("fechafact");
                        System.Xml.XmlElement subtotal;
                        subtotal = xmldoc.CreateElement("subtotalfact");
                        System.Xml.XmlElement impuesto;
                        impuesto = xmldoc.CreateElement("impuestofact");
                        System.Xml.XmlElement importeexento;
                        importeexento = xmldoc.CreateElement("importe_exentofact");
                        System.Xml.XmlElement total;
                        total = xmldoc.CreateElement("totalfact");
                        System.Xml.XmlElement impuestointegrado;
                        impuestointegrado = xmldoc.CreateElement("impuesto_integrado_fact");
                        System.Xml.XmlElement tip;
                        tip = xmldoc.CreateElement("tip_fact");
                        System.Xml.XmlElement estatus;
                        estatus = xmldoc.CreateElement("estatusfact");
                        System.Xml.XmlElement notas;
                        notas = xmldoc.CreateElement("notasfact");
                        System.Xml.XmlElement usuario;
                        usuario = xmldoc.CreateElement("usuariofact");
                        System.Xml.XmlElement sucursal;
                        sucursal = xmldoc.CreateElement("sucursalfact");
                        System.Xml.XmlElement descuento;
                        descuento = xmldoc.CreateElement("descuentofact");
                        System.Xml.XmlElement cargos;
                        cargos = xmldoc.CreateElement("cargosfact");
                        System.Xml.XmlElement vencimiento;
                        vencimiento = xmldoc.CreateElement("vencimientofact");
                        System.Xml.XmlElement credito;
                        credito = xmldoc.CreateElement("creditofact");
                        System.Xml.XmlElement importecredito;
                        importecredito = xmldoc.CreateElement("importe_creditofact");
                        System.Xml.XmlElement empresa;
                        empresa = xmldoc.CreateElement("empresafact");
                        System.Xml.XmlElement destino;
                        destino = xmldoc.CreateElement("destino");
                        System.Xml.XmlElement entrega;
                        entrega = xmldoc.CreateElement("entrega");
                        System.Xml.XmlElement UsoCFDI;
                        // The variable tipofactura writes the element CONF_CFDI from the column of
                        // the same name. USO_CFDI is likewise named after its column; the variable
                        // names never appear in the output.
                        UsoCFDI = xmldoc.CreateElement("USO_CFDI");
                        System.Xml.XmlElement tipofactura;
                        tipofactura = xmldoc.CreateElement("CONF_CFDI");
                        //agregando columnas                        
                        datosgeneralesFactura.AppendChild(tipodemovimiento);
                        datosgeneralesFactura.AppendChild(folio);
                        datosgeneralesFactura.AppendChild(foliogeneral);
                        datosgeneralesFactura.AppendChild(concepto);
                        datosgeneralesFactura.AppendChild(cliente);
                        datosgeneralesFactura.AppendChild(fecha);
                        datosgeneralesFactura.AppendChild(subtotal);
                        datosgeneralesFactura.AppendChild(impuesto);
                        datosgeneralesFactura.AppendChild(importeexento);
                        datosgeneralesFactura.AppendChild(total);
                        datosgeneralesFactura.AppendChild(impuestointegrado);
                        datosgeneralesFactura.AppendChild(tip);
                        datosgeneralesFactura.AppendChild(estatus);
                        datosgeneralesFactura.AppendChild(notas);
                        datosgeneralesFactura.AppendChild(usuario);
                        datosgeneralesFactura.AppendChild(sucursal);
                        datosgeneralesFactura.AppendChild(descuento);
                        datosgeneralesFactura.AppendChild(cargos);
                        datosgeneralesFactura.AppendChild(vencimiento);
                        datosgeneralesFactura.AppendChild(credito);
                        datosgeneralesFactura.AppendChild(importecredito);
                        datosgeneralesFactura.AppendChild(empresa);
                        datosgeneralesFactura.AppendChild(destino);
                        datosgeneralesFactura.AppendChild(entrega);
                        datosgeneralesFactura.AppendChild(UsoCFDI);
                        datosgeneralesFactura.AppendChild(tipofactura);
                        //envio datos de la columnas del header factura de la consulta
                        tipodemovimiento.InnerText = "0";
                        // Invoices carry the fixed literal 0 in tipo_de_movimiento. foliofact
                        // holds FOLIO_FAC, the key used by all three child queries below.
                        folio.InnerText = DatosGeneralesFact.Rows[i]["FOLIO_FAC"].ToString();
                        foliogeneral.InnerText = DatosGeneralesFact.Rows[i]["FOL_GRL"].ToString();
                        concepto.InnerText = DatosGeneralesFact.Rows[i]["COD_CON"].ToString();
                        cliente.InnerText = DatosGeneralesFact.Rows[i]["COD_CLI"].ToString();
                        fecha.InnerText = DatosGeneralesFact.Rows[i]["FEC_FAC"].ToString();
                        subtotal.InnerText = DatosGeneralesFact.Rows[i]["SUB_DOC"].ToString();
                        impuesto.InnerText = DatosGeneralesFact.Rows[i]["IVA_DOC"].ToString();
                        importeexento.InnerText = DatosGeneralesFact.Rows[i]["IMPTO_IMPTOT"].ToString();
                        total.InnerText = DatosGeneralesFact.Rows[i]["TOT_DOC"].ToString();
                        impuestointegrado.InnerText = DatosGeneralesFact.Rows[i]["IMPTO_INT"].ToString();
                        tip.InnerText = DatosGeneralesFact.Rows[i]["TOTAL_TIP"].ToString();
                        estatus.InnerText = DatosGeneralesFact.Rows[i]["STS_DOC"].ToString();
                        notas.InnerText = DatosGeneralesFact.Rows[i]["NOTA"].ToString();
                        usuario.InnerText = DatosGeneralesFact.Rows[i]["COD_USU"].ToString();
                        sucursal.InnerText = DatosGeneralesFact.Rows[i]["COD_SUCU"].ToString();
                        descuento.InnerText = DatosGeneralesFact.Rows[i]["DES_CLI"].ToString();
                        cargos.InnerText = DatosGeneralesFact.Rows[i]["CAR1_VEN"].ToString();
                        vencimiento.InnerText = DatosGeneralesFact.Rows[i]["FEC_VENC"].ToString();
                        credito.InnerText = DatosGeneralesFact.Rows[i]["CREDITO"].ToString();
                        importecredito.InnerText = DatosGeneralesFact.Rows[i]["IMPORTE_CRED"].ToString();
                        empresa.InnerText = DatosGeneralesFact.Rows[i]["COD_EMPRESA"].ToString();
                        destino.InnerText = DatosGeneralesFact.Rows[i]["DP_DESTINO"].ToString();
                        entrega.InnerText = DatosGeneralesFact.Rows[i]["DP_ENTREGA"].ToString();
                        UsoCFDI.InnerText = DatosGeneralesFact.Rows[i]["USO_CFDI"].ToString();
                        tipofactura.InnerText = DatosGeneralesFact.Rows[i]["CONF_CFDI"].ToString();

                        #region "Partidas_Factura"
                        //Partidas Factura
                        FacturasPartidas = ComponentesNetGeneral.ObtieneDatosParaDataTable("SELECT * FROM tblFacturasRen WHERE FOLIO_FAC ='" + EscapaValorSql(DatosGeneralesFact.Rows[i]["FOLIO_FAC"].ToString()) + "'", conexionlectura);
                        // Invoice lines are fetched by FOLIO_FAC, escaped the same way as the
                        // sales-note keys. An invoice with no line rows still gets its header and
                        // any linked notes or descriptions.
                        cuenta1 = FacturasPartidas.Rows.Count;
                        for (int fp = 0; fp < cuenta1; fp++)
                        {
                            //Items
                            System.Xml.XmlElement partidasFactura;
                            // Partidas_Factura elements sit directly under Facturas, after
                            // Datos_Generales_Factura.
                            partidasFactura = xmldoc.CreateElement("Partidas_Factura");
                            facturasItems.AppendChild(partidasFactura);
                            System.Xml.XmlElement folioPartidasFact;
                            folioPartidasFact = xmldoc.CreateElement("folio");
                            System.Xml.XmlElement articulo;
                            articulo = xmldoc.CreateElement("articulo");
                            System.Xml.XmlElement cantidad;
                            cantidad = xmldoc.CreateElement("cantidad");
                            System.Xml.XmlElement unidad;
                            unidad = xmldoc.CreateElement("unidad");
                            System.Xml.XmlElement equivalencia;
                            equivalencia = xmldoc.CreateElement("equivalencia");
                            System.Xml.XmlElement precio;
                            precio = xmldoc.CreateElement("precio_venta");
                            System.Xml.XmlElement moneda;
                            moneda = xmldoc.CreateElement("moneda");
                            System.Xml.XmlElement tcambio;
                            tcambio = xmldoc.CreateElement("tipo_de_cambio");
                            System.Xml.XmlElement porcentajedescto;
                            porcentajedescto = xmldoc.CreateElement("porcentaje_descto");
                            System.Xml.XmlElement desctoadicional;
                            desctoadicional = xmldoc.CreateElement("descto_adicional");
                            System.Xml.XmlElement codigoimpto1;
                            codigoimpto1 = xmldoc.CreateElement("codigo_impto1");
                            System.Xml.XmlElement codigoimpto2;
                            codigoimpto2 = xmldoc.CreateElement("codigo_impto2");
                            System.Xml.XmlElement porcentajeimpto1;
                            porcentajeimpto1 = xmldoc.CreateElement("porcentaje_impto1");
                            System.Xml.XmlElement porcentajeimpto2;
                            porcentajeimpto2 = xmldoc.CreateElement("porcentaje_impto2");
                            System.Xml.XmlElement importeimpto1;
                            importeimpto1 = xmldoc.CreateElement("importe_impto1");
                            System.Xml.XmlElement importeimpto2;
                            importeimpto2 = xmldoc.CreateElement("importe_impto2");
                            System.Xml.XmlElement importeexentoPartida;
                            importeexentoPartida = xmldoc.CreateElement("importe_exento");
                            System.Xml.XmlElement movimiento;
                            movimiento = xmldoc.CreateElement("numero_movimiento");
                            System.Xml.XmlElement importesindescuento;
                            importesindescuento = xmldoc.CreateElement("importe_sindescuento");
                            System.Xml.XmlElement descuentogeneral;
                            descuentogeneral = xmldoc.CreateElement("descuento_general");
                            System.Xml.XmlElement precioUnitario;
                            precioUnitario = xmldoc.CreateElement("precio_uni");
                            System.Xml.XmlElement fechadecad;
                            fechadecad = xmldoc.CreateElement("fecha_cad");
                            System.Xml.XmlElement numerolote;
                            numerolote = xmldoc.CreateElement("numero_lot");
                            System.Xml.XmlElement UnidadCFDI;
                            UnidadCFDI = xmldoc.CreateElement("UND_CFDI");
                            System.Xml.XmlElement Folio_NV;
                            // FOLIO_NV inside an invoice line ties that line to a sales note. It
                            // is separate from the Folio_NV blocks appended after the lines; XML
                            // names are case-sensitive, so FOLIO_NV and Folio_NV are different
                            // elements.
                            Folio_NV = xmldoc.CreateElement("FOLIO_NV");
                            System.Xml.XmlElement ClaveCFDI;
                            ClaveCFDI = xmldoc.CreateElement("CVEART_CFDI");
                            //columnas

                            partidasFactura.AppendChild(folioPartidasFact);
                            partidasFactura.AppendChild(articulo);
                            partidasFactura.AppendChild(cantidad);
                            partidasFactura.AppendChild(unidad);
                            partidasFactura.AppendChild(equivalencia);
                            partidasFactura.AppendChild(precio);
                            partidasFactura.AppendChild(moneda);
                            partidasFactura.AppendChild(tcambio);
                            partidasFactura.AppendChild(porcentajedescto);
                            partidasFactura.AppendChild(desctoadicional);
                            partidasFactura.AppendChild(codigoimpto1);
                            partidasFactura.AppendChild(codigoimpto2);
                            partidasFactura.AppendChild(porcentajeimpto1);
                            partidasFactura.AppendChild(porcentajeimpto2);
                            partidasFactura.AppendChild(importeimpto1);
                            partidasFactura.AppendChild(importeimpto2);
                            partidasFactura.AppendChild(importeexentoPartida);
                            partidasFactura.AppendChild(movimiento);
                            partidasFactura.AppendChild(importesindescuento);
                            partidasFactura.AppendChild(descuentogeneral);
                            partidasFactura.AppendChild(precioUnitario);
                            partidasFactura.AppendChild(fechadecad);
                            partidasFactura.AppendChild(numerolote);
                            partidasFactura.AppendChild(UnidadCFDI);
                            partidasFactura.AppendChild(Folio_NV);
                            partidasFactura.AppendChild(ClaveCFDI);
                            //Patidas folio factura
                            folioPartidasFact.InnerText = FacturasPartidas.Rows[fp]["FOLIO_FAC"].ToString();
                            articulo.InnerText = FacturasPartidas.Rows[fp]["COD1_ART"].ToString();
                            cantidad.InnerText = FacturasPartidas.Rows[fp]["CAN_ART"].ToString();
                            unidad.InnerText = FacturasPartidas.Rows[fp]["COD_UND"].ToString();
                            equivalencia.InnerText = FacturasPartidas.Rows[fp]["EQV_UND"].ToString();
                            precio.InnerText = FacturasPartidas.Rows[fp]["PCIO_VEN"].ToString();
                            moneda.InnerText = FacturasPartidas.Rows[fp]["COD_MON"].ToString();
                            tcambio.InnerText = FacturasPartidas.Rows[fp]["TIP_CAM"].ToString();
                            porcentajedescto.InnerText = FacturasPartidas.Rows[fp]["POR_DES"].ToString();
                            desctoadicional.InnerText = FacturasPartidas.Rows[fp]["DECTO_ADI"].ToString();
                            codigoimpto1.InnerText = FacturasPartidas.Rows[fp]["COD1_IMP"].ToString();
                            codigoimpto2.InnerText = FacturasPartidas.Rows[fp]["COD2_IMP"].ToString();
                            porcentajeimpto1.InnerText = FacturasPartidas.Rows[fp]["IMP1_ART"].ToString();
                            porcentajeimpto2.InnerText = FacturasPartidas.Rows[fp]["IMP2_ART"].ToString();
                            importeimpto1.InnerText = FacturasPartidas.Rows[fp]["IMP1_REG"].ToString();
                            importeimpto2.InnerText = FacturasPartidas.Rows[fp]["IMP2_REG"].ToString();
                            importeexentoPartida.InnerText = FacturasPartidas.Rows[fp]["IMPTO_IMP"].ToString();
                            movimiento.InnerText = FacturasPartidas.Rows[fp]["NUM_MOV"].ToString();
                            importesindescuento.InnerText = FacturasPartidas.Rows[fp]["IMP_SINDESC"].ToString();
                            descuentogeneral.InnerText = FacturasPartidas.Rows[fp]["DCTO_GRAL"].ToString();
                            precioUnitario.InnerText = FacturasPartidas.Rows[fp]["PCIO_UNI"].ToString();
                            fechadecad.InnerText = FacturasPartidas.Rows[fp]["FEC_CAD"].ToString();
                            numerolote.InnerText = FacturasPartidas.Rows[fp]["NUM_LOT"].ToString();
                            UnidadCFDI.InnerText = FacturasPartidas.Rows[fp]["UND_CFDI"].ToString();
                            Folio_NV.InnerText = FacturasPartidas.Rows[fp]["FOLIO_NV"].ToString();
                            ClaveCFDI.InnerText = FacturasPartidas.Rows[fp]["CVEART_CFDI"].ToString();
                        }
                        #endregion

                        #region Ntas_x_factura
                        //Notas x Factura
                        NotasPorFactura = ComponentesNetGeneral.ObtieneDatosParaDataTable("SELECT FOLIO_NV, FOLIO_FACT, TOTAL_NV FROM  tblNotasPorFactura WHERE FOLIO_FACT ='" + EscapaValorSql(DatosGeneralesFact.Rows[i]["FOLIO_FAC"].ToString()) + "'", conexionlectura);
                        // Only three columns are selected from tblNotasPorFactura, and exactly
                        // those three are read below. A new field needs adding to the SELECT too,
                        // because the DataRow indexer throws ArgumentException for a column not in
                        // the result.
                        cuenta1 = NotasPorFactura.Rows.Count;
                        //item notaxfact
                        for (int nxf = 0; nxf < cuenta1; nxf++)
                        {
                            System.Xml.XmlElement folio_NV;
                            // Each linked sales note becomes a Folio_NV element whose children
                            // folioNV, folioFAC and totalNV repeat the three selected columns.
                            folio_NV = xmldoc.CreateElement("Folio_NV");
                            facturasItems.AppendChild(folio_NV);
                            System.Xml.XmlElement folioNV;
                            folioNV = xmldoc.CreateElement("folioNV");
                            System.Xml.XmlElement folioFAC;
                            folioFAC = xmldoc.CreateElement("folioFAC");
                            System.Xml.XmlElement totalNV;
                            totalNV = xmldoc.CreateElement("totalNV");

                            //Columnas notasxfact
                            folio_NV.AppendChild(folioNV);
                            folio_NV.AppendChild(folioFAC);
                            folio_NV.AppendChild(totalNV);

                            //enviar datos notassxfact
                            folioNV.InnerText = NotasPorFactura.Rows[nxf]["FOLIO_NV"].ToString();
                            folioFAC.InnerText = NotasPorFactura.Rows[nxf]["FOLIO_FACT"].ToString();
                            totalNV.InnerText = NotasPorFactura.Rows[nxf]["TOTAL_NV"].ToString();
                        }
                        #endregion

                        #region Descripcion_Factura
                        //Descripcion de la factura
                        FacturaDescripcion = ComponentesNetGeneral.ObtieneDatosParaDataTable("SELECT FOLIO, COD_ART, NUM_MOV, DESC_ART FROM  tblFeDescripciones WHERE FOLIO ='" + EscapaValorSql(DatosGeneralesFact.Rows[i]["FOLIO_FAC"].ToString()) + "'", conexionlectura);
                        // Description rows come from tblFeDescripciones, matched on its FOLIO
                        // column against the invoice folio. As with the linked notes, only the
                        // four selected columns can be read.
                        cuenta1 = FacturaDescripcion.Rows.Count;
                        //item descgeneral
                        for (int dg = 0; dg < cuenta1; dg++)
                        {
                            System.Xml.XmlElement folioDescGenral;
                            // Folio_Descripcion elements close each Facturas block. Their child
                            // names equal the column names.
                            folioDescGenral = xmldoc.CreateElement("Folio_Descripcion");
                            facturasItems.AppendChild(folioDescGenral);
                            System.Xml.XmlElement folioDesc;
                            folioDesc = xmldoc.CreateElement("FOLIO");
                            System.Xml.XmlElement articulo;
                            articulo = xmldoc.CreateElement("COD_ART");
                            System.Xml.XmlElement moveniento;
                            moveniento = xmldoc.CreateElement("NUM_MOV");
                            System.Xml.XmlElement descarticulo;
                            descarticulo = xmldoc.CreateElement("DESC_ART");

                            //Columnas de la desc
                            folioDescGenral.AppendChild(folioDesc);
                            folioDescGenral.AppendChild(articulo);
                            folioDescGenral.AppendChild(moveniento);
                            folioDescGenral.AppendChild(descarticulo);

                            //enviar datos de la desc
                            folioDesc.InnerText = FacturaDescripcion.Rows[dg]["FOLIO"].ToString();
                            articulo.InnerText = FacturaDescripcion.Rows[dg]["COD_ART"].ToString();
                            moveniento.InnerText = FacturaDescripcion.Rows[dg]["NUM_MOV"].ToString();
                            descarticulo.InnerText = FacturaDescripcion.Rows[dg]["DESC_ART"].ToString();
                        }
                        #endregion

                    }
                    // palomita2 marks the invoice stage as run whenever the invoice flag was 1,
                    // even if no invoices were pending.
                    DP_General.palomita2 = true;
                }
                // The invoice form closes whether or not the section ran.
                mensajeFactura.Close();
//
//PEDIDO
                FrmMensaje.valor = 2;
                // Stage 2: delfin2 is lowered and delfin3 raised before the order form is shown.
                FrmMensaje.delfin2 = false;
                FrmMensaje.delfin3 = true;

                DP_General.vista2 = true;
                pedido.Show();
                // The order section runs only when Enviar_PED reads exactly the string 1. Any
                // other value, an empty result included, skips it, and the same exact string test
                // controls every transaction section.
                if (DP_Consulta.consulta("SELECT Enviar_PED FROM tbldp_config") == "1")
                {
                    // Unsent order headers from tblEncPedidos.
                    DatosGeneralesPedido = ComponentesNetGeneral.ObtieneDatosParaDataTable("SELECT * FROM tblEncPedidos WHERE ENVIADO = 0", conexionlectura);
                    cuentaRegistros = DatosGeneralesPedido.Rows.Count;

                    for (int i = 0; i < cuentaRegistros; i++)
                    {
                        //Items
                        System.Xml.XmlElement pedidosItems;
                        // One Pedidos element per unsent order, holding the header block followed
                        // by its lines.
                        pedidosItems = xmldoc.CreateElement("Pedidos");
                        objNodo.AppendChild(pedidosItems);
                        //Creo los nuevos columnas que llevara el XML
                        System.Xml.XmlElement datosgeneralesPedido;
                        datosgeneralesPedido = xmldoc.CreateElement("Datos_Generales_Pedido");
                        pedidosItems.AppendChild(datosgeneralesPedido);
                        System.Xml.XmlElement tipodemovimiento;
                        tipodemovimiento = xmldoc.CreateElement("tipo_de_movimiento");
                        System.Xml.XmlElement folio;
                        folio = xmldoc.CreateElement("folio_pedido");
                        System.Xml.XmlElement fecha;
                        fecha = xmldoc.CreateElement("fecha_pedido");
                        System.Xml.XmlElement hora;
                        hora = xmldoc.CreateElement("hora_pedido");
                        System.Xml.XmlElement tipo;
                        tipo = xmldoc.CreateElement("tipo_pedido");
                        System.Xml.XmlElement referencia;
                        referencia = xmldoc.CreateElement("referencia_pedido");
                        System.Xml.XmlElement docreferencia;
                        docreferencia = xmldoc.CreateElement("docto_de_referencia");
                        System.Xml.XmlElement cliente;
                        cliente = xmldoc.CreateElement("cliente_pedido");
                        System.Xml.XmlElement rutaPedido;
                        rutaPedido = xmldoc.CreateElement("ruta_pedido");
                        System.Xml.XmlElement vendedor;
                        vendedor = xmldoc.CreateElement("vendedor_pedido");
                        System.Xml.XmlElement almacen;
                        almacen = xmldoc.CreateElement("almacen_pedido");
                        System.Xml.XmlElement subtotal;
                        subtotal = xmldoc.CreateElement("subtotal_pedido");
                        System.Xml.XmlElement impuesto;
                        impuesto = xmldoc.CreateElement("impuesto_pedido");
                        System.Xml.XmlElement importeexento;
                        importeexento = xmldoc.CreateElement("importe_exento_pedido");
                        System.Xml.XmlElement total;
                        total = xmldoc.CreateElement("total_pedido");
                        System.Xml.XmlElement impuestointegrado;
                        impuestointegrado = xmldoc.CreateElement("impuesto_int_pedido");
                        System.Xml.XmlElement estatus;
                        estatus = xmldoc.CreateElement("estatus_pedido");
                        System.Xml.XmlElement vehiculo;
                        vehiculo = xmldoc.CreateElement("vehiculo_pedido");
                        System.Xml.XmlElement notas;
                        notas = xmldoc.CreateElement("notas_pedido");
                        System.Xml.XmlElement sucursal;
                        sucursal = xmldoc.CreateElement("sucursal_pedido");
                        System.Xml.XmlElement Cambio;
                        Cambio = xmldoc.CreateElement("cambio_pedido");
                        System.Xml.XmlElement FolioFactura;
                        // folfac carries FOL_FACTURA, the invoice folio recorded on the order.
                        FolioFactura = xmldoc.CreateElement("folfac");
                        //Datos Generales
                        datosgeneralesPedido.AppendChild(tipodemovimiento);
                        datosgeneralesPedido.AppendChild(folio);
                        datosgeneralesPedido.AppendChild(fecha);
                        datosgeneralesPedido.AppendChild(hora);
                        datosgeneralesPedido.AppendChild(tipo);
                        datosgeneralesPedido.AppendChild(referencia);
                        datosgeneralesPedido.AppendChild(docreferencia);
                        datosgeneralesPedido.AppendChild(cliente);
                        datosgeneralesPedido.AppendChild(rutaPedido);
                        datosgeneralesPedido.AppendChild(vendedor);
                        datosgeneralesPedido.AppendChild(almacen);
                        datosgeneralesPedido.AppendChild(subtotal);
                        datosgeneralesPedido.AppendChild(impuesto);
                        datosgeneralesPedido.AppendChild(importeexento);
                        datosgeneralesPedido.AppendChild(total);
                        datosgeneralesPedido.AppendChild(impuestointegrado);
                        datosgeneralesPedido.AppendChild(estatus);
                        datosgeneralesPedido.AppendChild(vehiculo);
                        datosgeneralesPedido.AppendChild(notas);
                        datosgeneralesPedido.AppendChild(sucursal);
                        datosgeneralesPedido.AppendChild(Cambio);
                        datosgeneralesPedido.AppendChild(FolioFactura);
                        //Envio de datos D/G Pedido
                        tipodemovimiento.InnerText = "2";
                        // Orders carry the fixed literal 2. folio_pedido holds FOL_PED, the key
                        // for the line query below.
                        folio.InnerText = DatosGeneralesPedido.Rows[i]["FOL_PED"].ToString();
                        fecha.InnerText = DatosGeneralesPedido.Rows[i]["FEC_PED"].ToString();
                        hora.InnerText = DatosGeneralesPedido.Rows[i]["HORA_DOC"].ToString();
                        tipo.InnerText = DatosGeneralesPedido.Rows[i]["TIPO_PED"].ToString();
                        // referencia_pedido takes FOL_REF and docto_de_referencia takes REF_PED.
                        // The element names do not mirror the column names, so check the mapping
                        // before renaming either.
                        referencia.InnerText = DatosGeneralesPedido.Rows[i]["FOL_REF"].ToString();
                        docreferencia.InnerText = DatosGeneralesPedido.Rows[i]["REF_PED"].ToString();
                        cliente.InnerText = DatosGeneralesPedido.Rows[i]["COD_CLI"].ToString();
                        rutaPedido.InnerText = DatosGeneralesPedido.Rows[i]["COD_RUTA"].ToString();
                        vendedor.InnerText = DatosGeneralesPedido.Rows[i]["COD_VEN"].ToString();
                        almacen.InnerText = DatosGeneralesPedido.Rows[i]["COD_ALM"].ToString();
                        subtotal.InnerText = DatosGeneralesPedido.Rows[i]["SUB_PED"].ToString();
                        impuesto.InnerText = DatosGeneralesPedido.Rows[i]["IVA_PED"].ToString();
                        importeexento.InnerText = DatosGeneralesPedido.Rows[i]["IMPTO_IMPTOT"].ToString();
                        total.InnerText = DatosGeneralesPedido.Rows[i]["TOT_PED"].ToString();
                        impuestointegrado.InnerText = DatosGeneralesPedido.Rows[i]["IMPTO_INT"].ToString();
                        estatus.InnerText = DatosGeneralesPedido.Rows[i]["STS_PED"].ToString();
                        vehiculo.InnerText = DatosGeneralesPedido.Rows[i]["NUM_CAM"].ToString();
                        notas.InnerText = DatosGeneralesPedido.Rows[i]["NOTA"].ToString();
                        sucursal.InnerText = DatosGeneralesPedido.Rows[i]["COD_SUCU"].ToString();
                        Cambio.InnerText = DatosGeneralesPedido.Rows[i]["CAM_PED"].ToString();
                        // cambio_pedido (CAM_PED) and folfac (FOL_FACTURA) are the last two header
                        // fields, matching their append order.
                        FolioFactura.InnerText = DatosGeneralesPedido.Rows[i]["FOL_FACTURA"].ToString();

                        #region Partidad_Pedido
                        //partindas 
                        PartidasPedido = ComponentesNetGeneral.ObtieneDatosParaDataTable("SELECT * FROM tblRenPedidos WHERE FOL_PED ='" + EscapaValorSql(DatosGeneralesPedido.Rows[i]["FOL_PED"].ToString()) + "'", conexionlectura);
                        // Order lines are fetched by FOL_PED from tblRenPedidos.
                        cuenta1 = PartidasPedido.Rows.Count;
                        //item partidad
                        for (int pp = 0; pp < cuenta1; pp++)
                        {
                            System.Xml.XmlElement partidasPedido;
                            // The element name is plural, Partidas_Pedidos, unlike Partidas_NV or
                            // Partidas_Factura.
                            partidasPedido = xmldoc.CreateElement("Partidas_Pedidos");
                            pedidosItems.AppendChild(partidasPedido);
                            System.Xml.XmlElement folioPartidasPedidos;
                            folioPartidasPedidos = xmldoc.CreateElement("folio");
                            System.Xml.XmlElement articulo;
                            articulo = xmldoc.CreateElement("articulo");
                            System.Xml.XmlElement cantidad;
                            cantidad = xmldoc.CreateElement("cantidad");
                            System.Xml.XmlElement unidad;
                            unidad = xmldoc.CreateElement("unidad");
                            System.Xml.XmlElement cantidadhh;
                            cantidadhh = xmldoc.CreateElement("cantidad_hh");
                            System.Xml.XmlElement cantidadpre;
                            cantidadpre = xmldoc.CreateElement("cantidad_preventa");
                            System.Xml.XmlElement cantidaentr;
                            cantidaentr = xmldoc.CreateElement("cantidad_entregada");
                            System.Xml.XmlElement backorder;
                            backorder = xmldoc.CreateElement("backorder");
                            System.Xml.XmlElement precioventa;
                            precioventa = xmldoc.CreateElement("precio_venta");
                            System.Xml.XmlElement porenctajedescto;
                            porenctajedescto = xmldoc.CreateElement("porcentaje_descto");
                            System.Xml.XmlElement precioimpto;
                            precioimpto = xmldoc.CreateElement("precio_con_impto");
                            System.Xml.XmlElement porcentajimpto1;
                            porcentajimpto1 = xmldoc.CreateElement("porcentaje_impto1");
                            System.Xml.XmlElement porcentajimp2;
                            porcentajimp2 = xmldoc.CreateElement("porcentaje_impto2");
                            System.Xml.XmlElement importeexentoPartida;
                            importeexentoPartida = xmldoc.CreateElement("importe_exento");
                            System.Xml.XmlElement estatusPartida;
                            estatusPartida = xmldoc.CreateElement("estatus");

                            partidasPedido.AppendChild(folioPartidasPedidos);
                            partidasPedido.AppendChild(articulo);
                            partidasPedido.AppendChild(cantidad);
                            partidasPedido.AppendChild(unidad);
                            partidasPedido.AppendChild(cantidadhh);
                            partidasPedido.AppendChild(cantidadpre);
                            partidasPedido.AppendChild(cantidaentr);
                            partidasPedido.AppendChild(backorder);
                            partidasPedido.AppendChild(precioventa);
                            partidasPedido.AppendChild(porenctajedescto);
                            partidasPedido.AppendChild(precioimpto);
                            partidasPedido.AppendChild(porcentajimpto1);
                            partidasPedido.AppendChild(porcentajimp2);
                            partidasPedido.AppendChild(importeexentoPartida);
                            partidasPedido.AppendChild(estatusPartida);

                            //enviar datos partida pedido
                            folioPartidasPedidos.InnerText = PartidasPedido.Rows[pp]["FOL_PED"].ToString();
                            articulo.InnerText = PartidasPedido.Rows[pp]["COD1_ART"].ToString();
                            // cantidad comes from CAN_CAR. cantidad_hh, cantidad_preventa,
                            // cantidad_entregada and backorder come from CAN_HNH, CAN_PRE, CAN_ENT
                            // and CAN_BACK, so each order line carries five separate quantities.
                            cantidad.InnerText = PartidasPedido.Rows[pp]["CAN_CAR"].ToString();
                            unidad.InnerText = PartidasPedido.Rows[pp]["COD_UND"].ToString();
                            cantidadhh.InnerText = PartidasPedido.Rows[pp]["CAN_HNH"].ToString();
                            cantidadpre.InnerText = PartidasPedido.Rows[pp]["CAN_PRE"].ToString();
                            cantidaentr.InnerText = PartidasPedido.Rows[pp]["CAN_ENT"].ToString();
                            backorder.InnerText = PartidasPedido.Rows[pp]["CAN_BACK"].ToString();
                            // precio_venta comes from PRE_ART and precio_con_impto from PCIO_UNI.
                            // In the sales-note lines, PCIO_UNI fills precio_catalogo instead.
                            precioventa.InnerText = PartidasPedido.Rows[pp]["PRE_ART"].ToString();
                            porenctajedescto.InnerText = PartidasPedido.Rows[pp]["POR_DES"].ToString();
                            precioimpto.InnerText = PartidasPedido.Rows[pp]["PCIO_UNI"].ToString();
                            porcentajimpto1.InnerText = PartidasPedido.Rows[pp]["IMP1_ART"].ToString();
                            porcentajimp2.InnerText = PartidasPedido.Rows[pp]["IMP2_ART"].ToString();
                            importeexentoPartida.InnerText = PartidasPedido.Rows[pp]["IMPTO_IMP"].ToString();
                            // The line's own STS_PED goes into estatus, separate from the header's
                            // estatus_pedido.
                            estatusPartida.InnerText = PartidasPedido.Rows[pp]["STS_PED"].ToString();
                        }
                        #endregion



                    }
                    // palomita3 marks the order stage as run.
                    DP_General.palomita3 = true;
                }
                // The order form closes whether or not the section ran.
                pedido.Close();
                //OPERACIONES DE CAJA
                FrmMensaje.valor = 3;
                // Stage 3: delfin3 is lowered and delfin4 raised for the cash-operations stage.
                FrmMensaje.delfin3 = false;
                FrmMensaje.delfin4 = true;

                DP_General.vista3 = true;
                entradayssalida.Show();

                // Cash operations have no nesting: each unsent tblAuxCaja row becomes one element
                // with flat fields and no child rows.
                if (DP_Consulta.consulta("SELECT Enviar_CAJ FROM tbldp_config") == "1")
                {


                    // Every unsent row of tblAuxCaja is included, including rows that were already
                    // written as Pagos_NV under a sale earlier in this run.
                    OperacionesDeCaja = ComponentesNetGeneral.ObtieneDatosParaDataTable("SELECT * FROM tblAuxCaja WHERE ENVIADO = 0", conexionlectura);
                    cuentaRegistros = OperacionesDeCaja.Rows.Count;

                    for (int i = 0; i < cuentaRegistros; i++)
                    {
                        //ITEMS
                        System.Xml.XmlElement OperacionesCaja;
                        // Operaciones_de_caja elements sit directly under the root, after all
                        // orders.
                        OperacionesCaja = xmldoc.CreateElement("Operaciones_de_caja");
                        objNodo.AppendChild(OperacionesCaja);
                        //Columnas de OpCaja
                        System.Xml.XmlElement tipodemovimiento;
                        tipodemovimiento = xmldoc.CreateElement("tipo_de_movimiento");
                        System.Xml.XmlElement caja;
                        caja = xmldoc.CreateElement("caja");
                        System.Xml.XmlElement turno;
                        turno = xmldoc.CreateElement("turno");
                        System.Xml.XmlElement concepto;
                        concepto = xmldoc.CreateElement("concepto");
                        System.Xml.XmlElement concepto_caja;
                        concepto_caja = xmldoc.CreateElement("concepto_de_caja");
                        System.Xml.XmlElement concepto_general;
                        concepto_general = xmldoc.CreateElement("concepto_general");
                        System.Xml.XmlElement folio;
                        folio = xmldoc.CreateElement("folio");
                        System.Xml.XmlElement folio_general;
                        folio_general = xmldoc.CreateElement("folio_general");
                        System.Xml.XmlElement ref_general;
                        ref_general = xmldoc.CreateElement("referencia_general");
                        System.Xml.XmlElement fecha;
                        fecha = xmldoc.CreateElement("fecha");
                        System.Xml.XmlElement hora;
                        hora = xmldoc.CreateElement("hora");
                        System.Xml.XmlElement ref_pago;
                        ref_pago = xmldoc.CreateElement("referencia_pago");
                        System.Xml.XmlElement ref_adicional;
                        ref_adicional = xmldoc.CreateElement("referencia_adicional");
                        System.Xml.XmlElement cliente;
                        cliente = xmldoc.CreateElement("cliente");
                        System.Xml.XmlElement forma_pago;
                        forma_pago = xmldoc.CreateElement("forma_de_pago");
                        System.Xml.XmlElement moneda;
                        moneda = xmldoc.CreateElement("moneda");
                        System.Xml.XmlElement tipocambio;
                        tipocambio = xmldoc.CreateElement("tipo_de_cambio");
                        System.Xml.XmlElement importe;
                        importe = xmldoc.CreateElement("importe");
                        System.Xml.XmlElement importeMN;
                        importeMN = xmldoc.CreateElement("importe_MN");
                        System.Xml.XmlElement cargo;
                        cargo = xmldoc.CreateElement("cargo");
                        System.Xml.XmlElement saldo;
                        saldo = xmldoc.CreateElement("saldo");
                        System.Xml.XmlElement usuario;
                        // This element is named usuarios, plural, while every other section writes
                        // usuario.
                        usuario = xmldoc.CreateElement("usuarios");
                        System.Xml.XmlElement autoriza;
                        autoriza = xmldoc.CreateElement("autoriza");
                        System.Xml.XmlElement corte_virtual;
                        corte_virtual = xmldoc.CreateElement("corte_virtual");
                        System.Xml.XmlElement corte_parcial;
                        corte_parcial = xmldoc.CreateElement("corte_parcial");
                        System.Xml.XmlElement corte_final;
                        corte_final = xmldoc.CreateElement("corte_final");
                        System.Xml.XmlElement contabilizado;
                        contabilizado = xmldoc.CreateElement("contabilizado");
                        System.Xml.XmlElement importe_cambio;
                        importe_cambio = xmldoc.CreateElement("importe_cambio");
                        System.Xml.XmlElement moneda_caMB;
                        moneda_caMB = xmldoc.CreateElement("moneda_cambio");
                        System.Xml.XmlElement tc_cambio;
                        tc_cambio = xmldoc.CreateElement("tc_cambio");
                        System.Xml.XmlElement notas;
                        notas = xmldoc.CreateElement("notas");
                        System.Xml.XmlElement sucursal;
                        sucursal = xmldoc.CreateElement("sucursal");
                        System.Xml.XmlElement cta_pago;
                        cta_pago = xmldoc.CreateElement("cuenta_pago");
                        System.Xml.XmlElement Cod_Terminal;
                        Cod_Terminal = xmldoc.CreateElement("COD_TERMINAL");
                        System.Xml.XmlElement Cod_TCPromo;
                        Cod_TCPromo = xmldoc.CreateElement("COD_TCPROMO");
                        System.Xml.XmlElement RFC_Orden;
                        RFC_Orden = xmldoc.CreateElement("RFC_ORDEN");
                        System.Xml.XmlElement Cuenta_Orden;
                        Cuenta_Orden = xmldoc.CreateElement("CUENTA_ORDEN");
                        System.Xml.XmlElement RFC_Benef;
                        RFC_Benef = xmldoc.CreateElement("RFC_BENEF");
                        System.Xml.XmlElement Cuenta_Benef;
                        Cuenta_Benef = xmldoc.CreateElement("CUENTA_BENEF");
                        System.Xml.XmlElement TIPCAD_Pago;
                        TIPCAD_Pago = xmldoc.CreateElement("TIPCAD_PAGO");
                        System.Xml.XmlElement Cert_pago;
                        Cert_pago = xmldoc.CreateElement("CERT_PAGO");
                        System.Xml.XmlElement Cad_pago;
                        Cad_pago = xmldoc.CreateElement("CAD_PAGO");
                        System.Xml.XmlElement Sell_pago;
                        Sell_pago = xmldoc.CreateElement("SELLO_PAGO");
                        System.Xml.XmlElement Banco_Orden;
                        Banco_Orden = xmldoc.CreateElement("BANCO_ORDEN");
                        //Columanas de movcajaa
                        OperacionesCaja.AppendChild(tipodemovimiento);
                        OperacionesCaja.AppendChild(caja);
                        OperacionesCaja.AppendChild(turno);
                        OperacionesCaja.AppendChild(concepto);
                        OperacionesCaja.AppendChild(concepto_caja);
                        OperacionesCaja.AppendChild(concepto_general);
                        OperacionesCaja.AppendChild(folio);
                        OperacionesCaja.AppendChild(folio_general);
                        OperacionesCaja.AppendChild(ref_general);
                        OperacionesCaja.AppendChild(fecha);
                        OperacionesCaja.AppendChild(hora);
                        OperacionesCaja.AppendChild(ref_pago);
                        OperacionesCaja.AppendChild(ref_adicional);
                        OperacionesCaja.AppendChild(cliente);
                        OperacionesCaja.AppendChild(forma_pago);
                        OperacionesCaja.AppendChild(moneda);
                        OperacionesCaja.AppendChild(tipocambio);
                        OperacionesCaja.AppendChild(importe);
                        OperacionesCaja.AppendChild(importeMN);
                        OperacionesCaja.AppendChild(cargo);
                        OperacionesCaja.AppendChild(saldo);
                        OperacionesCaja.AppendChild(usuario);
                        OperacionesCaja.AppendChild(autoriza);
                        OperacionesCaja.AppendChild(corte_virtual);
                        OperacionesCaja.AppendChild(corte_parcial);
                        OperacionesCaja.AppendChild(corte_final);
                        OperacionesCaja.AppendChild(contabilizado);
                        OperacionesCaja.AppendChild(importe_cambio);
                        OperacionesCaja.AppendChild(moneda_caMB);
                        OperacionesCaja.AppendChild(tc_cambio);
                        OperacionesCaja.AppendChild(notas);
                        OperacionesCaja.AppendChild(sucursal);
                        OperacionesCaja.AppendChild(cta_pago);
                        OperacionesCaja.AppendChild(Cod_Terminal);
                        OperacionesCaja.AppendChild(Cod_TCPromo);
                        OperacionesCaja.AppendChild(RFC_Orden);
                        OperacionesCaja.AppendChild(Cuenta_Orden);
                        OperacionesCaja.AppendChild(RFC_Benef);
                        OperacionesCaja.AppendChild(Cuenta_Benef);
                        OperacionesCaja.AppendChild(TIPCAD_Pago);
                        OperacionesCaja.AppendChild(Cert_pago);
                        OperacionesCaja.AppendChild(Cad_pago);
                        OperacionesCaja.AppendChild(Sell_pago);
                        OperacionesCaja.AppendChild(Banco_Orden);
                        //Enviar datos
                        tipodemovimiento.InnerText = "9";
                        // Cash operations carry the fixed literal 9. folio takes REF_DOC, the
                        // column that linked payments to sales earlier.
                        caja.InnerText = OperacionesDeCaja.Rows[i]["COD_CAJ"].ToString();
                        turno.InnerText = OperacionesDeCaja.Rows[i]["TUR_CAJ"].ToString();
                        concepto.InnerText = OperacionesDeCaja.Rows[i]["CON_CEP"].ToString();
                        concepto_caja.InnerText = OperacionesDeCaja.Rows[i]["COD_CON"].ToString();
                        concepto_general.InnerText = OperacionesDeCaja.Rows[i]["CON_GRL"].ToString();
                        folio.InnerText = OperacionesDeCaja.Rows[i]["REF_DOC"].ToString();
                        folio_general.InnerText = OperacionesDeCaja.Rows[i]["FOL_GRL"].ToString();
                        ref_general.InnerText = OperacionesDeCaja.Rows[i]["REF_GRL"].ToString();
                        fecha.InnerText = OperacionesDeCaja.Rows[i]["FEC_DOC"].ToString();
                        hora.InnerText = OperacionesDeCaja.Rows[i]["HORA_DOC"].ToString();
                        ref_pago.InnerText = OperacionesDeCaja.Rows[i]["REF_PAG"].ToString();
                        ref_adicional.InnerText = OperacionesDeCaja.Rows[i]["REF_ADI"].ToString();
                        cliente.InnerText = OperacionesDeCaja.Rows[i]["COD_CLI"].ToString();
                        forma_pago.InnerText = OperacionesDeCaja.Rows[i]["COD_FRP"].ToString();
                        moneda.InnerText = OperacionesDeCaja.Rows[i]["COD_MON"].ToString();
                        tipocambio.InnerText = OperacionesDeCaja.Rows[i]["TIP_CAM"].ToString();
                        importe.InnerText = OperacionesDeCaja.Rows[i]["IMP_EXT"].ToString();
                        importeMN.InnerText = OperacionesDeCaja.Rows[i]["IMP_MBA"].ToString();
                        // Only IMP_CAR is written as cargo here. The payment section also sends
                        // porcentaje_cargo (POR_CAR), which this section leaves out.
                        cargo.InnerText = OperacionesDeCaja.Rows[i]["IMP_CAR"].ToString();
                        saldo.InnerText = OperacionesDeCaja.Rows[i]["SAL_DOC"].ToString();
                        usuario.InnerText = OperacionesDeCaja.Rows[i]["COD_USU"].ToString();
                        autoriza.InnerText = OperacionesDeCaja.Rows[i]["USU_AUT"].ToString();
                        corte_virtual.InnerText = OperacionesDeCaja.Rows[i]["FOL_VIR"].ToString();
                        corte_parcial.InnerText = OperacionesDeCaja.Rows[i]["FOL_PAR"].ToString();
                        corte_final.InnerText = OperacionesDeCaja.Rows[i]["FOL_FIN"].ToString();
                        contabilizado.InnerText = OperacionesDeCaja.Rows[i]["CONTAB"].ToString();
                        importe_cambio.InnerText = OperacionesDeCaja.Rows[i]["IMPE_CAMBIO"].ToString();
                        moneda_caMB.InnerText = OperacionesDeCaja.Rows[i]["MON_CAMBIO"].ToString();
                        tc_cambio.InnerText = OperacionesDeCaja.Rows[i]["TC_CAMBIO"].ToString();
                        // This section reads a NOTAS column, while the sale, invoice, order,
                        // receivables and return headers read NOTA.
                        notas.InnerText = OperacionesDeCaja.Rows[i]["NOTAS"].ToString();
                        sucursal.InnerText = OperacionesDeCaja.Rows[i]["COD_SUCU"].ToString();
                        cta_pago.InnerText = OperacionesDeCaja.Rows[i]["CTA_PAGO"].ToString();
                        Cod_Terminal.InnerText = OperacionesDeCaja.Rows[i]["COD_TERMINAL"].ToString();
                        Cod_TCPromo.InnerText = OperacionesDeCaja.Rows[i]["COD_TCPROMO"].ToString();
                        RFC_Orden.InnerText = OperacionesDeCaja.Rows[i]["RFC_ORDEN"].ToString();
                        Cuenta_Orden.InnerText = OperacionesDeCaja.Rows[i]["CUENTA_ORDEN"].ToString();
                        RFC_Benef.InnerText = OperacionesDeCaja.Rows[i]["RFC_BENEF"].ToString();
                        Cuenta_Benef.InnerText = OperacionesDeCaja.Rows[i]["CUENTA_BENEF"].ToString();
                        TIPCAD_Pago.InnerText = OperacionesDeCaja.Rows[i]["TIPCAD_PAGO"].ToString();
                        Cert_pago.InnerText = OperacionesDeCaja.Rows[i]["CERT_PAGO"].ToString();
                        Cad_pago.InnerText = OperacionesDeCaja.Rows[i]["CAD_PAGO"].ToString();
                        Sell_pago.InnerText = OperacionesDeCaja.Rows[i]["SELLO_PAGO"].ToString();
                        Banco_Orden.InnerText = OperacionesDeCaja.Rows[i]["BANCO_ORDEN"].ToString();
                    }
                    // palomita4 marks the cash stage as run.
                    DP_General.palomita4 = true;
                }
                // The cash form closes whether or not the section ran.
                entradayssalida.Close();


                // Stage 4: delfin4 is lowered and delfin5 raised before the receivables form
                // appears.
                FrmMensaje.valor = 4;
                FrmMensaje.delfin4 = false;
                FrmMensaje.delfin5 = true;

                DP_General.vista4 = true;
                // The receivables form is shown before the Enviar_CXC check, so it appears even
                // when the section is switched off.
                cartera.Show();
//
//CARTERA
                //primero verifico si se puede enviar Cartera
                if (DP_Consulta.consulta("SELECT Enviar_CXC FROM tbldp_config") == "1")
                {
                    // Unsent charge and payment headers from tblEncCargosAbonos.
                    Cartera = ComponentesNetGeneral.ObtieneDatosParaDataTable("SELECT * FROM tblEncCargosAbonos WHERE ENVIADO = 0", conexionlectura);

                    cuentaRegistros = Cartera.Rows.Count;
                    for (int i = 0; i < cuentaRegistros; i++)
                    {
                        //ITEMS
                        System.Xml.XmlElement CargosYAbonos;
                        // Cartera elements hold the header fields directly, with no
                        // Datos_Generales wrapper like the other sections, followed by their
                        // Documentos_Afectados children.
                        CargosYAbonos = xmldoc.CreateElement("Cartera");
                        objNodo.AppendChild(CargosYAbonos);
                        //Columnas del Carter
                        System.Xml.XmlElement tipodemovimiento;
                        tipodemovimiento = xmldoc.CreateElement("tipo_de_movimiento");
                        System.Xml.XmlElement folio;
                        folio = xmldoc.CreateElement("folio");
                        System.Xml.XmlElement folio_general;
                        folio_general = xmldoc.CreateElement("folio_general");
                        System.Xml.XmlElement concepto;
                        concepto = xmldoc.CreateElement("concepto");
                        System.Xml.XmlElement concepto_documento;
                        concepto_documento = xmldoc.CreateElement("concepto_del_documento");
                        System.Xml.XmlElement concepto_general_doc;
                        concepto_general_doc = xmldoc.CreateElement("concepto_general");
                        System.Xml.XmlElement clientes;
                        clientes = xmldoc.CreateElement("clientes");
                        System.Xml.XmlElement fecha;
                        fecha = xmldoc.CreateElement("fecha");
                        System.Xml.XmlElement hora;
                        hora = xmldoc.CreateElement("hora");
                        System.Xml.XmlElement fajaregistro;
                        fajaregistro = xmldoc.CreateElement("fecha_registro");
                        System.Xml.XmlElement usuario;
                        usuario = xmldoc.CreateElement("usuario");
                        System.Xml.XmlElement estatus;
                        estatus = xmldoc.CreateElement("estatus");
                        System.Xml.XmlElement notas;
                        notas = xmldoc.CreateElement("notas");
                        System.Xml.XmlElement importe;
                        importe = xmldoc.CreateElement("importe");
                        System.Xml.XmlElement porimpuesto;
                        porimpuesto = xmldoc.CreateElement("porcentaje_impuesto");
                        System.Xml.XmlElement importeimpuesto;
                        importeimpuesto = xmldoc.CreateElement("importe_impuesto");
                        System.Xml.XmlElement saldo;
                        saldo = xmldoc.CreateElement("saldo");
                        System.Xml.XmlElement plazo;
                        plazo = xmldoc.CreateElement("plazo");
                        System.Xml.XmlElement caja;
                        caja = xmldoc.CreateElement("caja");
                        System.Xml.XmlElement sucursal;
                        sucursal = xmldoc.CreateElement("sucursal");
                        System.Xml.XmlElement contabilizado;
                        contabilizado = xmldoc.CreateElement("contabilizado");
                        System.Xml.XmlElement folioliq;
                        folioliq = xmldoc.CreateElement("folio_liq");
                        System.Xml.XmlElement Cong_CFDI;
                        Cong_CFDI = xmldoc.CreateElement("CONF_CFDI");
                        //Columnas de Carter
                        CargosYAbonos.AppendChild(tipodemovimiento);
                        CargosYAbonos.AppendChild(folio);
                        CargosYAbonos.AppendChild(folio_general);
                        CargosYAbonos.AppendChild(concepto);
                        CargosYAbonos.AppendChild(concepto_documento);
                        CargosYAbonos.AppendChild(concepto_general_doc);
                        CargosYAbonos.AppendChild(clientes);
                        CargosYAbonos.AppendChild(fecha);
                        CargosYAbonos.AppendChild(hora);
                        CargosYAbonos.AppendChild(fajaregistro);
                        CargosYAbonos.AppendChild(usuario);
                        CargosYAbonos.AppendChild(estatus);
                        CargosYAbonos.AppendChild(notas);
                        CargosYAbonos.AppendChild(importe);
                        CargosYAbonos.AppendChild(porimpuesto);
                        CargosYAbonos.AppendChild(importeimpuesto);
                        CargosYAbonos.AppendChild(saldo);
                        CargosYAbonos.AppendChild(plazo);
                        CargosYAbonos.AppendChild(caja);
                        CargosYAbonos.AppendChild(sucursal);
                        CargosYAbonos.AppendChild(contabilizado);
                        CargosYAbonos.AppendChild(folioliq);
                        CargosYAbonos.AppendChild(Cong_CFDI);
                        //ENVIAR DATOS
                        tipodemovimiento.InnerText = "3";
                        // Receivables carry the fixed literal 3. concepto takes COD_CON and
                        // concepto_del_documento takes CON_CEP, so the element names do not follow
                        // the column order.
                        folio.InnerText = Cartera.Rows[i]["FOL_DOC"].ToString();
                        folio_general.InnerText = Cartera.Rows[i]["FOL_GRL"].ToString();
                        concepto.InnerText = Cartera.Rows[i]["COD_CON"].ToString();
                        concepto_documento.InnerText = Cartera.Rows[i]["CON_CEP"].ToString();
                        concepto_general_doc.InnerText = Cartera.Rows[i]["CON_GRL"].ToString();
                        clientes.InnerText = Cartera.Rows[i]["COD_CLI"].ToString();
                        fecha.InnerText = Cartera.Rows[i]["FEC_DOC"].ToString();
                        hora.InnerText = Cartera.Rows[i]["HORA_DOC"].ToString();
                        fajaregistro.InnerText = Cartera.Rows[i]["FEC_REG"].ToString();
                        usuario.InnerText = Cartera.Rows[i]["COD_USU"].ToString();
                        // estatus comes from COD_STS here and in the affected documents, while
                        // sales, invoices and orders use STS_DOC or STS_PED.
                        estatus.InnerText = Cartera.Rows[i]["COD_STS"].ToString();
                        notas.InnerText = Cartera.Rows[i]["NOTA"].ToString();
                        importe.InnerText = Cartera.Rows[i]["IMP_DOC"].ToString();
                        porimpuesto.InnerText = Cartera.Rows[i]["POR_IMP"].ToString();
                        importeimpuesto.InnerText = Cartera.Rows[i]["IVA_DOC"].ToString();
                        saldo.InnerText = Cartera.Rows[i]["SAL_DOC"].ToString();
                        plazo.InnerText = Cartera.Rows[i]["PLA_PAG"].ToString();
                        caja.InnerText = Cartera.Rows[i]["COD_CAJ"].ToString();
                        sucursal.InnerText = Cartera.Rows[i]["COD_SUCU"].ToString();
                        contabilizado.InnerText = Cartera.Rows[i]["CONTAB"].ToString();
                        folioliq.InnerText = Cartera.Rows[i]["FOL_LIQ"].ToString();
                        Cong_CFDI.InnerText = Cartera.Rows[i]["CONF_CFDI"].ToString();
                        //-----
                        DocumentosAfectadosC = ComponentesNetGeneral.ObtieneDatosParaDataTable("SELECT * FROM tblRenCargosAbonos WHERE (FOL_DOC ='" + EscapaValorSql(Cartera.Rows[i]["FOL_DOC"].ToString()) + "') AND (FOL_GRL='" + EscapaValorSql(Cartera.Rows[i]["FOL_GRL"].ToString()) + "') AND (COD_CON='" + EscapaValorSql(Cartera.Rows[i]["COD_CON"].ToString()) + "')", conexionlectura);

                        // Affected documents are matched on three columns at once (FOL_DOC,
                        // FOL_GRL and COD_CON), each escaped separately. A detail row is only
                        // included when all three equal the header's values.
                        cuenta1 = DocumentosAfectadosC.Rows.Count;
                        for (int j = 0; j < cuenta1; j++)
                        {
                            //ITEMS
                            System.Xml.XmlElement Documentos_Afectados;
                            // Each affected document is appended inside its Cartera element, after
                            // the header fields.
                            Documentos_Afectados = xmldoc.CreateElement("Documentos_Afectados");
                            CargosYAbonos.AppendChild(Documentos_Afectados);
                            //Columnas de Carter
                            System.Xml.XmlElement folio_carter;
                            folio_carter = xmldoc.CreateElement("folio_carter");
                            System.Xml.XmlElement folio_documento;
                            folio_documento = xmldoc.CreateElement("folio_documento");
                            System.Xml.XmlElement folio_general_doc;
                            folio_general_doc = xmldoc.CreateElement("folio_general");
                            System.Xml.XmlElement concepto_doc;
                            concepto_doc = xmldoc.CreateElement("concepto");
                            System.Xml.XmlElement concepto_documento_doc;
                            concepto_documento_doc = xmldoc.CreateElement("concepto_documento");
                            System.Xml.XmlElement concepto_general_doc1;
                            concepto_general_doc1 = xmldoc.CreateElement("concepto_general");
                            System.Xml.XmlElement importeAplicado;
                            importeAplicado = xmldoc.CreateElement("importe_aplicado");
                            System.Xml.XmlElement saldorenglon;
                            // saldo_del_renglón has an accented letter in its name, so a reader
                            // must match that exact UTF-8 spelling.
                            saldorenglon = xmldoc.CreateElement("saldo_del_renglón");
                            System.Xml.XmlElement totaldelDOC;
                            totaldelDOC = xmldoc.CreateElement("total_del_documento");
                            System.Xml.XmlElement estatusdoc;
                            estatusdoc = xmldoc.CreateElement("estatus");
                            //Columnas de Carter
                            Documentos_Afectados.AppendChild(folio_carter);
                            Documentos_Afectados.AppendChild(folio_documento);
                            Documentos_Afectados.AppendChild(folio_general_doc);
                            Documentos_Afectados.AppendChild(concepto_doc);
                            Documentos_Afectados.AppendChild(concepto_documento_doc);
                            Documentos_Afectados.AppendChild(concepto_general_doc1);
                            Documentos_Afectados.AppendChild(importeAplicado);
                            Documentos_Afectados.AppendChild(saldorenglon);
                            Documentos_Afectados.AppendChild(totaldelDOC);
                            Documentos_Afectados.AppendChild(estatusdoc);
                            //ENVIAR DATOS
                            folio_carter.InnerText = DocumentosAfectadosC.Rows[j]["FOL_DOC"].ToString();
                            // folio_documento takes FOL_REF, the folio of the document being
                            // affected, while folio_carter repeats the receivables folio FOL_DOC.
                            folio_documento.InnerText = DocumentosAfectadosC.Rows[j]["FOL_REF"].ToString();
                            folio_general_doc.InnerText = DocumentosAfectadosC.Rows[j]["FOL_GRL"].ToString();
                            concepto_doc.InnerText = DocumentosAfectadosC.Rows[j]["COD_CON"].ToString();
                            concepto_documento_doc.InnerText = DocumentosAfectadosC.Rows[j]["CON_CEP"].ToString();
                            concepto_general_doc1.InnerText = DocumentosAfectadosC.Rows[j]["CON_GRL"].ToString();
                            importeAplicado.InnerText = DocumentosAfectadosC.Rows[j]["IMP_DOC"].ToString();
                            saldorenglon.InnerText = DocumentosAfectadosC.Rows[j]["SAL_DOC"].ToString();
                            totaldelDOC.InnerText = DocumentosAfectadosC.Rows[j]["TOT_DOC"].ToString();
                            estatusdoc.InnerText = DocumentosAfectadosC.Rows[j]["COD_STS"].ToString();
                        }
                    }

                    // palomita5 marks the receivables stage as run.
                    DP_General.palomita5 = true;
                }
                // The receivables form closes whether or not the section ran.
                cartera.Close();

                // Stage 5: delfin5 is lowered and delfin6 raised for the warehouse stage.
                FrmMensaje.valor = 5;
                FrmMensaje.delfin5 = false;
                FrmMensaje.delfin6 = true;

                DP_General.vista5 = true;
                // The warehouse form is shown before Enviar_ALM is checked, so it appears even
                // when the section is switched off.
                mensajeAlmacen.Show();
//
//ENTRADA Y SALIDA ALMACEN
                if (DP_Consulta.consulta("SELECT Enviar_ALM FROM tbldp_config") == "1")
                {
                    //tomo el almacen de operaciones de la configuracion
                    sAlmacen = ComponentesNetGeneral.BuscaRegistroConVariasCondiciones("SELECT Almacen_AC FROM tbldp_config", DP_General.conexionPrueba);
                    // sAlmacen, the configured operations warehouse, was just read through
                    // DP_General.conexionPrueba rather than the read connection. It is read once
                    // per run, before the movement headers are loaded.
                    DatosGeneralesAlmacen = ComponentesNetGeneral.ObtieneDatosParaDataTable("SELECT * FROM tblGralAlmacen WHERE ENVIADO = 0", conexionlectura);
                    cuentaRegistros = DatosGeneralesAlmacen.Rows.Count;

                    for (int lw = 0; lw < cuentaRegistros; lw++)
                    {
                        //ITEMS
                        System.Xml.XmlElement EntradasYsalida;
                        // One Entradas_y_Salida element per unsent warehouse movement, holding the
                        // header block followed by its lines.
                        EntradasYsalida = xmldoc.CreateElement("Entradas_y_Salida");
                        objNodo.AppendChild(EntradasYsalida);
                        //Columnas del header Entradas y salidas
                        System.Xml.XmlElement DatosGeneralesAlmacen1;
                        DatosGeneralesAlmacen1 = xmldoc.CreateElement("Datos_Generales_Almacen");
                        EntradasYsalida.AppendChild(DatosGeneralesAlmacen1);
                        System.Xml.XmlElement tipodemovimiento;
                        tipodemovimiento = xmldoc.CreateElement("tipo_de_movimiento");
                        System.Xml.XmlElement folio;
                        folio = xmldoc.CreateElement("folio");
                        System.Xml.XmlElement folio_general;
                        folio_general = xmldoc.CreateElement("folio_general");
                        System.Xml.XmlElement almacen;
                        almacen = xmldoc.CreateElement("almacen");
                        System.Xml.XmlElement concepto;
                        concepto = xmldoc.CreateElement("concepto");
                        System.Xml.XmlElement concepto_alm;
                        concepto_alm = xmldoc.CreateElement("concepto_almacen");
                        System.Xml.XmlElement concepto_general_alm;
                        concepto_general_alm = xmldoc.CreateElement("concepto_general");
                        System.Xml.XmlElement fecha;
                        fecha = xmldoc.CreateElement("fecha");
                        System.Xml.XmlElement fechaRegistro;
                        fechaRegistro = xmldoc.CreateElement("fecha_registro");
                        System.Xml.XmlElement hora;
                        hora = xmldoc.CreateElement("hora");
                        System.Xml.XmlElement moneda;
                        moneda = xmldoc.CreateElement("moneda");
                        System.Xml.XmlElement tipocambio;
                        tipocambio = xmldoc.CreateElement("tipo_de_cambio");
                        System.Xml.XmlElement renglones;
                        renglones = xmldoc.CreateElement("renglones");
                        System.Xml.XmlElement catidad_total;
                        catidad_total = xmldoc.CreateElement("cantidad_total");
                        System.Xml.XmlElement costo_total;
                        costo_total = xmldoc.CreateElement("costo_total");
                        System.Xml.XmlElement estatus;
                        estatus = xmldoc.CreateElement("estatus");
                        System.Xml.XmlElement almacenref;
                        almacenref = xmldoc.CreateElement("almacen_de_referencia");
                        System.Xml.XmlElement referenciaadicional;
                        referenciaadicional = xmldoc.CreateElement("referencia_adicional");
                        System.Xml.XmlElement referenciatraspaso;
                        referenciatraspaso = xmldoc.CreateElement("referencia_traspaso");
                        System.Xml.XmlElement usuario;
                        usuario = xmldoc.CreateElement("usuario");
                        System.Xml.XmlElement autoriza;
                        autoriza = xmldoc.CreateElement("autoriza");
                        System.Xml.XmlElement sucursal;
                        sucursal = xmldoc.CreateElement("sucursal");
                        System.Xml.XmlElement contabilizado;
                        contabilizado = xmldoc.CreateElement("contabilizado");
                        //agregando columnas
                        DatosGeneralesAlmacen1.AppendChild(tipodemovimiento);
                        DatosGeneralesAlmacen1.AppendChild(folio);
                        DatosGeneralesAlmacen1.AppendChild(folio_general);
                        DatosGeneralesAlmacen1.AppendChild(almacen);
                        DatosGeneralesAlmacen1.AppendChild(concepto);
                        DatosGeneralesAlmacen1.AppendChild(concepto_alm);
                        DatosGeneralesAlmacen1.AppendChild(concepto_general_alm);
                        DatosGeneralesAlmacen1.AppendChild(fecha);
                        DatosGeneralesAlmacen1.AppendChild(fechaRegistro);
                        DatosGeneralesAlmacen1.AppendChild(hora);
                        DatosGeneralesAlmacen1.AppendChild(moneda);
                        DatosGeneralesAlmacen1.AppendChild(tipocambio);
                        DatosGeneralesAlmacen1.AppendChild(renglones);
                        DatosGeneralesAlmacen1.AppendChild(catidad_total);
                        DatosGeneralesAlmacen1.AppendChild(costo_total);
                        DatosGeneralesAlmacen1.AppendChild(estatus);
                        DatosGeneralesAlmacen1.AppendChild(almacenref);
                        DatosGeneralesAlmacen1.AppendChild(referenciaadicional);
                        DatosGeneralesAlmacen1.AppendChild(referenciatraspaso);
                        DatosGeneralesAlmacen1.AppendChild(usuario);
                        DatosGeneralesAlmacen1.AppendChild(autoriza);
                        DatosGeneralesAlmacen1.AppendChild(sucursal);
                        DatosGeneralesAlmacen1.AppendChild(contabilizado);
                        //enviar datos
                        tipodemovimiento.InnerText = "4";
                        // Warehouse movements carry the fixed literal 4. folio takes REF_MOV.
                        folio.InnerText = DatosGeneralesAlmacen.Rows[lw]["REF_MOV"].ToString();
                        folio_general.InnerText = DatosGeneralesAlmacen.Rows[lw]["FOL_GRL"].ToString();
                        // A non-empty configured warehouse replaces the row's COD_ALM. With
                        // Almacen_AC set to A2, every movement header and line is written with
                        // almacen A2 whatever the row held; with an empty setting each row keeps
                        // its own COD_ALM. almacen_de_referencia (ALM_REF) is never replaced.
                        if (sAlmacen.Length > 0)
                        {
                            almacen.InnerText = sAlmacen;
                        }
                        else
                        {
                            almacen.InnerText = DatosGeneralesAlmacen.Rows[lw]["COD_ALM"].ToString();
                        }
                        concepto.InnerText = DatosGeneralesAlmacen.Rows[lw]["CON_CEP"].ToString();
                        concepto_alm.InnerText = DatosGeneralesAlmacen.Rows[lw]["COD_CON"].ToString();
                        concepto_general_alm.InnerText = DatosGeneralesAlmacen.Rows[lw]["CON_GRL"].ToString();
                        fecha.InnerText = DatosGeneralesAlmacen.Rows[lw]["FEC_MOV"].ToString();
                        fechaRegistro.InnerText = DatosGeneralesAlmacen.Rows[lw]["FEC_REG"].ToString();
                        hora.InnerText = DatosGeneralesAlmacen.Rows[lw]["HORA_MOV"].ToString();
                        moneda.InnerText = DatosGeneralesAlmacen.Rows[lw]["COD_MON"].ToString();
                        tipocambio.InnerText = DatosGeneralesAlmacen.Rows[lw]["TIP_CAM"].ToString();
                        renglones.InnerText = DatosGeneralesAlmacen.Rows[lw]["NUM_REN"].ToString();
                        catidad_total.InnerText = DatosGeneralesAlmacen.Rows[lw]["SUM_CAN"].ToString();
                        costo_total.InnerText = DatosGeneralesAlmacen.Rows[lw]["COS_TOT"].ToString();
                        estatus.InnerText = DatosGeneralesAlmacen.Rows[lw]["COD_STS"].ToString();
                        almacenref.InnerText = DatosGeneralesAlmacen.Rows[lw]["ALM_REF"].ToString();
                        referenciaadicional.InnerText = DatosGeneralesAlmacen.Rows[lw]["REF_ADI"].ToString();
                        referenciatraspaso.InnerText = DatosGeneralesAlmacen.Rows[lw]["REF_TRA"].ToString();
                        usuario.InnerText = DatosGeneralesAlmacen.Rows[lw]["COD_USU"].ToString();
                        autoriza.InnerText = DatosGeneralesAlmacen.Rows[lw]["USU_AUT"].ToString();
                        // The header's sucursal comes from SUC_REF, not from COD_SUCU as in the
                        // other sections.
                        sucursal.InnerText = DatosGeneralesAlmacen.Rows[lw]["SUC_REF"].ToString();
                        contabilizado.InnerText = DatosGeneralesAlmacen.Rows[lw]["CONTAB"].ToString();
                        //----------
                        RenglonAlmancen = ComponentesNetGeneral.ObtieneDatosParaDataTable("SELECT * FROM tblRenAlmacen WHERE REF_MOV = '" + EscapaValorSql(DatosGeneralesAlmacen.Rows[lw][0].ToString()) + "'", conexionlectura);

                        // The line query above matches on column index 0 of the header row, not on
                        // the named REF_MOV. It finds the header's folio only while REF_MOV is the
                        // first column returned by SELECT * from tblGralAlmacen.
                        cuenta1 = RenglonAlmancen.Rows.Count;
                        for (int plow = 0; plow < cuenta1; plow++)
                        {
                            System.Xml.XmlElement Entradasalmacen;
                            // Renglones_Almacen elements sit directly under Entradas_y_Salida,
                            // after Datos_Generales_Almacen.
                            Entradasalmacen = xmldoc.CreateElement("Renglones_Almacen");
                            EntradasYsalida.AppendChild(Entradasalmacen);
                            //Columnas
                            System.Xml.XmlElement folioalmacen;
                            folioalmacen = xmldoc.CreateElement("folio");
                            System.Xml.XmlElement almacen1;
                            almacen1 = xmldoc.CreateElement("almacen");
                            System.Xml.XmlElement almacen_ref;
                            almacen_ref = xmldoc.CreateElement("almacen_de_referencia");
                            System.Xml.XmlElement articulo;
                            articulo = xmldoc.CreateElement("articulo");
                            System.Xml.XmlElement cantidad;
                            cantidad = xmldoc.CreateElement("cantidad");
                            System.Xml.XmlElement unidad;
                            unidad = xmldoc.CreateElement("unidad");
                            System.Xml.XmlElement equivalencia;
                            equivalencia = xmldoc.CreateElement("equivalencia");
                            System.Xml.XmlElement costounitario;
                            costounitario = xmldoc.CreateElement("costo_unitario");
                            System.Xml.XmlElement lote;
                            lote = xmldoc.CreateElement("lote");
                            System.Xml.XmlElement fechacad;
                            fechacad = xmldoc.CreateElement("fecha_de_caducidad");
                            System.Xml.XmlElement usuario1;
                            usuario1 = xmldoc.CreateElement("usuario");
                            System.Xml.XmlElement tipcam;
                            tipcam = xmldoc.CreateElement("tipo_de_cambio");
                            //agregando columnas
                            Entradasalmacen.AppendChild(folioalmacen);
                            Entradasalmacen.AppendChild(almacen1);
                            Entradasalmacen.AppendChild(almacen_ref);
                            Entradasalmacen.AppendChild(articulo);
                            Entradasalmacen.AppendChild(cantidad);
                            Entradasalmacen.AppendChild(unidad);
                            Entradasalmacen.AppendChild(equivalencia);
                            Entradasalmacen.AppendChild(costounitario);
                            Entradasalmacen.AppendChild(lote);
                            Entradasalmacen.AppendChild(fechacad);
                            Entradasalmacen.AppendChild(usuario1);
                            Entradasalmacen.AppendChild(tipcam);
                            //enviar datops
                            folioalmacen.InnerText = RenglonAlmancen.Rows[plow]["REF_MOV"].ToString();
                            // The same warehouse replacement applies to each line, so header and
                            // lines always show the same warehouse whenever a configured value
                            // exists.
                            if (sAlmacen.Length > 0)
                            {
                                almacen1.InnerText = sAlmacen;
                            }
                            else
                            {
                                almacen1.InnerText = RenglonAlmancen.Rows[plow]["COD_ALM"].ToString();
                            }
                            almacen_ref.InnerText = RenglonAlmancen.Rows[plow]["ALM_REF"].ToString();
                            articulo.InnerText = RenglonAlmancen.Rows[plow]["COD1_ART"].ToString();
                            cantidad.InnerText = RenglonAlmancen.Rows[plow]["CAN_REN"].ToString();
                            unidad.InnerText = RenglonAlmancen.Rows[plow]["COD_UND"].ToString();
                            equivalencia.InnerText = RenglonAlmancen.Rows[plow]["EQV_UND"].ToString();
                            costounitario.InnerText = RenglonAlmancen.Rows[plow]["COS_UNI"].ToString();
                            lote.InnerText = RenglonAlmancen.Rows[plow]["NUM_LOT"].ToString();
                            fechacad.InnerText = RenglonAlmancen.Rows[plow]["FEC_CAD"].ToString();
                            usuario1.InnerText = RenglonAlmancen.Rows[plow]["COD_USU"].ToString();
                            // The line's tipo_de_cambio comes from TC_ART, while the header's
                            // comes from TIP_CAM.
                            tipcam.InnerText = RenglonAlmancen.Rows[plow]["TC_ART"].ToString();
                        }
                    }
                    // palomita6 marks the warehouse stage as run.
                    DP_General.palomita6 = true;
                }

                // The warehouse form closes whether or not the section ran.
                mensajeAlmacen.Close();

                //DEVOLUCIONES
                DataTable Devoluciones = new DataTable();
                // Returns run after the warehouse form closes and have no form or palomita flag of
                // their own. Devoluciones is a new local table, so when ENVIAR_DEV is not 1, an
                // empty table is what reaches CambiaEstadoDeEnvio.
                if (DP_Consulta.consulta("SELECT ENVIAR_DEV FROM tbldp_config") == "1")
                {
                    // Unsent return headers from tblEncDevolucion.
                    Devoluciones = ComponentesNetGeneral.ObtieneDatosParaDataTable("SELECT * FROM tblEncDevolucion WHERE ENVIADO = 0", conexionlectura);
                    cuentaRegistros = Devoluciones.Rows.Count;
                    for (int DV = 0; DV < cuentaRegistros; DV++)
                    {

                        System.Xml.XmlElement DevolucionesCliente;
                        // One Devolucion_Cliente element per unsent return, holding
                        // Datos_Generales_DC followed by its Partidas_DC lines.
                        DevolucionesCliente = xmldoc.CreateElement("Devolucion_Cliente");
                        objNodo.AppendChild(DevolucionesCliente);


                        System.Xml.XmlElement DCGrales;
                        DCGrales = xmldoc.CreateElement("Datos_Generales_DC");
                        DevolucionesCliente.AppendChild(DCGrales);
                        System.Xml.XmlElement Tmovimiento;
                        Tmovimiento = xmldoc.CreateElement("tipo_de_movimiento");
                        System.Xml.XmlElement folDC;
                        folDC = xmldoc.CreateElement("folioDC");
                        System.Xml.XmlElement concepto;
                        concepto = xmldoc.CreateElement("conceptoDC");
                        System.Xml.XmlElement folconcepto;
                        folconcepto = xmldoc.CreateElement("folioconceptoDC");
                        System.Xml.XmlElement concepgral;
                        concepgral = xmldoc.CreateElement("conceptogralDC");
                        System.Xml.XmlElement folgralconcepto;
                        folgralconcepto = xmldoc.CreateElement("folgralconceptoDC");
                        System.Xml.XmlElement tipo;
                        tipo = xmldoc.CreateElement("tipoDC");
                        System.Xml.XmlElement refdoc;
                        refdoc = xmldoc.CreateElement("referenciaDC");
                        System.Xml.XmlElement factura;
                        factura = xmldoc.CreateElement("facturaDC");
                        System.Xml.XmlElement cliente;
                        cliente = xmldoc.CreateElement("clienteDC");
                        System.Xml.XmlElement fechaDC;
                        fechaDC = xmldoc.CreateElement("fechaDC");
                        System.Xml.XmlElement fecharegistroDC;
                        fecharegistroDC = xmldoc.CreateElement("fecharegistroDC");
                        System.Xml.XmlElement horaDC;
                        horaDC = xmldoc.CreateElement("horaDC");
                        System.Xml.XmlElement subtotalDC;
                        subtotalDC = xmldoc.CreateElement("subtotalDC");
                        System.Xml.XmlElement impuestoDC;
                        impuestoDC = xmldoc.CreateElement("impuestoDC");
                        System.Xml.XmlElement importe_exentoDC;
                        importe_exentoDC = xmldoc.CreateElement("importe_exentoDC");
                        System.Xml.XmlElement totalDC;
                        totalDC = xmldoc.CreateElement("totalDC");
                        System.Xml.XmlElement impuestoInt;
                        impuestoInt = xmldoc.CreateElement("impuesto_integradoDC");
                        System.Xml.XmlElement RegCargoDC;
                        RegCargoDC = xmldoc.CreateElement("regcargoDC");
                        System.Xml.XmlElement almacenDC;
                        almacenDC = xmldoc.CreateElement("almacenDC");
                        System.Xml.XmlElement estatusDC;
                        estatusDC = xmldoc.CreateElement("estatusDC");
                        System.Xml.XmlElement notasDC;
                        notasDC = xmldoc.CreateElement("notasDC");
                        System.Xml.XmlElement usuarioDC;
                        usuarioDC = xmldoc.CreateElement("usuarioDC");
                        System.Xml.XmlElement sucursalDC;
                        sucursalDC = xmldoc.CreateElement("sucursalDC");
                        System.Xml.XmlElement contabilizadaDC;
                        contabilizadaDC = xmldoc.CreateElement("contabilizadaDC");
                        System.Xml.XmlElement ConfCFDIDC;
                        // This element is named conf_cfdi in lower case, while invoices and
                        // receivables write CONF_CFDI from the same column name.
                        ConfCFDIDC = xmldoc.CreateElement("conf_cfdi");

                        DCGrales.AppendChild(Tmovimiento);
                        DCGrales.AppendChild(folDC);
                        DCGrales.AppendChild(concepto);
                        DCGrales.AppendChild(folconcepto);
                        DCGrales.AppendChild(concepgral);
                        DCGrales.AppendChild(folgralconcepto);
                        DCGrales.AppendChild(tipo);
                        DCGrales.AppendChild(refdoc);
                        DCGrales.AppendChild(factura);
                        DCGrales.AppendChild(cliente);
                        DCGrales.AppendChild(fechaDC);
                        DCGrales.AppendChild(fecharegistroDC);
                        DCGrales.AppendChild(horaDC);
                        DCGrales.AppendChild(subtotalDC);
                        DCGrales.AppendChild(impuestoDC);
                        DCGrales.AppendChild(importe_exentoDC);
                        DCGrales.AppendChild(totalDC);
                        // regcargoDC is created after impuesto_integradoDC but appended before it,
                        // so it comes first in the output.
                        DCGrales.AppendChild(RegCargoDC);
                        DCGrales.AppendChild(impuestoInt);
                        DCGrales.AppendChild(almacenDC);
                        DCGrales.AppendChild(estatusDC);
                        DCGrales.AppendChild(notasDC);
                        DCGrales.AppendChild(usuarioDC);
                        DCGrales.AppendChild(sucursalDC);
                        DCGrales.AppendChild(contabilizadaDC);
                        DCGrales.AppendChild(ConfCFDIDC);

                        // Returns write the literal 1 in tipo_de_movimiento, the same literal as
                        // sales-note headers. The Devolucion_Cliente and Datos_Generales_DC names
                        // are what separate them in the package.
                        Tmovimiento.InnerText = "1";
                        // folioDC takes FOL_DEV, folioconceptoDC takes FOL_CON and
                        // folgralconceptoDC takes FOL_GRL. facturaDC carries FOLIO_FACT, the
                        // invoice the return refers to.
                        folDC.InnerText = Devoluciones.Rows[DV]["FOL_DEV"].ToString();
                        concepto.InnerText = Devoluciones.Rows[DV]["COD_CON"].ToString();
                        folconcepto.InnerText = Devoluciones.Rows[DV]["FOL_CON"].ToString();
                        concepgral.InnerText = Devoluciones.Rows[DV]["CON_GRL"].ToString();
                        folgralconcepto.InnerText = Devoluciones.Rows[DV]["FOL_GRL"].ToString();
                        tipo.InnerText = Devoluciones.Rows[DV]["TIP_DEV"].ToString();
                        refdoc.InnerText = Devoluciones.Rows[DV]["REF_DOC"].ToString();
                        factura.InnerText = Devoluciones.Rows[DV]["FOLIO_FACT"].ToString();
                        cliente.InnerText = Devoluciones.Rows[DV]["COD_CLI"].ToString();
                        fechaDC.InnerText = Devoluciones.Rows[DV]["FEC_DEV"].ToString();
                        fecharegistroDC.InnerText = Devoluciones.Rows[DV]["FEC_REG"].ToString();
                        horaDC.InnerText = Devoluciones.Rows[DV]["HORA_REG"].ToString();
                        subtotalDC.InnerText = Devoluciones.Rows[DV]["SUB_DEV"].ToString();
                        impuestoDC.InnerText = Devoluciones.Rows[DV]["IVA_DEV"].ToString();
                        importe_exentoDC.InnerText = Devoluciones.Rows[DV]["IMPTO_IMPTOT"].ToString();
                        totalDC.InnerText = Devoluciones.Rows[DV]["TOT_DEV"].ToString();
                        RegCargoDC.InnerText = Devoluciones.Rows[DV]["REG_CARGO"].ToString();
                        impuestoInt.InnerText = Devoluciones.Rows[DV]["IMPTO_INT"].ToString();
                        almacenDC.InnerText = Devoluciones.Rows[DV]["COD_ALM"].ToString();
                        estatusDC.InnerText = Devoluciones.Rows[DV]["COD_STS"].ToString();
                        notasDC.InnerText = Devoluciones.Rows[DV]["NOTA"].ToString();
                        usuarioDC.InnerText = Devoluciones.Rows[DV]["COD_USU"].ToString();
                        sucursalDC.InnerText = Devoluciones.Rows[DV]["COD_SUCU"].ToString();
                        contabilizadaDC.InnerText = Devoluciones.Rows[DV]["CONTAB"].ToString();
                        ConfCFDIDC.InnerText = Devoluciones.Rows[DV]["CONF_CFDI"].ToString();

                        //TERMINA LO QUEE REQUIERE EL HEADER DE LA DEVOLUCION
                        //COMIENZA LA PARTIDA DE LA DEVOLUCION

                        RenDevoluciones = ComponentesNetGeneral.ObtieneDatosParaDataTable("SELECT * FROM tblRenDevolucion WHERE FOL_DEV ='" + EscapaValorSql(Devoluciones.Rows[DV]["FOL_DEV"].ToString()) + "'", conexionlectura);

                        // Return lines are fetched by FOL_DEV from tblRenDevolucion.
                        cuenta1 = RenDevoluciones.Rows.Count;
                        for (int RD = 0; RD < cuenta1; RD++)
                        {

                            System.Xml.XmlElement PartidasDC;
                            // Partidas_DC elements come after Datos_Generales_DC inside the
                            // return.
                            PartidasDC = xmldoc.CreateElement("Partidas_DC");
                            DevolucionesCliente.AppendChild(PartidasDC);


                            System.Xml.XmlElement folioRENDC;
                            folioRENDC = xmldoc.CreateElement("folioRENDC");
                            System.Xml.XmlElement foliogralRENDC;
                            foliogralRENDC = xmldoc.CreateElement("foliogeneralRENDC");
                            System.Xml.XmlElement cantidadRENDC;
                            cantidadRENDC = xmldoc.CreateElement("cantidadRENDC");
                            System.Xml.XmlElement articuloRENDC;
                            articuloRENDC = xmldoc.CreateElement("articuloRENDC");
                            System.Xml.XmlElement SustituidoRENDC;
                            SustituidoRENDC = xmldoc.CreateElement("sustituidoRENDC");
                            System.Xml.XmlElement UnidadRENDC;
                            UnidadRENDC = xmldoc.CreateElement("unidadRENDC");
                            System.Xml.XmlElement precioventaRENDC;
                            precioventaRENDC = xmldoc.CreateElement("precio_ventaRENDC");
                            System.Xml.XmlElement equivalenciaRENDC;
                            equivalenciaRENDC = xmldoc.CreateElement("equivalenciaRENDC");
                            System.Xml.XmlElement costoventaRENDC;
                            costoventaRENDC = xmldoc.CreateElement("costo_de_ventaRENDC");
                            System.Xml.XmlElement movimientoRENDC;
                            movimientoRENDC = xmldoc.CreateElement("movimientoRENDC");
                            System.Xml.XmlElement importeExeRENDC;
                            importeExeRENDC = xmldoc.CreateElement("importe_exentoRENDC");
                            System.Xml.XmlElement precioNetoRENDC;
                            precioNetoRENDC = xmldoc.CreateElement("precio_netoRENDC");
                            System.Xml.XmlElement CImptoRENDC;
                            CImptoRENDC = xmldoc.CreateElement("codigo_impto1RENDC");
                            System.Xml.XmlElement C2ImptoRENDC;
                            C2ImptoRENDC = xmldoc.CreateElement("codigo_impto2RENDC");
                            System.Xml.XmlElement P1ImptoRENDC;
                            P1ImptoRENDC = xmldoc.CreateElement("porcentaje_impto1RENDC");
                            System.Xml.XmlElement P2ImptoRENDC;
                            P2ImptoRENDC = xmldoc.CreateElement("porcentaje_impto2RENDC");
                            System.Xml.XmlElement Impto1RENDC;
                            Impto1RENDC = xmldoc.CreateElement("importe_impto1RENDC");
                            System.Xml.XmlElement Impto2RENDC;
                            Impto2RENDC = xmldoc.CreateElement("importe_impto2RENDC");

                            PartidasDC.AppendChild(folioRENDC);
                            PartidasDC.AppendChild(foliogralRENDC);
                            PartidasDC.AppendChild(cantidadRENDC);
                            PartidasDC.AppendChild(articuloRENDC);
                            PartidasDC.AppendChild(SustituidoRENDC);
                            PartidasDC.AppendChild(UnidadRENDC);
                            PartidasDC.AppendChild(precioventaRENDC);
                            PartidasDC.AppendChild(equivalenciaRENDC);
                            PartidasDC.AppendChild(costoventaRENDC);
                            PartidasDC.AppendChild(movimientoRENDC);
                            PartidasDC.AppendChild(importeExeRENDC);
                            PartidasDC.AppendChild(precioNetoRENDC);
                            PartidasDC.AppendChild(CImptoRENDC);
                            PartidasDC.AppendChild(C2ImptoRENDC);
                            PartidasDC.AppendChild(P1ImptoRENDC);
                            PartidasDC.AppendChild(P2ImptoRENDC);
                            PartidasDC.AppendChild(Impto1RENDC);
                            PartidasDC.AppendChild(Impto2RENDC);

                            folioRENDC.InnerText = RenDevoluciones.Rows[RD]["FOL_DEV"].ToString();
                            foliogralRENDC.InnerText = RenDevoluciones.Rows[RD]["FOL_GRL"].ToString();
                            cantidadRENDC.InnerText = RenDevoluciones.Rows[RD]["CAN_DEV"].ToString();
                            articuloRENDC.InnerText = RenDevoluciones.Rows[RD]["COD1_ART"].ToString();
                            // sustituidoRENDC carries SUS1_ART next to the returned article
                            // COD1_ART.
                            SustituidoRENDC.InnerText = RenDevoluciones.Rows[RD]["SUS1_ART"].ToString();
                            UnidadRENDC.InnerText = RenDevoluciones.Rows[RD]["COD_UND"].ToString();
                            precioventaRENDC.InnerText = RenDevoluciones.Rows[RD]["PCIO_ART"].ToString();
                            equivalenciaRENDC.InnerText = RenDevoluciones.Rows[RD]["EQV_UND"].ToString();
                            costoventaRENDC.InnerText = RenDevoluciones.Rows[RD]["COS_ART"].ToString();
                            movimientoRENDC.InnerText = RenDevoluciones.Rows[RD]["NUM_MOV"].ToString();
                            importeExeRENDC.InnerText = RenDevoluciones.Rows[RD]["IMPTO_IMP"].ToString();
                            precioNetoRENDC.InnerText = RenDevoluciones.Rows[RD]["PCIO_NETO"].ToString();
                            CImptoRENDC.InnerText = RenDevoluciones.Rows[RD]["COD1_IMP"].ToString();
                            C2ImptoRENDC.InnerText = RenDevoluciones.Rows[RD]["COD2_IMP"].ToString();
                            P1ImptoRENDC.InnerText = RenDevoluciones.Rows[RD]["IMP1_ART"].ToString();
                            P2ImptoRENDC.InnerText = RenDevoluciones.Rows[RD]["IMP2_ART"].ToString();
                            Impto1RENDC.InnerText = RenDevoluciones.Rows[RD]["IMP1_REG"].ToString();
                            Impto2RENDC.InnerText = RenDevoluciones.Rows[RD]["IMP2_REG"].ToString();
                        }
                    }
                }


                //Datios de la Version
                System.Xml.XmlElement DatosVersion;
                // DatosVersion is appended once, after all sections, whether or not any section
                // was enabled. A package with no transactions still carries version and origin
                // data.
                DatosVersion = xmldoc.CreateElement("DatosVersion");
                objNodo.AppendChild(DatosVersion);
                //Creo los nuevos columnas que llevara el XML
                System.Xml.XmlElement version;
                version = xmldoc.CreateElement("version");
                System.Xml.XmlElement rfc;
                // The element is named SAP but is filled below from RFC3_EMP of tblEmpresa. The
                // variable is called rfc.
                rfc = xmldoc.CreateElement("SAP");
                System.Xml.XmlElement sucursal_;
                sucursal_ = xmldoc.CreateElement("dependencia");
                System.Xml.XmlElement ipPublic;
                ipPublic = xmldoc.CreateElement("ip");
                System.Xml.XmlElement Administrador;
                Administrador = xmldoc.CreateElement("basedatosGB");
                System.Xml.XmlElement Dependencia_;
                Dependencia_ = xmldoc.CreateElement("basedatosDP");
                //Agrego las columnas
                DatosVersion.AppendChild(version);
                // Output order is version, dependencia, SAP, ip, basedatosGB, basedatosDP, which
                // differs from the order of creation above.
                DatosVersion.AppendChild(sucursal_);
                DatosVersion.AppendChild(rfc);
                DatosVersion.AppendChild(ipPublic);
                DatosVersion.AppendChild(Administrador);
                DatosVersion.AppendChild(Dependencia_);

                // All rows of tblversion are read, so the branch below can tell a single-row table
                // from any other count.
                DataTable dtversion = ComponentesNetGeneral.ObtieneDatosParaDataTable("SELECT * FROM tblversion;", conexionlectura);

                // With exactly one version row, its VER is used directly and the table is left as
                // it is.
                if (dtversion.Rows.Count == 1)
                {
                    version.InnerText = dtversion.Rows[0]["VER"].ToString();
                    rfc.InnerText = ComponentesNetGeneral.BuscaRegistroConVariasCondiciones("SELECT RFC3_EMP FROM tblEmpresa;", conexionlectura);
                }
                else
                {
                    // Otherwise the highest VER is taken: rows with 3 and 5 give 5.
                    string verxml = ComponentesNetGeneral.BuscaRegistroConVariasCondiciones("SELECT MAX(VER) FROM tblversion;", conexionlectura);
                    version.InnerText = verxml;
                    rfc.InnerText = ComponentesNetGeneral.BuscaRegistroConVariasCondiciones("SELECT RFC3_EMP FROM tblEmpresa;", conexionlectura);
                    // Every other version row is deleted through the read connection, so a later
                    // run finds one row and takes the branch above. The value is placed in the
                    // statement unquoted, so the comparison reads VER <> 5 in the example.
                    ComponentesNetGeneral.FunicionEjecucion("DELETE FROM tblversion WHERE VER <> " + verxml, conexionlectura);
                }
                // dependencia takes COD_SUCU from tblparametrosgenerales, a different table from
                // the one that gave the branch code in the file name.
                sucursal_.InnerText = ComponentesNetGeneral.BuscaRegistroConVariasCondiciones("SELECT COD_SUCU FROM tblparametrosgenerales;", conexionlectura);

                // Any exception from ipPublica is caught and leaves ip empty. The package is still
                // built and sent without an address.
                try
                {
                    ipPublic.InnerText = ipPublica();
                }
                catch
                {
                    ipPublic.InnerText = "";
                }


                // basedatosGB holds the name of the database behind the read connection.
                Administrador.InnerText = DP_Consulta.nombreBaseDatos(conexionlectura);
                // basedatosDP holds the name of the database behind DP_General.conexionGlobal.
                Dependencia_.InnerText = DP_Consulta.nombreBaseDatos(DP_General.conexionGlobal);
//

                FrmMensaje.valor = 6;
                // Stage 6: delfin6 is lowered, so every delfin flag raised in this method is now
                // false.
                FrmMensaje.delfin6 = false;

                DP_General.vista6 = true;
                // The last form is shown and closed straight away, with valor already set to 6.
                mensajeCaja.Show();
                mensajeCaja.Close();


                // All six palomita flags are lowered after the document is complete and before it
                // is saved, so none stays raised after this call.
                DP_General.palomita = false;
                DP_General.palomita2 = false;
                DP_General.palomita3 = false;
                DP_General.palomita4 = false;
                DP_General.palomita5 = false;
                DP_General.palomita6 = false;

                // All six vista flags are lowered at the same point, including vista6, which was
                // raised just above.
                DP_General.vista = false;
                DP_General.vista2 = false;
                DP_General.vista3 = false;
                DP_General.vista4 = false;
                DP_General.vista5 = false;
                DP_General.vista6 = false;

                //Grabo el xml
                xmldoc.Save(rutaArchivo);

                // The document was just saved over the skeleton file. The package name is the path
                // without its last four characters, that is without .xml. Only the first slot of
                // this five-slot array is used.
                string[] xFileName = new string[5];
                xFileName[0] = rutaArchivo.Substring(0, rutaArchivo.Length - 4);
                // Splitting on backslash keeps the last piece as the base name.
                // C:\Paquetes\01_Centro_yyyyMMdd_HHmmss gives 01_Centro_yyyyMMdd_HHmmss.
                string[] xFileName01 = xFileName[0].Split(System.Convert.ToChar("\\"));
                // The company number goes through Convert.ToInt32, so only a number is placed in
                // the query. This call is outside the try block below, so an exception here leaves
                // the saved XML on disk with no zip and no log row.
                string IP = ComponentesNetGeneral.CuentaRegistrosOLE("SELECT CONX_DP FROM tblEmpresas WHERE NUM_EMP = "+System.Convert.ToInt32( DP_General.idEmpresa)+"", DP_General.conexionD);
                
                fechaActual = DateTime.Now;
                // The date is read again, so FechaPaquete can differ from the date in the file
                // name when a run crosses midnight.
                string FechaPaquete = fechaActual.ToString("yyyyMMdd");

                // Nombre_Paquete is the base name used for the zip, both log rows and the final
                // status update.
                String Nombre_Paquete = xFileName01[xFileName01.Length - 1];
                // Compresses the XML in the package folder. The upload later reads
                // ruta\Nombre_Paquete.zip, so that is the file this call has to produce.
                ComponentesNetGeneral.ComprimeArchivo(ruta, archivo, Nombre_Paquete);

                // Only the zip remains in the folder afterwards. If compression throws, this line
                // is never reached and the XML stays.
                System.IO.File.Delete(rutaArchivo);

                // The local log row is built from nine fragments joined by string.Concat: VALUES
                // ('01_Centro_….zip', 'yyyyMMdd', 'DSN=<Cnx_Administrador>', 0, '<principal
                // branch>'). It is written before the upload so the later UPDATE to 1 or -1 has a
                // row to change.
                string[] xConsulta = new string[9];
                xConsulta[0] = "INSERT INTO tbldp_paquetes(Nombre_Paquete, Fecha, Conexion, Envio_Recep, Sucursal) VALUES ('";
                xConsulta[1] = EscapaValorSql(xFileName01[xFileName01.Length - 1]);
                xConsulta[2] = ".zip', '";
                xConsulta[3] = FechaPaquete;
                xConsulta[4] = "', 'DSN=";
                // The DSN text comes from configuration and is escaped like the other quoted
                // values.
                xConsulta[5] = EscapaValorSql(DP_Consulta.consulta("SELECT Cnx_Administrador FROM tbldp_config"));
                xConsulta[6] = "', 0, '";
                xConsulta[7] = EscapaValorSql(ComponentesNetGeneral.BuscaRegistroConVariasCondiciones("SELECT COD_SUCU FROM tblsucursales WHERE ES_PRINCIPAL <> 0", conexionlectura));
                xConsulta[8] = "')";

                // This insert runs outside the try block, so a failure here stops the method
                // before any upload is attempted.
                DP_Guarda.GuardaCambios(string.Concat(xConsulta));
                
               // paso records the last stage reached, so the error message shows where the upload
               // sequence stopped.
               int paso = 0;
                try
                {
                    
                    // Stage 1 covers reading the web-service address from configuration.
                    paso = 1;

                    url = DP_Consulta.consulta("SELECT Cnx_WebService FROM tbldp_config");

                    // The service client's Url is replaced by the configured address before each
                    // upload, so a changed Cnx_WebService takes effect on the next run.
                    obtiene.Url = url;
                    paso = 2;
                    // The zip is read from ruta plus a backslash and sent under its own file name.
                    // If this throws, the message starts with 2, and none of the steps below run.
                    obtiene.UploadFile(transferencia.ReadBinaryFile(ruta + "\\", Nombre_Paquete + ".zip"), Nombre_Paquete + ".zip");
                    paso = 3;
                    // Runs only after the upload returns. It receives the DataTables read earlier
                    // in this call, so rows added to the database during the run are not among
                    // them.
                    DP_Guarda.CambiaEstadoDeEnvio(DatosGeneralesNV, DatosGeneralesFact, DatosGeneralesPedido, OperacionesDeCaja, Cartera, DatosGeneralesAlmacen, Devoluciones);
                    paso = 4;
                    // A second log row of eleven fragments is built for the administrator side; it
                    // reuses the same package name and date.
                    xConsulta = new string[11];
                    xConsulta[0] = "INSERT INTO tblac_paquetes(Nombre_Paquete, Fecha, Conexion, Envio_Recep, Sucursal, Fecha_Crea, Carga, Tam_Bytes, Fecha_Procesa) VALUES ('";
                    xConsulta[1] = EscapaValorSql(xFileName01[xFileName01.Length - 1]);
                    xConsulta[2] = ".zip', '";
                    xConsulta[3] = FechaPaquete;
                    xConsulta[4] = "', '";
                    // The Conexion column here gets the CONX_DP value read from tblEmpresas, not
                    // the DSN written in the local log.
                    xConsulta[5] = EscapaValorSql(IP);
                    // Envio_Recep gets the fixed value 2 in this table, while the local row was
                    // written with 0.
                    xConsulta[6] = "', 2, '";
                    xConsulta[7] = EscapaValorSql(ComponentesNetGeneral.BuscaRegistroConVariasCondiciones("SELECT COD_SUCU FROM tblsucursales WHERE ES_PRINCIPAL <> 0",conexionlectura));
                    xConsulta[8] = "','";                    
                    xConsulta[9] = FechaPaquete;
                    // Fecha_Crea repeats FechaPaquete. Carga, Tam_Bytes and Fecha_Procesa close
                    // the statement with fixed literals.
                    xConsulta[10] = "',  1, 0, '19000101');";
                    // This row goes through DP_Guarda's administrator call, using the
                    // administrator connection assigned near the start.
                    DP_Guarda.GuardaPaqueteEnAdministrador(string.Concat(xConsulta));
                    paso = 5;
                    // Success: the local log row for this zip is set to Envio_Recep 1.
                    DP_Guarda.GuardaCambios("UPDATE tbldp_paquetes SET Envio_Recep = 1 WHERE Nombre_Paquete ='" + EscapaValorSql(Nombre_Paquete) + ".zip'");
                }
                catch (Exception ex)
                {
                    // On any failure the local row is set to -1. When paso is 4 or 5,
                    // CambiaEstadoDeEnvio has already run even though the row is marked -1.
                    DP_Guarda.GuardaCambios("UPDATE tbldp_paquetes SET Envio_Recep = -1 WHERE Nombre_Paquete ='" + EscapaValorSql(Nombre_Paquete) + ".zip'");
                    // The message starts with the stage number, then the exception message and its
                    // inner exception, for example 2 -- followed by the upload error. The method
                    // then returns normally and the zip stays in the folder.
                    MessageBox.Show(paso + " -- " + System.Environment.NewLine + ex.Message + "-----" + ex.InnerException);
                }
            }
        }

        //Duplica las comillas simples para poder usar el valor dentro de una cadena SQL
        private static string EscapaValorSql(string valor)
        {
            // Doubles every single quote so the value can sit inside a quoted SQL literal: AB'C
            // becomes AB''C. A null value gives an empty string, so a null key produces an empty
            // literal ('') in the query.
            return valor == null ? "" : valor.Replace("'", "''");
        }
        #endregion
    }

    
}
