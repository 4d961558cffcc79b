/*
 * Builds one XML transaction package for a date range, then compresses, logs and uploads it.
 * crear1 reads configuration and company data, writes a file that holds only an empty root
 * element, and loads it into an XmlDocument. It then appends one subtree per header row for each
 * enabled section: sales notes, invoices, orders, cash operations, receivables, warehouse moves
 * and customer returns, most with detail rows fetched per header key. A DatosVersion block closes
 * the tree before it is saved and zipped, and the XML is deleted. The package is logged in
 * tbldp_paquetes and sent to the configured web service; static flags on FrmMensaje and DP_General
 * track each stage and are cleared at the end.
 */
using System;
using System.Text;
using System.Data;
using System.Windows.Forms;
using System.Xml;
using System.IO;
using System.Xml.XPath;

using EvsaNor;
using PSRegistros; 


namespace IxtaLia
{
    partial class DP_CreaXML
    {
        #region Etapa 1
        /// <summary>
        /// fecha1 and fecha2 bound the date column of each section query through SQL BETWEEN, which
        /// includes both ends; their quotes are doubled by EscapaSql first. movimientos is placed
        /// into the SQL text unchanged right after ENVIADO BETWEEN, so it must carry both bounds
        /// joined by AND: passing "0 AND 0" gives ENVIADO BETWEEN 0 AND 0. Nothing is returned. The
        /// results are the zip file, the log rows and the static tables filled here, which the end
        /// of the method hands to DP_Guarda.
        /// </summary>
        public static void crear1(String fecha1, String fecha2, String movimientos)
        {
            // Both connections are fetched again on each call. conexionlectura is a static field,
            // and the header, detail and version reads below go through it. The configuration
            // reads through DP_Consulta.consulta and the warehouse override read do not use it.
            conexionlectura = DP_General.ConexiondeLecturaBD();
            // The administrator connection is stored in a static field of DP_Guarda here. This way
            // it is already assigned when the DP_Guarda calls at the end of the method run.
            DP_Guarda.conexionadministrador = DP_General.ConexiondeAdministrador();

            // cuenta holds the header row count of the current section, and i walks it. j walks
            // the detail rows, whose count is kept in the static field cuenta1 rather than in a
            // local. The same three variables are reused by every section, and each loop restarts
            // its index at 0.
            Int32 cuenta, i, j; //contador.

            // doc is never filled directly. xmlDoc is pointed at this same instance below, and
            // Load then replaces its content with the stub file written by xw.
            XmlDocument doc = new XmlDocument();//variable que va a guardar y finalmente crear el archivo xml.

            // Buscar En Tabla Dependencia Sania El Nombre De Ruta Para Guardar Xml
            String test = DP_Consulta.consulta("SELECT Ruta_Paquetes FROM tbldp_config");
            // The configured folder may be stored with forward slashes. Replacing them with
            // backslashes lets it be joined with a backslash below, so "dir/sub" becomes
            // "dir\sub". ruta is a static field and is read again by the compression and upload
            // steps.
            ruta = ComponentesNetGeneral.ReemplazarCadena(test, "/", "\\");

            //Busca El Nombre De La Empresa Para Agregarlo Al Nombre Del Archivo Xml.
            nombreEmpresa = "";
            // nombreEmpresa, a static field, is built from the code of the branch whose
            // ES_PRINCIPAL is nonzero, an underscore, and the name of company 1. With branch "S1"
            // and name "Norte" it becomes "S1_Norte".
            nombreEmpresa = ComponentesNetGeneral.BuscaRegistroConVariasCondiciones("SELECT COD_SUCU FROM tblsucursales WHERE ES_PRINCIPAL<> 0", conexionlectura);
            // The company name goes into the file name unchanged. A character that Windows does
            // not allow in file names would therefore make creating the file at nombre2 throw.
            nombreEmpresa = nombreEmpresa + "_" + ComponentesNetGeneral.BuscaRegistroConVariasCondiciones("SELECT NOM_EMP FROM tblempresa WHERE COD_EMPRESA=1;", conexionlectura);
            
            String prefijoArchivo = nombreEmpresa;
            String guionBajo = "_";
            // The timestamp has eight date digits, an underscore and six time digits. Two runs get
            // different file names unless they start within the same second.
            String fecha = DateTime.Now.ToString("yyyyMMdd_HHmmss");
            // nombre is the bare file name, for example "S1_Norte_" followed by the timestamp and
            // ".xml". It is later handed to ComprimeArchivo together with ruta.
            String nombre = prefijoArchivo + guionBajo + fecha + ".xml";
            String nombre2;
            // nombre2 is the full path used to write the stub, reload it, save the final document
            // and delete it. ruta already uses backslashes, so this second replacement leaves it
            // unchanged; a ruta of "dir\sub" gives "dir\sub\" plus nombre.
            nombre2 = ComponentesNetGeneral.ReemplazarCadena(ruta, "/", "\\") + "\\" + nombre;


            //Avances
            FrmMensaje formaAvance1 = new FrmMensaje();
            // There is one progress form per stage. Each is shown just before its section and
            // closed right after it, with FrmMensaje.valor set to the stage index 0 to 5
            // beforehand; formaUltimo is used with valor 6.
            FrmMensaje formaAvance2 = new FrmMensaje();
            FrmMensaje formaAvance3 = new FrmMensaje();
            FrmMensaje formaAvance4 = new FrmMensaje();
            FrmMensaje formaAvance5 = new FrmMensaje();
            FrmMensaje formaAvance6 = new FrmMensaje();
            // formaUltimo is shown and closed at once near the end, after the last stage flag is
            // cleared and vista6 is raised.
            FrmMensaje formaUltimo = new FrmMensaje();
            //---------------


            //      ****       Notas d eVenta *****      //
            DatosGeneralesNV = ComponentesNetGeneral.ObtieneDatosParaDataTable("SELECT * FROM tblgralventas WHERE (ENVIADO BETWEEN " + movimientos + ") AND (FEC_REG BETWEEN '" + EscapaSql(fecha1) + "' AND '" + EscapaSql(fecha2) + "')", conexionlectura);

            //*******************************************************************************************//
            #region Generacion Archivo Ventas
            XmlTextWriter xw = new XmlTextWriter(nombre2, System.Text.Encoding.UTF8);
            // The writer creates the file at nombre2 in UTF-8, replacing any file of that name.
            // Indentation applies only to what this writer emits.
            xw.Formatting = Formatting.Indented;
            // The declaration is written by hand as a processing instruction named xml.
            // XmlDocument.Load reads it back as the document's declaration node, so it is written
            // out again by the final Save.
            xw.WriteProcessingInstruction("xml", "version='1.0' encoding='UTF-8'");

            //elemerto raiz
            xw.WriteStartElement("Estructura_del_Paquete_de_Transacciones");

            // Closing the XmlTextWriter ends the root element that is still open. The file then
            // holds the declaration and an empty Estructura_del_Paquete_de_Transacciones element,
            // which is a well-formed document that Load can read. Without the close, the file
            // would still be held by the writer and incomplete.
            xw.Close();

            System.Xml.XmlDocument xmlDoc = new XmlDocument();
            // From here on, xmlDoc and doc refer to the same object, and the XmlDocument created
            // on the line above is no longer referenced.
            xmlDoc = doc;
            // Loading the stub gives the DOM a document element to hang every section under. The
            // file on disk stays a stub until Save is called near the end.
            xmlDoc.Load(nombre2);

            // raiz is the parent of every top-level element appended below. The sections come in
            // this order: sales notes, invoices, orders, cash operations, receivables, warehouse
            // moves and returns, and DatosVersion comes last. Each header row adds one child.
            XmlNode raiz = xmlDoc.DocumentElement; //Indicar raiz del XML-> obtiene raiz del DOC

            // valor 0 and delfin true describe the first stage to FrmMensaje before formaAvance1
            // is shown. Each later stage clears the previous delfin flag and raises its own, from
            // delfin2 to delfin6.
            FrmMensaje.valor = 0;
            FrmMensaje.delfin = true;
            // Show is modeless, so the export continues on the same thread while the form is open.
            // The form is closed once the section has finished.
            formaAvance1.Show();
            // A section runs only when its configuration value is exactly the string "1". "0", an
            // empty result or any other text skips it and leaves its palomita flag unset.
            // DatosGeneralesNV was read before this check, so the sales headers are fetched even
            // when sales export is off.
            if (DP_Consulta.consulta("SELECT ENVIAR_NVE FROM tbldp_config") == "1")
            {
                // Each tblgralventas row that matches the ENVIADO range and the inclusive FEC_REG
                // range becomes one Nota_de_Venta. Three matching rows give three sibling
                // Nota_de_Venta elements under raiz.
                cuenta = DatosGeneralesNV.Rows.Count;
                for (i = 0; i < cuenta; i++)
                {
                    // The note element is attached to raiz before its children are built. Its
                    // header block, lines, payments and survey answers are then added under
                    // raizNV, which is already in the tree.
                    XmlElement raizNV = xmlDoc.CreateElement("Nota_de_Venta");
                    raiz.AppendChild(raizNV);
                    //Raiz Datos Generales DCC
                    XmlElement datosGenDCNV = xmlDoc.CreateElement("Datos_Generales_NV");
                    // Datos_Generales_NV is appended first, so it is the first child of each
                    // Nota_de_Venta and comes before any Partidas_NV, Pagos_NV or Respuestas_NV.
                    raizNV.AppendChild(datosGenDCNV);

                    // These elements are only created here. Their position in the output is fixed
                    // by the AppendChild calls that follow, not by the order in which they are
                    // created.
                    XmlElement tipoMovDCNV = xmlDoc.CreateElement("tipo_de_movimiento");
                    XmlElement folioNV = xmlDoc.CreateElement("folioNV");
                    XmlElement folio_generalNV = xmlDoc.CreateElement("folio_general");
                    XmlElement TIPNV = xmlDoc.CreateElement("TIP");
                    XmlElement clienteNV = xmlDoc.CreateElement("clienteNV");
                    XmlElement fechaNV = xmlDoc.CreateElement("fechaNV");
                    XmlElement fecharegistroNV = xmlDoc.CreateElement("fecharegistroNV");
                    XmlElement horaNV = xmlDoc.CreateElement("horaNV");
                    XmlElement cajaNV = xmlDoc.CreateElement("caja");
                    XmlElement turnoNV = xmlDoc.CreateElement("turno");
                    XmlElement subtotalNV = xmlDoc.CreateElement("subtotalNV");
                    XmlElement impuestoNV = xmlDoc.CreateElement("impuestoNV");
                    XmlElement importe_exentoNV = xmlDoc.CreateElement("importe_exentoNV");
                    XmlElement totalNV = xmlDoc.CreateElement("totalNV");
                    XmlElement total_pagadoNV = xmlDoc.CreateElement("total_pagadoNV");
                    XmlElement saldoNV = xmlDoc.CreateElement("saldoNV");
                    XmlElement impuesto_integradoNV = xmlDoc.CreateElement("impuesto_integradoNV");
                    XmlElement estatusNV = xmlDoc.CreateElement("estatusNV");
                    XmlElement folio_liqNV = xmlDoc.CreateElement("folio_liqNV");
                    XmlElement notasNV = xmlDoc.CreateElement("notasNV");
                    XmlElement usuarioNV = xmlDoc.CreateElement("usuarioNV");
                    XmlElement descuentoNV = xmlDoc.CreateElement("descuentoNV");
                    XmlElement cargosNV = xmlDoc.CreateElement("cargosNV");
                    XmlElement plazoNV = xmlDoc.CreateElement("plazoNV");
                    XmlElement vencimientoNV = xmlDoc.CreateElement("vencimientoNV");
                    XmlElement sucursalNV = xmlDoc.CreateElement("sucursalNV");
                    XmlElement contabilizadaNV = xmlDoc.CreateElement("contabilizadaNV");
                    XmlElement creditoNV = xmlDoc.CreateElement("creditoNV");
                    XmlElement importe_creditoNV = xmlDoc.CreateElement("importe_creditoNV");
                    XmlElement mesaNV = xmlDoc.CreateElement("mesaNV");
                    XmlElement empresaNV = xmlDoc.CreateElement("empresaNV");
                    XmlElement destino = xmlDoc.CreateElement("destino");
                    XmlElement entregaNV = xmlDoc.CreateElement("entrega");

                    // The order of the AppendChild calls is the order in the output. TIP is
                    // created third but appended after total_pagadoNV, so it comes fifteenth among
                    // the header children, between total_pagadoNV and saldoNV.
                    datosGenDCNV.AppendChild(tipoMovDCNV);
                    datosGenDCNV.AppendChild(folioNV);
                    datosGenDCNV.AppendChild(folio_generalNV);
                    datosGenDCNV.AppendChild(clienteNV);
                    datosGenDCNV.AppendChild(fechaNV);
                    datosGenDCNV.AppendChild(fecharegistroNV);
                    datosGenDCNV.AppendChild(horaNV);
                    datosGenDCNV.AppendChild(cajaNV);
                    datosGenDCNV.AppendChild(turnoNV);
                    datosGenDCNV.AppendChild(subtotalNV);
                    datosGenDCNV.AppendChild(impuestoNV);
                    datosGenDCNV.AppendChild(importe_exentoNV);
                    datosGenDCNV.AppendChild(totalNV);
                    datosGenDCNV.AppendChild(total_pagadoNV);
                    datosGenDCNV.AppendChild(TIPNV);
                    datosGenDCNV.AppendChild(saldoNV);
                    datosGenDCNV.AppendChild(impuesto_integradoNV);
                    datosGenDCNV.AppendChild(estatusNV);
                    datosGenDCNV.AppendChild(folio_liqNV);
                    datosGenDCNV.AppendChild(notasNV);
                    datosGenDCNV.AppendChild(usuarioNV);
                    datosGenDCNV.AppendChild(descuentoNV);
                    datosGenDCNV.AppendChild(cargosNV);
                    datosGenDCNV.AppendChild(plazoNV);
                    datosGenDCNV.AppendChild(vencimientoNV);
                    datosGenDCNV.AppendChild(sucursalNV);
                    datosGenDCNV.AppendChild(contabilizadaNV);
                    datosGenDCNV.AppendChild(creditoNV);
                    datosGenDCNV.AppendChild(importe_creditoNV);
                    datosGenDCNV.AppendChild(mesaNV);
                    datosGenDCNV.AppendChild(empresaNV);
                    datosGenDCNV.AppendChild(destino);
                    datosGenDCNV.AppendChild(entregaNV);

                    // Each section writes a fixed literal in tipo_de_movimiento: "1" here, "0" for
                    // invoices, "2" for orders, "9" for cash operations, "3" for receivables, "4"
                    // for warehouse moves, and "1" again for returns.
                    tipoMovDCNV.InnerText = "1";
                    // InnerText is set after the element is appended, which works because the
                    // element is the same object already in the tree. DataRow.ToString on a DBNull
                    // value gives an empty string, so a null column becomes an empty element. A
                    // column name missing from the result makes the indexer throw
                    // ArgumentException, which stops the method before the document is saved.
                    folioNV.InnerText = DatosGeneralesNV.Rows[i]["REF_DOC"].ToString();
                    folio_generalNV.InnerText = DatosGeneralesNV.Rows[i]["FOL_GRL"].ToString();
                    TIPNV.InnerText = DatosGeneralesNV.Rows[i]["TOTAL_TIP"].ToString();
                    clienteNV.InnerText = DatosGeneralesNV.Rows[i]["COD_CLI"].ToString();
                    // Dates and numbers are turned into text with the current culture's default
                    // format. The text written for FEC_DOC, SUB_DOC or TOT_DOC therefore depends
                    // on the regional settings of the machine that runs the export.
                    fechaNV.InnerText = DatosGeneralesNV.Rows[i]["FEC_DOC"].ToString();
                    fecharegistroNV.InnerText = DatosGeneralesNV.Rows[i]["FEC_REG"].ToString();
                    horaNV.InnerText = DatosGeneralesNV.Rows[i]["HORA_REG"].ToString();
                    cajaNV.InnerText = DatosGeneralesNV.Rows[i]["CAJA_DOC"].ToString();
                    turnoNV.InnerText = DatosGeneralesNV.Rows[i]["CAJA_TUR"].ToString();
                    subtotalNV.InnerText = DatosGeneralesNV.Rows[i]["SUB_DOC"].ToString(); 
                    impuestoNV.InnerText = DatosGeneralesNV.Rows[i]["IVA_DOC"].ToString();
                    importe_exentoNV.InnerText = DatosGeneralesNV.Rows[i]["IMPTO_IMPTOT"].ToString();
                    totalNV.InnerText = DatosGeneralesNV.Rows[i]["TOT_DOC"].ToString();
                    total_pagadoNV.InnerText = DatosGeneralesNV.Rows[i]["TOT_PAG"].ToString();
                    saldoNV.InnerText = DatosGeneralesNV.Rows[i]["SAL_DOC"].ToString();
                    impuesto_integradoNV.InnerText = DatosGeneralesNV.Rows[i]["IMPTO_INT"].ToString();
                    estatusNV.InnerText = DatosGeneralesNV.Rows[i]["STS_DOC"].ToString();
                    folio_liqNV.InnerText = DatosGeneralesNV.Rows[i]["FOL_LIQ"].ToString();
                    notasNV.InnerText = DatosGeneralesNV.Rows[i]["NOTA"].ToString();
                    usuarioNV.InnerText = DatosGeneralesNV.Rows[i]["COD_USU"].ToString();
                    descuentoNV.InnerText = DatosGeneralesNV.Rows[i]["DES_CLI"].ToString();
                    cargosNV.InnerText = DatosGeneralesNV.Rows[i]["CAR1_VEN"].ToString();
                    plazoNV.InnerText = DatosGeneralesNV.Rows[i]["PLA_PAG"].ToString();
                    vencimientoNV.InnerText = DatosGeneralesNV.Rows[i]["FEC_VENC"].ToString(); 
                    sucursalNV.InnerText = DatosGeneralesNV.Rows[i]["COD_SUCU"].ToString();
                    contabilizadaNV.InnerText = DatosGeneralesNV.Rows[i]["CONTAB"].ToString();
                    creditoNV.InnerText = DatosGeneralesNV.Rows[i]["CREDITO"].ToString();
                    importe_creditoNV.InnerText = DatosGeneralesNV.Rows[i]["IMPORTE_CRED"].ToString();
                    mesaNV.InnerText = DatosGeneralesNV.Rows[i]["COD_MESA"].ToString();
                    empresaNV.InnerText = DatosGeneralesNV.Rows[i]["COD_EMPRESA"].ToString();
                    destino.InnerText = DatosGeneralesNV.Rows[i]["DP_DESTINO"].ToString();
                    entregaNV.InnerText = DatosGeneralesNV.Rows[i]["DP_ENTREGA"].ToString();

                    // Lines are read with one query per note, keyed by REF_DOC. The key passes
                    // through EscapaSql and is quoted, so a folio such as "A'1" is sent as 'A''1'.
                    PartidasNV = ComponentesNetGeneral.ObtieneDatosParaDataTable("SELECT * FROM tblRenVentas WHERE REF_DOC ='" + EscapaSql(DatosGeneralesNV.Rows[i]["REF_DOC"].ToString()) + "'", conexionlectura);
                    // cuenta1 is overwritten by each detail query, so each loop reads it right
                    // after its own query and before the next query runs.
                    cuenta1 = PartidasNV.Rows.Count;
                    for (j = 0; j < cuenta1; j++)
                    {
                        // Each line row adds one Partidas_NV under the note, after
                        // Datos_Generales_NV and after any earlier lines. A note with no rows in
                        // tblRenVentas gets no Partidas_NV.
                        XmlElement raizPRNV = xmlDoc.CreateElement("Partidas_NV");
                        raizNV.AppendChild(raizPRNV);
                        XmlElement folioPRNV = xmlDoc.CreateElement("folio");
                        XmlElement articuloPRNV = xmlDoc.CreateElement("articulo");
                        XmlElement vendedorPRNV = xmlDoc.CreateElement("vendedor");
                        XmlElement almacenPRNV = xmlDoc.CreateElement("almacen");
                        XmlElement cantidadPRNV = xmlDoc.CreateElement("cantidad");
                        XmlElement unidadPRNV = xmlDoc.CreateElement("unidad");
                        XmlElement equivalenciaPRNV = xmlDoc.CreateElement("equivalencia");
                        XmlElement precio_catalogoPRNV = xmlDoc.CreateElement("precio_catalogo");
                        XmlElement precio_ventaPRNV = xmlDoc.CreateElement("precio_venta");
                        XmlElement monedaPRNV = xmlDoc.CreateElement("moneda");
                        XmlElement tipo_de_cambioPRNV = xmlDoc.CreateElement("tipo_de_cambio");
                        XmlElement porcentaje_desctoPRNV = xmlDoc.CreateElement("porcentaje_descto");
                        XmlElement descto_adicionalPRNV = xmlDoc.CreateElement("descto_adicional");
                        XmlElement codigo_impto1PRNV = xmlDoc.CreateElement("codigo_impto1");
                        XmlElement codigo_impto2PRNV = xmlDoc.CreateElement("codigo_impto2");
                        XmlElement importe_impto1PRNV = xmlDoc.CreateElement("importe_impto1");
                        XmlElement importe_impto2PRNV = xmlDoc.CreateElement("importe_impto2");
                        XmlElement porcentaje_impto1PRNV = xmlDoc.CreateElement("porcentaje_impto1");
                        XmlElement porcentaje_impto2PRNV = xmlDoc.CreateElement("porcentaje_impto2");
                        XmlElement importe_exentoPRNV = xmlDoc.CreateElement("importe_exento");
                        XmlElement devueltosPRNV = xmlDoc.CreateElement("devueltos");
                        XmlElement costo_de_ventaPRNV = xmlDoc.CreateElement("costo_de_venta");
                        XmlElement costo_pepsPRNV = xmlDoc.CreateElement("costo_peps");
                        XmlElement porcentaje_comisionPRNV = xmlDoc.CreateElement("porcentaje_comision");
                        XmlElement importe_sindescuentoPRNV = xmlDoc.CreateElement("importe_sindescuento");
                        XmlElement descuento_generalPRNV = xmlDoc.CreateElement("descuento_general");
                        XmlElement CLAVE_OFRPRNV = xmlDoc.CreateElement("CLAVE_OFR");
                        XmlElement NUM_RENPRNV = xmlDoc.CreateElement("NUM_REN");

                        // The line children come out in the same order as they are created in this
                        // block, from folio to NUM_REN.
                        raizPRNV.AppendChild(folioPRNV);
                        raizPRNV.AppendChild(articuloPRNV);
                        raizPRNV.AppendChild(vendedorPRNV);
                        raizPRNV.AppendChild(almacenPRNV);
                        raizPRNV.AppendChild(cantidadPRNV);
                        raizPRNV.AppendChild(unidadPRNV);
                        raizPRNV.AppendChild(equivalenciaPRNV);
                        raizPRNV.AppendChild(precio_catalogoPRNV);
                        raizPRNV.AppendChild(precio_ventaPRNV);
                        raizPRNV.AppendChild(monedaPRNV);
                        raizPRNV.AppendChild(tipo_de_cambioPRNV);
                        raizPRNV.AppendChild(porcentaje_desctoPRNV);
                        raizPRNV.AppendChild(descto_adicionalPRNV);
                        raizPRNV.AppendChild(codigo_impto1PRNV);
                        raizPRNV.AppendChild(codigo_impto2PRNV);
                        raizPRNV.AppendChild(importe_impto1PRNV);
                        raizPRNV.AppendChild(importe_impto2PRNV);
                        raizPRNV.AppendChild(porcentaje_impto1PRNV);
                        raizPRNV.AppendChild(porcentaje_impto2PRNV);
                        raizPRNV.AppendChild(importe_exentoPRNV);
                        raizPRNV.AppendChild(devueltosPRNV);
                        raizPRNV.AppendChild(costo_de_ventaPRNV);
                        raizPRNV.AppendChild(costo_pepsPRNV);
                        raizPRNV.AppendChild(porcentaje_comisionPRNV);
                        raizPRNV.AppendChild(importe_sindescuentoPRNV);
                        raizPRNV.AppendChild(descuento_generalPRNV);
                        raizPRNV.AppendChild(CLAVE_OFRPRNV);
                        raizPRNV.AppendChild(NUM_RENPRNV); 


                        // folio repeats the line's REF_DOC. Because of the WHERE clause, this
                        // always equals the parent note's folioNV.
                        folioPRNV.InnerText = PartidasNV.Rows[j]["REF_DOC"].ToString();
                        articuloPRNV.InnerText = PartidasNV.Rows[j]["COD1_ART"].ToString();
                        vendedorPRNV.InnerText = PartidasNV.Rows[j]["COD_VEN"].ToString();
                        almacenPRNV.InnerText = PartidasNV.Rows[j]["COD_ALM"].ToString();
                        cantidadPRNV.InnerText = PartidasNV.Rows[j]["CAN_ART"].ToString();
                        unidadPRNV.InnerText = PartidasNV.Rows[j]["COD_UND"].ToString();
                        equivalenciaPRNV.InnerText = PartidasNV.Rows[j]["EQV_UND"].ToString();
                        // Element names and column names differ: precio_catalogo takes PCIO_UNI,
                        // precio_venta takes PCIO_VEN, and importe_exento below takes IMPTO_IMP.
                        // These assignments are the only place where that mapping exists.
                        precio_catalogoPRNV.InnerText = PartidasNV.Rows[j]["PCIO_UNI"].ToString();
                        precio_ventaPRNV.InnerText = PartidasNV.Rows[j]["PCIO_VEN"].ToString();
                        monedaPRNV.InnerText = PartidasNV.Rows[j]["COD_MON"].ToString();
                        tipo_de_cambioPRNV.InnerText = PartidasNV.Rows[j]["TIP_CAM"].ToString();
                        porcentaje_desctoPRNV.InnerText = PartidasNV.Rows[j]["POR_DES"].ToString();
                        descto_adicionalPRNV.InnerText = PartidasNV.Rows[j]["DECTO_ADI"].ToString();
                        codigo_impto1PRNV.InnerText = PartidasNV.Rows[j]["COD1_IMP"].ToString();
                        codigo_impto2PRNV.InnerText = PartidasNV.Rows[j]["COD2_IMP"].ToString();
                        importe_impto1PRNV.InnerText = PartidasNV.Rows[j]["IMP1_REG"].ToString();
                        importe_impto2PRNV.InnerText = PartidasNV.Rows[j]["IMP2_REG"].ToString();
                        porcentaje_impto1PRNV.InnerText = PartidasNV.Rows[j]["IMP1_ART"].ToString();
                        porcentaje_impto2PRNV.InnerText = PartidasNV.Rows[j]["IMP2_ART"].ToString();
                        importe_exentoPRNV.InnerText = PartidasNV.Rows[j]["IMPTO_IMP"].ToString();
                        devueltosPRNV.InnerText = PartidasNV.Rows[j]["CAN_DEV"].ToString();
                        costo_de_ventaPRNV.InnerText = PartidasNV.Rows[j]["COS_VEN"].ToString();
                        costo_pepsPRNV.InnerText = PartidasNV.Rows[j]["COS_PEPS"].ToString();
                        porcentaje_comisionPRNV.InnerText = PartidasNV.Rows[j]["POR_COM"].ToString();
                        importe_sindescuentoPRNV.InnerText = PartidasNV.Rows[j]["IMP_SINDESC"].ToString();
                        descuento_generalPRNV.InnerText = PartidasNV.Rows[j]["DCTO_GRAL"].ToString();
                        CLAVE_OFRPRNV.InnerText = PartidasNV.Rows[j]["CLAVE_OFR"].ToString();
                        NUM_RENPRNV.InnerText = PartidasNV.Rows[j]["NUM_REN"].ToString(); 
                    }

                    // Payments come from tblAuxCaja matched only by REF_DOC, with no date or
                    // ENVIADO filter, so every cash row carrying the note's folio is included. The
                    // same table feeds the Operaciones_de_caja section, which filters by ENVIADO
                    // and FEC_DOC instead.
                    PagosNV = ComponentesNetGeneral.ObtieneDatosParaDataTable("SELECT * FROM tblAuxCaja WHERE REF_DOC ='" + EscapaSql(DatosGeneralesNV.Rows[i]["REF_DOC"].ToString()) + "'", conexionlectura);
                    cuenta1 = PagosNV.Rows.Count;
                    for (j = 0; j < cuenta1; j++)
                    {
                        // Each payment row adds one Pagos_NV. These come after all of the note's
                        // Partidas_NV because the line loop has already finished.
                        XmlElement raizPGNV = xmlDoc.CreateElement("Pagos_NV");
                        raizNV.AppendChild(raizPGNV);
                        XmlElement folioPGNV = xmlDoc.CreateElement("folio");
                        XmlElement folio_generalPGNV = xmlDoc.CreateElement("folio_general");
                        XmlElement referencia_generalPGNV = xmlDoc.CreateElement("referencia_general");
                        XmlElement referencia_adicionalPGNV = xmlDoc.CreateElement("referencia_adicional");
                        XmlElement conceptoPGNV = xmlDoc.CreateElement("concepto");
                        XmlElement concepto_de_cajaPGNV = xmlDoc.CreateElement("concepto_de_caja");
                        XmlElement concepto_generalPGNV = xmlDoc.CreateElement("concepto_general");
                        XmlElement cajaPGNV = xmlDoc.CreateElement("caja");
                        XmlElement turnoPGNV = xmlDoc.CreateElement("turno");
                        XmlElement usuarioPGNV = xmlDoc.CreateElement("usuario");
                        XmlElement autorizaPGNV = xmlDoc.CreateElement("autoriza");
                        XmlElement horaPGNV = xmlDoc.CreateElement("hora");
                        // The element name contains an accented letter. It is a valid XML name and
                        // is written in the UTF-8 encoding declared for the package.
                        XmlElement codigo_formaPGNV = xmlDoc.CreateElement("código_forma");
                        XmlElement importe_pagoPGNV = xmlDoc.CreateElement("importe_pago");
                        XmlElement moneda_pagoPGNV = xmlDoc.CreateElement("moneda_pago");
                        XmlElement tipo_de_cambioPGNV = xmlDoc.CreateElement("tipo_de_cambio");
                        XmlElement importe_pago_MNPGNV = xmlDoc.CreateElement("importe_pago_MN");
                        XmlElement porcentaje_cargoPGNV = xmlDoc.CreateElement("porcentaje_cargo");
                        XmlElement importe_cargoPGNV = xmlDoc.CreateElement("importe_cargo");
                        XmlElement referencia_pagoPGNV = xmlDoc.CreateElement("referencia_pago");
                        XmlElement saldoPGNV = xmlDoc.CreateElement("saldo");
                        XmlElement moneda_cambioPGNV = xmlDoc.CreateElement("moneda_cambio");
                        XmlElement importe_cambioPGNV = xmlDoc.CreateElement("importe_cambio");
                        XmlElement tc_cambioPGNV = xmlDoc.CreateElement("tc_cambio");
                        XmlElement numero_de_movimientoPGNV = xmlDoc.CreateElement("numero_de_movimiento");
                        XmlElement corte_virtualPGNV = xmlDoc.CreateElement("corte_virtual");
                        XmlElement corte_parcialPGNV = xmlDoc.CreateElement("corte_parcial");
                        XmlElement corte_finalPGNV = xmlDoc.CreateElement("corte_final");
                        XmlElement contabilizadoPGNV = xmlDoc.CreateElement("contabilizado");
                        XmlElement sucursalPGNV = xmlDoc.CreateElement("sucursal");
                        XmlElement cuenta_pagoPGNV = xmlDoc.CreateElement("cuenta_pago");
                        XmlElement COD_TERMINALPGNV = xmlDoc.CreateElement("COD_TERMINAL");
                        XmlElement COD_TCPROMOPGNV = xmlDoc.CreateElement("COD_TCPROMO");
                        XmlElement RFC_ORDENPGNV = xmlDoc.CreateElement("RFC_ORDEN");
                        XmlElement CUENTA_ORDENPGNV = xmlDoc.CreateElement("CUENTA_ORDEN");
                        XmlElement RFC_BENEFPGNV = xmlDoc.CreateElement("RFC_BENEF");
                        XmlElement CUENTA_BENEFPGNV = xmlDoc.CreateElement("CUENTA_BENEF");
                        XmlElement TIPCAD_PAGOPGNV = xmlDoc.CreateElement("TIPCAD_PAGO");
                        XmlElement CERT_PAGOPGNV = xmlDoc.CreateElement("CERT_PAGO");
                        XmlElement CAD_PAGOPGNV = xmlDoc.CreateElement("CAD_PAGO");
                        XmlElement SELLO_PAGOPGNV = xmlDoc.CreateElement("SELLO_PAGO");
                        XmlElement BANCO_ORDENPGNV = xmlDoc.CreateElement("BANCO_ORDEN");


                        // This block appends 42 children in the order of these calls, from folio
                        // to BANCO_ORDEN. The order matches creation order.
                        raizPGNV.AppendChild(folioPGNV);
                        raizPGNV.AppendChild(folio_generalPGNV);
                        raizPGNV.AppendChild(referencia_generalPGNV);
                        raizPGNV.AppendChild(referencia_adicionalPGNV);
                        raizPGNV.AppendChild(conceptoPGNV);
                        raizPGNV.AppendChild(concepto_de_cajaPGNV);
                        raizPGNV.AppendChild(concepto_generalPGNV);
                        raizPGNV.AppendChild(cajaPGNV);
                        raizPGNV.AppendChild(turnoPGNV);
                        raizPGNV.AppendChild(usuarioPGNV);
                        raizPGNV.AppendChild(autorizaPGNV);
                        raizPGNV.AppendChild(horaPGNV);
                        raizPGNV.AppendChild(codigo_formaPGNV);
                        raizPGNV.AppendChild(importe_pagoPGNV);
                        raizPGNV.AppendChild(moneda_pagoPGNV);
                        raizPGNV.AppendChild(tipo_de_cambioPGNV);
                        raizPGNV.AppendChild(importe_pago_MNPGNV);
                        raizPGNV.AppendChild(porcentaje_cargoPGNV);
                        raizPGNV.AppendChild(importe_cargoPGNV);
                        raizPGNV.AppendChild(referencia_pagoPGNV);
                        raizPGNV.AppendChild(saldoPGNV); 
                        raizPGNV.AppendChild(moneda_cambioPGNV);
                        raizPGNV.AppendChild(importe_cambioPGNV);
                        raizPGNV.AppendChild(tc_cambioPGNV);
                        raizPGNV.AppendChild(numero_de_movimientoPGNV);
                        raizPGNV.AppendChild(corte_virtualPGNV);
                        raizPGNV.AppendChild(corte_parcialPGNV);
                        raizPGNV.AppendChild(corte_finalPGNV);
                        raizPGNV.AppendChild(contabilizadoPGNV);
                        raizPGNV.AppendChild(sucursalPGNV);
                        raizPGNV.AppendChild(cuenta_pagoPGNV);
                        raizPGNV.AppendChild(COD_TERMINALPGNV);
                        raizPGNV.AppendChild(COD_TCPROMOPGNV);
                        raizPGNV.AppendChild(RFC_ORDENPGNV);
                        raizPGNV.AppendChild(CUENTA_ORDENPGNV);
                        raizPGNV.AppendChild(RFC_BENEFPGNV);
                        raizPGNV.AppendChild(CUENTA_BENEFPGNV);
                        raizPGNV.AppendChild(TIPCAD_PAGOPGNV);
                        raizPGNV.AppendChild(CERT_PAGOPGNV);
                        raizPGNV.AppendChild(CAD_PAGOPGNV);
                        raizPGNV.AppendChild(SELLO_PAGOPGNV);
                        raizPGNV.AppendChild(BANCO_ORDENPGNV);

                        // importe_pago takes IMP_EXT and importe_pago_MN takes IMP_MBA.
                        // folio_general and saldo take FOL_GRL and SAL_DOC, the same column names
                        // the note header uses.
                        folioPGNV.InnerText = PagosNV.Rows[j]["REF_DOC"].ToString();
                        folio_generalPGNV.InnerText = PagosNV.Rows[j]["FOL_GRL"].ToString();
                        referencia_generalPGNV.InnerText = PagosNV.Rows[j]["REF_GRL"].ToString();
                        referencia_adicionalPGNV.InnerText = PagosNV.Rows[j]["REF_ADI"].ToString();
                        conceptoPGNV.InnerText = PagosNV.Rows[j]["CON_CEP"].ToString();
                        concepto_de_cajaPGNV.InnerText = PagosNV.Rows[j]["COD_CON"].ToString();
                        concepto_generalPGNV.InnerText = PagosNV.Rows[j]["CON_GRL"].ToString();
                        cajaPGNV.InnerText = PagosNV.Rows[j]["COD_CAJ"].ToString();
                        turnoPGNV.InnerText = PagosNV.Rows[j]["TUR_CAJ"].ToString();
                        usuarioPGNV.InnerText = PagosNV.Rows[j]["COD_USU"].ToString();
                        autorizaPGNV.InnerText = PagosNV.Rows[j]["USU_AUT"].ToString();
                        horaPGNV.InnerText = PagosNV.Rows[j]["HORA_DOC"].ToString();
                        codigo_formaPGNV.InnerText = PagosNV.Rows[j]["COD_FRP"].ToString();
                        importe_pagoPGNV.InnerText = PagosNV.Rows[j]["IMP_EXT"].ToString();
                        moneda_pagoPGNV.InnerText = PagosNV.Rows[j]["COD_MON"].ToString();
                        tipo_de_cambioPGNV.InnerText = PagosNV.Rows[j]["TIP_CAM"].ToString();
                        importe_pago_MNPGNV.InnerText = PagosNV.Rows[j]["IMP_MBA"].ToString();
                        porcentaje_cargoPGNV.InnerText = PagosNV.Rows[j]["POR_CAR"].ToString(); ;
                        importe_cargoPGNV.InnerText = PagosNV.Rows[j]["IMP_CAR"].ToString();
                        referencia_pagoPGNV.InnerText = PagosNV.Rows[j]["REF_PAG"].ToString();
                        saldoPGNV.InnerText = PagosNV.Rows[j]["SAL_DOC"].ToString();
                        moneda_cambioPGNV.InnerText = PagosNV.Rows[j]["MON_CAMBIO"].ToString();
                        importe_cambioPGNV.InnerText = PagosNV.Rows[j]["IMPE_CAMBIO"].ToString();
                        tc_cambioPGNV.InnerText = PagosNV.Rows[j]["TC_CAMBIO"].ToString();
                        numero_de_movimientoPGNV.InnerText = PagosNV.Rows[j]["NUM_MOV"].ToString(); ;
                        corte_virtualPGNV.InnerText = PagosNV.Rows[j]["FOL_VIR"].ToString();
                        corte_parcialPGNV.InnerText = PagosNV.Rows[j]["FOL_PAR"].ToString();
                        corte_finalPGNV.InnerText = PagosNV.Rows[j]["FOL_FIN"].ToString();
                        contabilizadoPGNV.InnerText = PagosNV.Rows[j]["CONTAB"].ToString();
                        sucursalPGNV.InnerText = PagosNV.Rows[j]["COD_SUCU"].ToString(); ;
                        cuenta_pagoPGNV.InnerText = PagosNV.Rows[j]["CTA_PAGO"].ToString();
                        COD_TERMINALPGNV.InnerText = PagosNV.Rows[j]["COD_TERMINAL"].ToString();
                        COD_TCPROMOPGNV.InnerText = PagosNV.Rows[j]["COD_TCPROMO"].ToString();
                        RFC_ORDENPGNV.InnerText = PagosNV.Rows[j]["RFC_ORDEN"].ToString();
                        CUENTA_ORDENPGNV.InnerText = PagosNV.Rows[j]["CUENTA_ORDEN"].ToString();
                        RFC_BENEFPGNV.InnerText = PagosNV.Rows[j]["RFC_BENEF"].ToString();
                        CUENTA_BENEFPGNV.InnerText = PagosNV.Rows[j]["CUENTA_BENEF"].ToString();
                        TIPCAD_PAGOPGNV.InnerText = PagosNV.Rows[j]["TIPCAD_PAGO"].ToString();
                        CERT_PAGOPGNV.InnerText = PagosNV.Rows[j]["CERT_PAGO"].ToString();
                        CAD_PAGOPGNV.InnerText = PagosNV.Rows[j]["CAD_PAGO"].ToString();
                        SELLO_PAGOPGNV.InnerText = PagosNV.Rows[j]["SELLO_PAGO"].ToString();
                        BANCO_ORDENPGNV.InnerText = PagosNV.Rows[j]["BANCO_ORDEN"].ToString();
                    }

                    // Survey answers are matched on the FOLIO_NV column, using the note's REF_DOC
                    // value. Each answer row adds one Respuestas_NV, which comes last under the
                    // note because this loop runs after the payments.
                    PreguntaNV = ComponentesNetGeneral.ObtieneDatosParaDataTable("SELECT * FROM tblEncuestaResp WHERE FOLIO_NV ='" + EscapaSql(DatosGeneralesNV.Rows[i]["REF_DOC"].ToString()) + "'", conexionlectura);
                    cuenta1 = PreguntaNV.Rows.Count;
                    for (j = 0; j < cuenta1; j++)
                    {
                        XmlElement raizRespNV = xmlDoc.CreateElement("Respuestas_NV");
                        raizNV.AppendChild(raizRespNV);
                        XmlElement FOLIO_NVresp = xmlDoc.CreateElement("FOLIO_NV");
                        XmlElement COD_PREGresp = xmlDoc.CreateElement("COD_PREG");
                        XmlElement RESP_CLIresp = xmlDoc.CreateElement("RESP_CLI");
                        XmlElement REFER_CLIresp = xmlDoc.CreateElement("REFER_CLI");
                        XmlElement COD_SUCUresp = xmlDoc.CreateElement("COD_SUCU");

                        raizRespNV.AppendChild(FOLIO_NVresp);
                        raizRespNV.AppendChild(COD_PREGresp);
                        raizRespNV.AppendChild(RESP_CLIresp);
                        raizRespNV.AppendChild(REFER_CLIresp);
                        raizRespNV.AppendChild(COD_SUCUresp);


                        FOLIO_NVresp.InnerText = PreguntaNV.Rows[j]["FOLIO_NV"].ToString();
                        COD_PREGresp.InnerText = PreguntaNV.Rows[j]["COD_PREG"].ToString();
                        RESP_CLIresp.InnerText = PreguntaNV.Rows[j]["RESP_CLI"].ToString();
                        REFER_CLIresp.InnerText = PreguntaNV.Rows[j]["REFER_CLI"].ToString();
                        COD_SUCUresp.InnerText = PreguntaNV.Rows[j]["COD_SUCU"].ToString();
                        
                    }

                }
                // palomita is set only after the loop over the notes has finished. If a row
                // throws, the method leaves before this point and before the flag resets at the
                // end.
                DP_General.palomita = true;
            }
            // The first form is closed whether or not the section ran. All of the section's work
            // happened synchronously between Show and Close.
            formaAvance1.Close();
            

            //*******************************************************************************************//


            //      ****       FActurass       *****      //
            FrmMensaje.valor = 1;
            // Stage 1 moves the flag from delfin to delfin2 and raises DP_General.vista. Like
            // vista2 to vista6, it stays raised until the resets at the end of the method.
            FrmMensaje.delfin = false;
            FrmMensaje.delfin2 = true;
            DP_General.vista = true;
            formaAvance2.Show();
            // Invoice headers are read only inside this check and are filtered on FEC_FAC. The
            // resulting static table is also what CambiaEstadoDeEnvio receives at the end.
            if (DP_Consulta.consulta("SELECT Enviar_FAC FROM tbldp_config") == "1")
            {
                DatosGeneralesFact = ComponentesNetGeneral.ObtieneDatosParaDataTable("SELECT * FROM tblFacturasEnc  WHERE (ENVIADO BETWEEN " + movimientos + ") AND (FEC_FAC BETWEEN '" + EscapaSql(fecha1) + "' AND '" + EscapaSql(fecha2) + "')", conexionlectura);
                cuenta = DatosGeneralesFact.Rows.Count;

                // Each invoice header becomes one Facturas element under raiz. Every invoice costs
                // four further queries, one per detail kind below.
                for (i = 0; i < cuenta; i++)
                {
                    XmlElement raizFA = xmlDoc.CreateElement("Facturas");
                    raiz.AppendChild(raizFA);
                    //Raiz Datos Generales DCC
                    XmlElement datosGenFACCFDI = xmlDoc.CreateElement("Datos_Generales_Factura");
                    // Datos_Generales_Factura is the first child. Partidas_Factura, Folio_NV and
                    // Folio_Descripcion follow in that order, because their loops run in that
                    // order.
                    raizFA.AppendChild(datosGenFACCFDI);

                    XmlElement tipoMovFACCFDI = xmlDoc.CreateElement("tipo_de_movimiento");
                    XmlElement folioFACCFDI = xmlDoc.CreateElement("foliofact");
                    XmlElement folio_generalFACCFDI = xmlDoc.CreateElement("folio_general");
                    XmlElement conceptoCONFACCFDI = xmlDoc.CreateElement("concepto");
                    XmlElement clienteCONFACCFDI = xmlDoc.CreateElement("clientefact");
                    XmlElement fechaCONFACCFDI = xmlDoc.CreateElement("fechafact");
                    XmlElement subtotalCONFACCFDI = xmlDoc.CreateElement("subtotalfact");
                    XmlElement impuestoCONFACCFDI = xmlDoc.CreateElement("impuestofact");
                    XmlElement importe_exentoCONFACCFDI = xmlDoc.CreateElement("importe_exentofact");
                    XmlElement totalCONFACCFDI = xmlDoc.CreateElement("totalfact");
                    XmlElement impuesto_integradoCONFACCFDI = xmlDoc.CreateElement("impuesto_integrado_fact");
                    XmlElement tip_factCONFACCFDI = xmlDoc.CreateElement("tip_fact");
                    XmlElement estatusCONFACCFDI = xmlDoc.CreateElement("estatusfact");
                    XmlElement notasCONFACCFDI = xmlDoc.CreateElement("notasfact");
                    XmlElement usuarioCONFACCFDI = xmlDoc.CreateElement("usuariofact");
                    XmlElement sucursalCONFACCFDI = xmlDoc.CreateElement("sucursalfact");
                    XmlElement descuentoCONFACCFDI = xmlDoc.CreateElement("descuentofact");
                    XmlElement cargosCONFACCFDI = xmlDoc.CreateElement("cargosfact");
                    XmlElement vencimientoCONFACCFDI = xmlDoc.CreateElement("vencimientofact");
                    XmlElement creditoCONFACCFDI = xmlDoc.CreateElement("creditofact");
                    XmlElement importe_creditoCONFACCFDI = xmlDoc.CreateElement("importe_creditofact");
                    XmlElement empresaCONFACCFDI = xmlDoc.CreateElement("empresafact");
                    XmlElement destinoCONFACCFDI = xmlDoc.CreateElement("destino");
                    XmlElement entregaCONFACCFDI = xmlDoc.CreateElement("entrega");
                    XmlElement USO_CFDICONFACCFDI = xmlDoc.CreateElement("USO_CFDI");
                    XmlElement CONF_CFDICONFACCFDI = xmlDoc.CreateElement("CONF_CFDI");

                    // Twenty-six header children are appended in creation order, ending with the
                    // two CFDI fields.
                    datosGenFACCFDI.AppendChild(tipoMovFACCFDI);
                    datosGenFACCFDI.AppendChild(folioFACCFDI);
                    datosGenFACCFDI.AppendChild(folio_generalFACCFDI);
                    datosGenFACCFDI.AppendChild(conceptoCONFACCFDI);
                    datosGenFACCFDI.AppendChild(clienteCONFACCFDI);
                    datosGenFACCFDI.AppendChild(fechaCONFACCFDI);
                    datosGenFACCFDI.AppendChild(subtotalCONFACCFDI);
                    datosGenFACCFDI.AppendChild(impuestoCONFACCFDI);
                    datosGenFACCFDI.AppendChild(importe_exentoCONFACCFDI);
                    datosGenFACCFDI.AppendChild(totalCONFACCFDI);
                    datosGenFACCFDI.AppendChild(impuesto_integradoCONFACCFDI);
                    datosGenFACCFDI.AppendChild(tip_factCONFACCFDI);
                    datosGenFACCFDI.AppendChild(estatusCONFACCFDI);
                    datosGenFACCFDI.AppendChild(notasCONFACCFDI);
                    datosGenFACCFDI.AppendChild(usuarioCONFACCFDI);
                    datosGenFACCFDI.AppendChild(sucursalCONFACCFDI);
                    datosGenFACCFDI.AppendChild(descuentoCONFACCFDI);
                    datosGenFACCFDI.AppendChild(cargosCONFACCFDI);
                    datosGenFACCFDI.AppendChild(vencimientoCONFACCFDI);
                    datosGenFACCFDI.AppendChild(creditoCONFACCFDI);
                    datosGenFACCFDI.AppendChild(importe_creditoCONFACCFDI);
                    datosGenFACCFDI.AppendChild(empresaCONFACCFDI);
                    datosGenFACCFDI.AppendChild(destinoCONFACCFDI);
                    datosGenFACCFDI.AppendChild(entregaCONFACCFDI);
                    datosGenFACCFDI.AppendChild(USO_CFDICONFACCFDI);
                    datosGenFACCFDI.AppendChild(CONF_CFDICONFACCFDI);


                    // The invoice literal is "0". folio is taken from FOLIO_FAC, which is also the
                    // key for the three detail queries below.
                    tipoMovFACCFDI.InnerText = "0";
                    folioFACCFDI.InnerText = DatosGeneralesFact.Rows[i]["FOLIO_FAC"].ToString();
                    folio_generalFACCFDI.InnerText = DatosGeneralesFact.Rows[i]["FOL_GRL"].ToString();
                    conceptoCONFACCFDI.InnerText = DatosGeneralesFact.Rows[i]["COD_CON"].ToString();
                    clienteCONFACCFDI.InnerText = DatosGeneralesFact.Rows[i]["COD_CLI"].ToString();
                    fechaCONFACCFDI.InnerText = DatosGeneralesFact.Rows[i]["FEC_FAC"].ToString();
                    subtotalCONFACCFDI.InnerText = DatosGeneralesFact.Rows[i]["SUB_DOC"].ToString();
                    impuestoCONFACCFDI.InnerText = DatosGeneralesFact.Rows[i]["IVA_DOC"].ToString();
                    importe_exentoCONFACCFDI.InnerText = DatosGeneralesFact.Rows[i]["IMPTO_IMPTOT"].ToString();
                    totalCONFACCFDI.InnerText = DatosGeneralesFact.Rows[i]["TOT_DOC"].ToString();
                    impuesto_integradoCONFACCFDI.InnerText = DatosGeneralesFact.Rows[i]["IMPTO_INT"].ToString();
                    // tip_fact takes TOTAL_TIP, the same column the sales note writes into its TIP
                    // element.
                    tip_factCONFACCFDI.InnerText = DatosGeneralesFact.Rows[i]["TOTAL_TIP"].ToString();
                    estatusCONFACCFDI.InnerText = DatosGeneralesFact.Rows[i]["STS_DOC"].ToString();
                    notasCONFACCFDI.InnerText = DatosGeneralesFact.Rows[i]["NOTA"].ToString();
                    usuarioCONFACCFDI.InnerText = DatosGeneralesFact.Rows[i]["COD_USU"].ToString();
                    sucursalCONFACCFDI.InnerText = DatosGeneralesFact.Rows[i]["COD_SUCU"].ToString();
                    descuentoCONFACCFDI.InnerText = DatosGeneralesFact.Rows[i]["DES_CLI"].ToString();
                    cargosCONFACCFDI.InnerText = DatosGeneralesFact.Rows[i]["CAR1_VEN"].ToString();
                    vencimientoCONFACCFDI.InnerText = DatosGeneralesFact.Rows[i]["FEC_VENC"].ToString();
                    creditoCONFACCFDI.InnerText = DatosGeneralesFact.Rows[i]["CREDITO"].ToString();
                    importe_creditoCONFACCFDI.InnerText = DatosGeneralesFact.Rows[i]["IMPORTE_CRED"].ToString();
                    empresaCONFACCFDI.InnerText = DatosGeneralesFact.Rows[i]["COD_EMPRESA"].ToString();
                    destinoCONFACCFDI.InnerText = DatosGeneralesFact.Rows[i]["DP_DESTINO"].ToString();
                    entregaCONFACCFDI.InnerText = DatosGeneralesFact.Rows[i]["DP_ENTREGA"].ToString();
                    // USO_CFDI and CONF_CFDI are copied as they are. A missing column throws at
                    // this point, as with any other field.
                    USO_CFDICONFACCFDI.InnerText = DatosGeneralesFact.Rows[i]["USO_CFDI"].ToString();
                    CONF_CFDICONFACCFDI.InnerText = DatosGeneralesFact.Rows[i]["CONF_CFDI"].ToString();

                    // Invoice lines are matched on FOLIO_FAC with the invoice's escaped folio. The
                    // notes-per-invoice and description queries below use the same value.
                    FacturasPartidas = ComponentesNetGeneral.ObtieneDatosParaDataTable("SELECT * FROM tblFacturasRen WHERE FOLIO_FAC ='" + EscapaSql(DatosGeneralesFact.Rows[i]["FOLIO_FAC"].ToString()) + "'", conexionlectura);
                    cuenta1 = FacturasPartidas.Rows.Count;
                    for (j = 0; j < cuenta1; j++)
                    {
                        // Each line row adds one Partidas_Factura under the invoice. An invoice
                        // with no lines gets none, but its other detail loops still run.
                        XmlElement raizPRFACC = xmlDoc.CreateElement("Partidas_Factura");
                        raizFA.AppendChild(raizPRFACC);
                        XmlElement folioPRFACC = xmlDoc.CreateElement("folio");
                        XmlElement articuloPRFACC = xmlDoc.CreateElement("articulo");
                        XmlElement cantidadPRFACC = xmlDoc.CreateElement("cantidad");
                        XmlElement unidadPRFACC = xmlDoc.CreateElement("unidad");
                        XmlElement equivalenciaPRFACC = xmlDoc.CreateElement("equivalencia");
                        XmlElement precio_ventaPRFACC = xmlDoc.CreateElement("precio_venta");
                        XmlElement monedaPRFACC = xmlDoc.CreateElement("moneda");
                        XmlElement tipo_de_cambioPRFACC = xmlDoc.CreateElement("tipo_de_cambio");
                        XmlElement porcentaje_desctoPRFACC = xmlDoc.CreateElement("porcentaje_descto");
                        XmlElement descto_adicionalPRFACC = xmlDoc.CreateElement("descto_adicional");
                        XmlElement codigo_impto1PRFACC = xmlDoc.CreateElement("codigo_impto1");
                        XmlElement codigo_impto2PRFACC = xmlDoc.CreateElement("codigo_impto2");
                        XmlElement porcentaje_impto1PRFACC = xmlDoc.CreateElement("porcentaje_impto1");
                        XmlElement porcentaje_impto2PRFACC = xmlDoc.CreateElement("porcentaje_impto2");
                        XmlElement importe_impto1PRFACC = xmlDoc.CreateElement("importe_impto1");
                        XmlElement importe_impto2PRFACC = xmlDoc.CreateElement("importe_impto2");
                        XmlElement importe_exentoPRFACC = xmlDoc.CreateElement("importe_exento");
                        XmlElement numero_movimientoPRFACC = xmlDoc.CreateElement("numero_movimiento");
                        XmlElement importe_sindescuentoPRFACC = xmlDoc.CreateElement("importe_sindescuento");
                        XmlElement descuento_generalPRFACC = xmlDoc.CreateElement("descuento_general");
                        XmlElement precio_uniPRFACC = xmlDoc.CreateElement("precio_uni");
                        XmlElement fecha_cadPRFACC = xmlDoc.CreateElement("fecha_cad");
                        XmlElement numero_lotPRFACC = xmlDoc.CreateElement("numero_lot");
                        XmlElement UND_CFDIPRFACC = xmlDoc.CreateElement("UND_CFDI");
                        XmlElement FOLIO_NVPRFACC = xmlDoc.CreateElement("FOLIO_NV");
                        XmlElement CVEART_CFDIPRFACC = xmlDoc.CreateElement("CVEART_CFDI");

                        // Twenty-six line children are appended in creation order. The last ones
                        // are UND_CFDI, FOLIO_NV and CVEART_CFDI.
                        raizPRFACC.AppendChild(folioPRFACC);
                        raizPRFACC.AppendChild(articuloPRFACC);
                        raizPRFACC.AppendChild(cantidadPRFACC);
                        raizPRFACC.AppendChild(unidadPRFACC);
                        raizPRFACC.AppendChild(equivalenciaPRFACC);
                        raizPRFACC.AppendChild(precio_ventaPRFACC);
                        raizPRFACC.AppendChild(monedaPRFACC);
                        raizPRFACC.AppendChild(tipo_de_cambioPRFACC);
                        raizPRFACC.AppendChild(porcentaje_desctoPRFACC);
                        raizPRFACC.AppendChild(descto_adicionalPRFACC);
                        raizPRFACC.AppendChild(codigo_impto1PRFACC);
                        raizPRFACC.AppendChild(codigo_impto2PRFACC);
                        raizPRFACC.AppendChild(porcentaje_impto1PRFACC);
                        raizPRFACC.AppendChild(porcentaje_impto2PRFACC);
                        raizPRFACC.AppendChild(importe_impto1PRFACC);
                        raizPRFACC.AppendChild(importe_impto2PRFACC);
                        raizPRFACC.AppendChild(importe_exentoPRFACC);
                        raizPRFACC.AppendChild(numero_movimientoPRFACC);
                        raizPRFACC.AppendChild(importe_sindescuentoPRFACC);
                        raizPRFACC.AppendChild(descuento_generalPRFACC);
                        raizPRFACC.AppendChild(precio_uniPRFACC);
                        raizPRFACC.AppendChild(fecha_cadPRFACC);
                        raizPRFACC.AppendChild(numero_lotPRFACC);
                        raizPRFACC.AppendChild(UND_CFDIPRFACC);
                        raizPRFACC.AppendChild(FOLIO_NVPRFACC);
                        raizPRFACC.AppendChild(CVEART_CFDIPRFACC);

                        // folio takes the line's FOLIO_FAC, which matches the parent invoice's
                        // foliofact because of the WHERE clause.
                        folioPRFACC.InnerText = FacturasPartidas.Rows[j]["FOLIO_FAC"].ToString();
                        articuloPRFACC.InnerText = FacturasPartidas.Rows[j]["COD1_ART"].ToString();
                        cantidadPRFACC.InnerText = FacturasPartidas.Rows[j]["CAN_ART"].ToString();
                        unidadPRFACC.InnerText = FacturasPartidas.Rows[j]["COD_UND"].ToString();
                        equivalenciaPRFACC.InnerText = FacturasPartidas.Rows[j]["EQV_UND"].ToString();
                        precio_ventaPRFACC.InnerText = FacturasPartidas.Rows[j]["PCIO_VEN"].ToString();
                        monedaPRFACC.InnerText = FacturasPartidas.Rows[j]["COD_MON"].ToString();
                        tipo_de_cambioPRFACC.InnerText = FacturasPartidas.Rows[j]["TIP_CAM"].ToString();
                        porcentaje_desctoPRFACC.InnerText = FacturasPartidas.Rows[j]["POR_DES"].ToString();
                        descto_adicionalPRFACC.InnerText = FacturasPartidas.Rows[j]["DECTO_ADI"].ToString();
                        codigo_impto1PRFACC.InnerText = FacturasPartidas.Rows[j]["COD1_IMP"].ToString();
                        codigo_impto2PRFACC.InnerText = FacturasPartidas.Rows[j]["COD2_IMP"].ToString();
                        porcentaje_impto1PRFACC.InnerText = FacturasPartidas.Rows[j]["IMP1_ART"].ToString();
                        porcentaje_impto2PRFACC.InnerText = FacturasPartidas.Rows[j]["IMP2_ART"].ToString();
                        importe_impto1PRFACC.InnerText = FacturasPartidas.Rows[j]["IMP1_REG"].ToString();
                        importe_impto2PRFACC.InnerText = FacturasPartidas.Rows[j]["IMP2_REG"].ToString();
                        importe_exentoPRFACC.InnerText = FacturasPartidas.Rows[j]["IMPTO_IMP"].ToString();
                        numero_movimientoPRFACC.InnerText = FacturasPartidas.Rows[j]["NUM_MOV"].ToString(); ;
                        importe_sindescuentoPRFACC.InnerText = FacturasPartidas.Rows[j]["IMP_SINDESC"].ToString();
                        descuento_generalPRFACC.InnerText = FacturasPartidas.Rows[j]["DCTO_GRAL"].ToString();
                        precio_uniPRFACC.InnerText = FacturasPartidas.Rows[j]["PCIO_UNI"].ToString();
                        fecha_cadPRFACC.InnerText = FacturasPartidas.Rows[j]["FEC_CAD"].ToString();
                        numero_lotPRFACC.InnerText = FacturasPartidas.Rows[j]["NUM_LOT"].ToString();
                        UND_CFDIPRFACC.InnerText = FacturasPartidas.Rows[j]["UND_CFDI"].ToString();
                        FOLIO_NVPRFACC.InnerText = FacturasPartidas.Rows[j]["FOLIO_NV"].ToString();
                        CVEART_CFDIPRFACC.InnerText = FacturasPartidas.Rows[j]["CVEART_CFDI"].ToString();

                    }

                    // Only three columns are selected, so this loop can read only FOLIO_NV,
                    // FOLIO_FACT and TOTAL_NV. An element for any other column would need this
                    // SELECT to be widened first.
                    NotasPorFactura = ComponentesNetGeneral.ObtieneDatosParaDataTable("SELECT FOLIO_NV, FOLIO_FACT, TOTAL_NV FROM  tblNotasPorFactura WHERE FOLIO_FACT ='" + EscapaSql(DatosGeneralesFact.Rows[i]["FOLIO_FAC"].ToString()) + "'", conexionlectura);
                    cuenta1 = NotasPorFactura.Rows.Count;
                    for (j = 0; j < cuenta1; j++)
                    {
                        // Each link row becomes a Folio_NV element under the invoice. Its child
                        // folioNV uses the same name as the sales-note header child, but here it
                        // sits inside Facturas.
                        XmlElement raizNotasCCFDI = xmlDoc.CreateElement("Folio_NV");
                        raizFA.AppendChild(raizNotasCCFDI);
                        XmlElement folioNotasCCFDI = xmlDoc.CreateElement("folioNV");
                        XmlElement folioFactCCFDI = xmlDoc.CreateElement("folioFAC");
                        XmlElement TOTALNotasCCFDI = xmlDoc.CreateElement("totalNV");

                        raizNotasCCFDI.AppendChild(folioNotasCCFDI);
                        raizNotasCCFDI.AppendChild(folioFactCCFDI);
                        raizNotasCCFDI.AppendChild(TOTALNotasCCFDI);

                        folioNotasCCFDI.InnerText = NotasPorFactura.Rows[j]["FOLIO_NV"].ToString();
                        folioFactCCFDI.InnerText = NotasPorFactura.Rows[j]["FOLIO_FACT"].ToString();
                        TOTALNotasCCFDI.InnerText = NotasPorFactura.Rows[j]["TOTAL_NV"].ToString();
                    }

                    // Description rows are selected by FOLIO with four named columns. Each becomes
                    // a Folio_Descripcion whose children keep the column names as element names.
                    FacturaDescripcion = ComponentesNetGeneral.ObtieneDatosParaDataTable("SELECT FOLIO, COD_ART, NUM_MOV, DESC_ART FROM  tblFeDescripciones WHERE FOLIO ='" + EscapaSql(DatosGeneralesFact.Rows[i]["FOLIO_FAC"].ToString()) + "'", conexionlectura);
                    cuenta1 = FacturaDescripcion.Rows.Count;
                    for (j = 0; j < cuenta1; j++)
                    {
                        XmlElement raizDescripcionCFDIDFA = xmlDoc.CreateElement("Folio_Descripcion");
                        raizFA.AppendChild(raizDescripcionCFDIDFA);
                        XmlElement folioDescripcionCCFDIDFA = xmlDoc.CreateElement("FOLIO");
                        XmlElement COD_ARTDescripcionCCFDIDFA = xmlDoc.CreateElement("COD_ART");
                        XmlElement NUM_MOVDescripcionCCFDIDFA = xmlDoc.CreateElement("NUM_MOV");
                        XmlElement DESC_ARTDescripcionCCFDIDFA = xmlDoc.CreateElement("DESC_ART");

                        raizDescripcionCFDIDFA.AppendChild(folioDescripcionCCFDIDFA);
                        raizDescripcionCFDIDFA.AppendChild(COD_ARTDescripcionCCFDIDFA);
                        raizDescripcionCFDIDFA.AppendChild(NUM_MOVDescripcionCCFDIDFA);
                        raizDescripcionCFDIDFA.AppendChild(DESC_ARTDescripcionCCFDIDFA);

                        folioDescripcionCCFDIDFA.InnerText = FacturaDescripcion.Rows[j]["FOLIO"].ToString();
                        COD_ARTDescripcionCCFDIDFA.InnerText = FacturaDescripcion.Rows[j]["COD_ART"].ToString();
                        NUM_MOVDescripcionCCFDIDFA.InnerText = FacturaDescripcion.Rows[j]["NUM_MOV"].ToString();
                        DESC_ARTDescripcionCCFDIDFA.InnerText = FacturaDescripcion.Rows[j]["DESC_ART"].ToString();

                    }


                }
                // palomita2 is raised only when the invoice section ran to completion.
                DP_General.palomita2 = true;
            }
            // The invoice form closes whether or not the section ran.
            formaAvance2.Close();

            //      ****       PEDIDOS      *****      //
            FrmMensaje.valor = 2;
            // Stage 2 moves the flag from delfin2 to delfin3 and raises vista2.
            FrmMensaje.delfin2 = false;
            FrmMensaje.delfin3 = true;
            DP_General.vista2 = true;
            formaAvance3.Show();
            // The order section depends on Enviar_PED being exactly "1".
            if (DP_Consulta.consulta("SELECT Enviar_PED FROM tbldp_config") == "1")
            {
                // Orders are filtered on FEC_PED and on the same ENVIADO bounds as every other
                // section.
                DatosGeneralesPedido = ComponentesNetGeneral.ObtieneDatosParaDataTable("SELECT * FROM tblEncPedidos WHERE (ENVIADO BETWEEN " + movimientos + ") AND (FEC_PED BETWEEN '" + EscapaSql(fecha1) + "' AND '" + EscapaSql(fecha2) + "')", conexionlectura);
                cuenta = DatosGeneralesPedido.Rows.Count;
                // Each order header becomes one Pedidos element containing Datos_Generales_Pedido,
                // followed by its lines.
                for (i = 0; i < cuenta; i++)
                {
                    XmlElement raizP = xmlDoc.CreateElement("Pedidos");
                    raiz.AppendChild(raizP);
                    //Raiz Datos Generales DCC
                    XmlElement datosGenPedido = xmlDoc.CreateElement("Datos_Generales_Pedido");
                    raizP.AppendChild(datosGenPedido);

                    XmlElement tipoMovPedido = xmlDoc.CreateElement("tipo_de_movimiento");
                    XmlElement follioPedido = xmlDoc.CreateElement("folio_pedido");
                    XmlElement fechaPedido = xmlDoc.CreateElement("fecha_pedido");
                    XmlElement horaPedido = xmlDoc.CreateElement("hora_pedido");
                    XmlElement tipoPedido = xmlDoc.CreateElement("tipo_pedido");
                    XmlElement refrenciaPedido = xmlDoc.CreateElement("referencia_pedido");
                    XmlElement docReferenciaPedido = xmlDoc.CreateElement("docto_de_referencia");
                    XmlElement clientePedido = xmlDoc.CreateElement("cliente_pedido");
                    XmlElement rutaPedido = xmlDoc.CreateElement("ruta_pedido");
                    XmlElement vendedorPedido = xmlDoc.CreateElement("vendedor_pedido");
                    XmlElement almacenPedido = xmlDoc.CreateElement("almacen_pedido");
                    XmlElement subTotalPedido = xmlDoc.CreateElement("subtotal_pedido");
                    XmlElement impuestoPedido = xmlDoc.CreateElement("impuesto_pedido");
                    XmlElement exentoPedido = xmlDoc.CreateElement("importe_exento_pedido");
                    XmlElement totalPedido = xmlDoc.CreateElement("total_pedido");
                    XmlElement impuestoIntPedido = xmlDoc.CreateElement("impuesto_int_pedido");
                    XmlElement estatusPedido = xmlDoc.CreateElement("estatus_pedido");
                    XmlElement vehiculoPedido = xmlDoc.CreateElement("vehiculo_pedido");
                    XmlElement notasPedido = xmlDoc.CreateElement("notas_pedido");
                    XmlElement sucursalPedido = xmlDoc.CreateElement("sucursal_pedido");
                    XmlElement cambioPedido = xmlDoc.CreateElement("cambio_pedido");
                    XmlElement folfacPedido = xmlDoc.CreateElement("folfac");


                    // Twenty-two header children are appended in creation order, with folfac last.
                    datosGenPedido.AppendChild(tipoMovPedido);
                    datosGenPedido.AppendChild(follioPedido);
                    datosGenPedido.AppendChild(fechaPedido);
                    datosGenPedido.AppendChild(horaPedido);
                    datosGenPedido.AppendChild(tipoPedido);
                    datosGenPedido.AppendChild(refrenciaPedido);
                    datosGenPedido.AppendChild(docReferenciaPedido);
                    datosGenPedido.AppendChild(clientePedido);
                    datosGenPedido.AppendChild(rutaPedido);
                    datosGenPedido.AppendChild(vendedorPedido);
                    datosGenPedido.AppendChild(almacenPedido);
                    datosGenPedido.AppendChild(subTotalPedido);
                    datosGenPedido.AppendChild(impuestoPedido);
                    datosGenPedido.AppendChild(exentoPedido);
                    datosGenPedido.AppendChild(totalPedido);
                    datosGenPedido.AppendChild(impuestoIntPedido);
                    datosGenPedido.AppendChild(estatusPedido);
                    datosGenPedido.AppendChild(vehiculoPedido);
                    datosGenPedido.AppendChild(notasPedido);
                    datosGenPedido.AppendChild(sucursalPedido);
                    datosGenPedido.AppendChild(cambioPedido);
                    datosGenPedido.AppendChild(folfacPedido);

                    // The order literal is "2".
                    tipoMovPedido.InnerText = "2";
                    follioPedido.InnerText = DatosGeneralesPedido.Rows[i]["FOL_PED"].ToString();
                    fechaPedido.InnerText = DatosGeneralesPedido.Rows[i]["FEC_PED"].ToString();
                    horaPedido.InnerText = DatosGeneralesPedido.Rows[i]["HORA_DOC"].ToString();
                    tipoPedido.InnerText = DatosGeneralesPedido.Rows[i]["TIPO_PED"].ToString();
                    // referencia_pedido takes FOL_REF and docto_de_referencia takes REF_PED. The
                    // element names do not follow the column names, so the mapping exists only in
                    // these two lines.
                    refrenciaPedido.InnerText = DatosGeneralesPedido.Rows[i]["FOL_REF"].ToString();
                    docReferenciaPedido.InnerText = DatosGeneralesPedido.Rows[i]["REF_PED"].ToString();
                    clientePedido.InnerText = DatosGeneralesPedido.Rows[i]["COD_CLI"].ToString();
                    rutaPedido.InnerText = DatosGeneralesPedido.Rows[i]["COD_RUTA"].ToString();
                    vendedorPedido.InnerText = DatosGeneralesPedido.Rows[i]["COD_VEN"].ToString();
                    almacenPedido.InnerText = DatosGeneralesPedido.Rows[i]["COD_ALM"].ToString(); 
                    subTotalPedido.InnerText = DatosGeneralesPedido.Rows[i]["SUB_PED"].ToString();
                    impuestoPedido.InnerText = DatosGeneralesPedido.Rows[i]["IVA_PED"].ToString();
                    exentoPedido.InnerText = DatosGeneralesPedido.Rows[i]["IMPTO_IMPTOT"].ToString();
                    totalPedido.InnerText = DatosGeneralesPedido.Rows[i]["TOT_PED"].ToString();
                    impuestoIntPedido.InnerText = DatosGeneralesPedido.Rows[i]["IMPTO_INT"].ToString();
                    estatusPedido.InnerText = DatosGeneralesPedido.Rows[i]["STS_PED"].ToString();
                    vehiculoPedido.InnerText = DatosGeneralesPedido.Rows[i]["NUM_CAM"].ToString();
                    notasPedido.InnerText = DatosGeneralesPedido.Rows[i]["NOTA"].ToString();
                    sucursalPedido.InnerText = DatosGeneralesPedido.Rows[i]["COD_SUCU"].ToString();
                    cambioPedido.InnerText = DatosGeneralesPedido.Rows[i]["CAM_PED"].ToString(); 
                    // folfac takes FOL_FACTURA. An empty value means that column was null or blank
                    // for the order.
                    folfacPedido.InnerText = DatosGeneralesPedido.Rows[i]["FOL_FACTURA"].ToString();

                    // Order lines are the only detail kind for orders, and they are matched on
                    // FOL_PED.
                    PartidasPedido = ComponentesNetGeneral.ObtieneDatosParaDataTable("SELECT * FROM tblRenPedidos WHERE FOL_PED ='" + EscapaSql(DatosGeneralesPedido.Rows[i]["FOL_PED"].ToString()) + "'", conexionlectura);
                    cuenta1 = PartidasPedido.Rows.Count;
                    for (j = 0; j < cuenta1; j++)
                    {
                        // Each line row adds one Partidas_Pedidos under Pedidos, after the header
                        // block.
                        XmlElement raizPRPedido = xmlDoc.CreateElement("Partidas_Pedidos");
                        raizP.AppendChild(raizPRPedido);
                        XmlElement folioPRPedido = xmlDoc.CreateElement("folio");
                        XmlElement articuloPRPedido = xmlDoc.CreateElement("articulo");
                        XmlElement cantidadPRPedido = xmlDoc.CreateElement("cantidad");
                        XmlElement unidadPRPedido = xmlDoc.CreateElement("unidad");
                        XmlElement cantidad_hhPRPedido = xmlDoc.CreateElement("cantidad_hh");
                        XmlElement cantidad_preventaPRPedido = xmlDoc.CreateElement("cantidad_preventa");
                        XmlElement cantidad_entregadaPRPedido = xmlDoc.CreateElement("cantidad_entregada");
                        XmlElement backorderPRPedido = xmlDoc.CreateElement("backorder");
                        XmlElement precio_ventaPRPedido = xmlDoc.CreateElement("precio_venta");
                        XmlElement porcentaje_desctoPRPedido = xmlDoc.CreateElement("porcentaje_descto");
                        XmlElement precio_con_imptoPRPedido = xmlDoc.CreateElement("precio_con_impto");
                        XmlElement porcentaje_impto1PRPedido = xmlDoc.CreateElement("porcentaje_impto1");
                        XmlElement porcentaje_impto2PRPedido = xmlDoc.CreateElement("porcentaje_impto2");
                        XmlElement importe_exentoPRPedido = xmlDoc.CreateElement("importe_exento");
                        XmlElement estatusPRPedido = xmlDoc.CreateElement("estatus");

                        // Fifteen line children are appended in creation order, from folio to
                        // estatus.
                        raizPRPedido.AppendChild(folioPRPedido);
                        raizPRPedido.AppendChild(articuloPRPedido);
                        raizPRPedido.AppendChild(cantidadPRPedido);
                        raizPRPedido.AppendChild(unidadPRPedido);
                        raizPRPedido.AppendChild(cantidad_hhPRPedido);
                        raizPRPedido.AppendChild(cantidad_preventaPRPedido);
                        raizPRPedido.AppendChild(cantidad_entregadaPRPedido);
                        raizPRPedido.AppendChild(backorderPRPedido);
                        raizPRPedido.AppendChild(precio_ventaPRPedido);
                        raizPRPedido.AppendChild(porcentaje_desctoPRPedido);
                        raizPRPedido.AppendChild(precio_con_imptoPRPedido);
                        raizPRPedido.AppendChild(porcentaje_impto1PRPedido);
                        raizPRPedido.AppendChild(porcentaje_impto2PRPedido);
                        raizPRPedido.AppendChild(importe_exentoPRPedido);
                        raizPRPedido.AppendChild(estatusPRPedido);

                        folioPRPedido.InnerText = PartidasPedido.Rows[j]["FOL_PED"].ToString();
                        articuloPRPedido.InnerText = PartidasPedido.Rows[j]["COD1_ART"].ToString();
                        // cantidad takes CAN_CAR. cantidad_hh, cantidad_preventa,
                        // cantidad_entregada and backorder take CAN_HNH, CAN_PRE, CAN_ENT and
                        // CAN_BACK.
                        cantidadPRPedido.InnerText = PartidasPedido.Rows[j]["CAN_CAR"].ToString();
                        unidadPRPedido.InnerText = PartidasPedido.Rows[j]["COD_UND"].ToString();
                        cantidad_hhPRPedido.InnerText = PartidasPedido.Rows[j]["CAN_HNH"].ToString();
                        cantidad_preventaPRPedido.InnerText = PartidasPedido.Rows[j]["CAN_PRE"].ToString();
                        cantidad_entregadaPRPedido.InnerText = PartidasPedido.Rows[j]["CAN_ENT"].ToString();
                        backorderPRPedido.InnerText = PartidasPedido.Rows[j]["CAN_BACK"].ToString();
                        // precio_venta takes PRE_ART and precio_con_impto takes PCIO_UNI. estatus
                        // on the line takes STS_PED.
                        precio_ventaPRPedido.InnerText = PartidasPedido.Rows[j]["PRE_ART"].ToString();
                        porcentaje_desctoPRPedido.InnerText = PartidasPedido.Rows[j]["POR_DES"].ToString();
                        precio_con_imptoPRPedido.InnerText = PartidasPedido.Rows[j]["PCIO_UNI"].ToString();
                        porcentaje_impto1PRPedido.InnerText = PartidasPedido.Rows[j]["IMP1_ART"].ToString();
                        porcentaje_impto2PRPedido.InnerText = PartidasPedido.Rows[j]["IMP2_ART"].ToString();
                        importe_exentoPRPedido.InnerText = PartidasPedido.Rows[j]["IMPTO_IMP"].ToString();
                        estatusPRPedido.InnerText = PartidasPedido.Rows[j]["STS_PED"].ToString();

                    }
                }
                // palomita3 is raised after the order loop completes.
                DP_General.palomita3 = true;
            }
            // The order form closes whether or not the section ran.
            formaAvance3.Close();
            
            //      ****       Operaciones de caja      *****      //
            FrmMensaje.valor = 3;
            // Stage 3 moves the flag from delfin3 to delfin4 and raises vista3.
            FrmMensaje.delfin3 = false;
            FrmMensaje.delfin4 = true;
            DP_General.vista3 = true;
            formaAvance4.Show();
            // The cash section depends on Enviar_CAJ being exactly "1".
            if (DP_Consulta.consulta("SELECT Enviar_CAJ FROM tbldp_config") == "1")
            {
                // This reads the same table used for note payments, here filtered by ENVIADO and
                // FEC_DOC. A row whose REF_DOC matches an exported note and which also passes
                // these filters is written both under that Nota_de_Venta and here.
                OperacionesDeCaja = ComponentesNetGeneral.ObtieneDatosParaDataTable("SELECT * FROM tblAuxCaja WHERE (ENVIADO BETWEEN " + movimientos + ") AND (FEC_DOC BETWEEN '" + EscapaSql(fecha1) + "' AND '" + EscapaSql(fecha2) + "')", conexionlectura);
                cuenta = OperacionesDeCaja.Rows.Count;
                for (i = 0; i < cuenta; i++)
                {
                    // Cash operations have no header and detail split. Each row becomes one flat
                    // Operaciones_de_caja whose fields sit directly under it, with no wrapper
                    // element and no detail query.
                    XmlElement raizOC = xmlDoc.CreateElement("Operaciones_de_caja");
                    raiz.AppendChild(raizOC);

                    XmlElement tipoMovOC = xmlDoc.CreateElement("tipo_de_movimiento");
                    XmlElement cajaOC = xmlDoc.CreateElement("caja");
                    XmlElement turnoOC = xmlDoc.CreateElement("turno");
                    XmlElement conceptoOC = xmlDoc.CreateElement("concepto");
                    XmlElement concepto_de_cajaOC = xmlDoc.CreateElement("concepto_de_caja");
                    XmlElement concepto_generalOC = xmlDoc.CreateElement("concepto_general");
                    XmlElement folioOC = xmlDoc.CreateElement("folio");
                    XmlElement folio_generalOC = xmlDoc.CreateElement("folio_general");
                    XmlElement referencia_generalOC = xmlDoc.CreateElement("referencia_general");
                    XmlElement fechaOC = xmlDoc.CreateElement("fecha");
                    XmlElement horaOC = xmlDoc.CreateElement("hora");
                    XmlElement referencia_pagoOC = xmlDoc.CreateElement("referencia_pago");
                    XmlElement referencia_adicionalOC = xmlDoc.CreateElement("referencia_adicional");
                    XmlElement clienteOC = xmlDoc.CreateElement("cliente");
                    XmlElement forma_de_pagoOC = xmlDoc.CreateElement("forma_de_pago");
                    XmlElement monedaOC = xmlDoc.CreateElement("moneda");
                    XmlElement tipo_de_cambioOC = xmlDoc.CreateElement("tipo_de_cambio");
                    XmlElement importeOC = xmlDoc.CreateElement("importe");
                    XmlElement importe_MNOC = xmlDoc.CreateElement("importe_MN");
                    XmlElement cargoOC = xmlDoc.CreateElement("cargo");
                    XmlElement saldoOC = xmlDoc.CreateElement("saldo");
                    XmlElement usuariosOC = xmlDoc.CreateElement("usuarios");
                    XmlElement autorizaOC = xmlDoc.CreateElement("autoriza");
                    XmlElement corte_virtualOC = xmlDoc.CreateElement("corte_virtual");
                    XmlElement corte_parcialOC = xmlDoc.CreateElement("corte_parcial");
                    XmlElement corte_finalOC = xmlDoc.CreateElement("corte_final");
                    XmlElement contabilizadoOC = xmlDoc.CreateElement("contabilizado");
                    XmlElement importe_cambioOC = xmlDoc.CreateElement("importe_cambio");
                    XmlElement moneda_cambioOC = xmlDoc.CreateElement("moneda_cambio");
                    XmlElement tc_cambioOC = xmlDoc.CreateElement("tc_cambio");
                    XmlElement notasOC = xmlDoc.CreateElement("notas");
                    XmlElement sucursalOC = xmlDoc.CreateElement("sucursal");
                    XmlElement cuenta_pagoOC = xmlDoc.CreateElement("cuenta_pago");
                    XmlElement COD_TERMINALOC = xmlDoc.CreateElement("COD_TERMINAL");
                    XmlElement COD_TCPROMOOC = xmlDoc.CreateElement("COD_TCPROMO");
                    XmlElement RFC_ORDENOC = xmlDoc.CreateElement("RFC_ORDEN");
                    XmlElement CUENTA_ORDENOC = xmlDoc.CreateElement("CUENTA_ORDEN");
                    XmlElement RFC_BENEFOC = xmlDoc.CreateElement("RFC_BENEF");
                    XmlElement CUENTA_BENEFOC = xmlDoc.CreateElement("CUENTA_BENEF");
                    XmlElement TIPCAD_PAGOOC = xmlDoc.CreateElement("TIPCAD_PAGO");
                    XmlElement CERT_PAGOOC = xmlDoc.CreateElement("CERT_PAGO");
                    XmlElement CAD_PAGOOC = xmlDoc.CreateElement("CAD_PAGO");
                    XmlElement SELLO_PAGOOC = xmlDoc.CreateElement("SELLO_PAGO");
                    XmlElement BANCO_ORDENOC = xmlDoc.CreateElement("BANCO_ORDEN");


                    // Forty-four children are appended in creation order, starting with
                    // tipo_de_movimiento and ending with BANCO_ORDEN.
                    raizOC.AppendChild(tipoMovOC);
                    raizOC.AppendChild(cajaOC);
                    raizOC.AppendChild(turnoOC);
                    raizOC.AppendChild(conceptoOC);
                    raizOC.AppendChild(concepto_de_cajaOC);
                    raizOC.AppendChild(concepto_generalOC);
                    raizOC.AppendChild(folioOC);
                    raizOC.AppendChild(folio_generalOC);
                    raizOC.AppendChild(referencia_generalOC);
                    raizOC.AppendChild(fechaOC);
                    raizOC.AppendChild(horaOC);
                    raizOC.AppendChild(referencia_pagoOC);
                    raizOC.AppendChild(referencia_adicionalOC);
                    raizOC.AppendChild(clienteOC);
                    raizOC.AppendChild(forma_de_pagoOC);
                    raizOC.AppendChild(monedaOC);
                    raizOC.AppendChild(tipo_de_cambioOC);
                    raizOC.AppendChild(importeOC);
                    raizOC.AppendChild(importe_MNOC);
                    raizOC.AppendChild(cargoOC);
                    raizOC.AppendChild(saldoOC);
                    raizOC.AppendChild(usuariosOC);
                    raizOC.AppendChild(autorizaOC);
                    raizOC.AppendChild(corte_virtualOC);
                    raizOC.AppendChild(corte_parcialOC);
                    raizOC.AppendChild(corte_finalOC);
                    raizOC.AppendChild(contabilizadoOC);
                    raizOC.AppendChild(importe_cambioOC);
                    raizOC.AppendChild(moneda_cambioOC);
                    raizOC.AppendChild(tc_cambioOC);
                    raizOC.AppendChild(notasOC);
                    raizOC.AppendChild(sucursalOC);
                    raizOC.AppendChild(cuenta_pagoOC);
                    raizOC.AppendChild(COD_TERMINALOC);
                    raizOC.AppendChild(COD_TCPROMOOC);
                    raizOC.AppendChild(RFC_ORDENOC);
                    raizOC.AppendChild(CUENTA_ORDENOC);
                    raizOC.AppendChild(RFC_BENEFOC);
                    raizOC.AppendChild(CUENTA_BENEFOC);
                    raizOC.AppendChild(TIPCAD_PAGOOC);
                    raizOC.AppendChild(CERT_PAGOOC);
                    raizOC.AppendChild(CAD_PAGOOC);
                    raizOC.AppendChild(SELLO_PAGOOC);
                    raizOC.AppendChild(BANCO_ORDENOC);

                    // The cash literal is "9".
                    tipoMovOC.InnerText = "9";
                    cajaOC.InnerText = OperacionesDeCaja.Rows[i]["COD_CAJ"].ToString();
                    turnoOC.InnerText = OperacionesDeCaja.Rows[i]["TUR_CAJ"].ToString();
                    conceptoOC.InnerText = OperacionesDeCaja.Rows[i]["CON_CEP"].ToString();
                    concepto_de_cajaOC.InnerText = OperacionesDeCaja.Rows[i]["COD_CON"].ToString();
                    concepto_generalOC.InnerText = OperacionesDeCaja.Rows[i]["CON_GRL"].ToString();
                    folioOC.InnerText = OperacionesDeCaja.Rows[i]["REF_DOC"].ToString();
                    folio_generalOC.InnerText = OperacionesDeCaja.Rows[i]["FOL_GRL"].ToString();
                    referencia_generalOC.InnerText = OperacionesDeCaja.Rows[i]["REF_GRL"].ToString();
                    fechaOC.InnerText = OperacionesDeCaja.Rows[i]["FEC_DOC"].ToString();
                    horaOC.InnerText = OperacionesDeCaja.Rows[i]["HORA_DOC"].ToString();
                    referencia_pagoOC.InnerText = OperacionesDeCaja.Rows[i]["REF_PAG"].ToString();
                    referencia_adicionalOC.InnerText = OperacionesDeCaja.Rows[i]["REF_ADI"].ToString();
                    clienteOC.InnerText = OperacionesDeCaja.Rows[i]["COD_CLI"].ToString();
                    forma_de_pagoOC.InnerText = OperacionesDeCaja.Rows[i]["COD_FRP"].ToString();
                    monedaOC.InnerText = OperacionesDeCaja.Rows[i]["COD_MON"].ToString();
                    tipo_de_cambioOC.InnerText = OperacionesDeCaja.Rows[i]["TIP_CAM"].ToString();
                    // importe takes IMP_EXT, importe_MN takes IMP_MBA and cargo takes IMP_CAR.
                    // POR_CAR, which the note payments export, is not written here.
                    importeOC.InnerText = OperacionesDeCaja.Rows[i]["IMP_EXT"].ToString();
                    importe_MNOC.InnerText = OperacionesDeCaja.Rows[i]["IMP_MBA"].ToString();
                    cargoOC.InnerText = OperacionesDeCaja.Rows[i]["IMP_CAR"].ToString();
                    saldoOC.InnerText = OperacionesDeCaja.Rows[i]["SAL_DOC"].ToString(); 
                    usuariosOC.InnerText = OperacionesDeCaja.Rows[i]["COD_USU"].ToString();
                    autorizaOC.InnerText = OperacionesDeCaja.Rows[i]["USU_AUT"].ToString();
                    corte_virtualOC.InnerText = OperacionesDeCaja.Rows[i]["FOL_VIR"].ToString();
                    corte_parcialOC.InnerText = OperacionesDeCaja.Rows[i]["FOL_PAR"].ToString();
                    corte_finalOC.InnerText = OperacionesDeCaja.Rows[i]["FOL_FIN"].ToString();
                    contabilizadoOC.InnerText = OperacionesDeCaja.Rows[i]["CONTAB"].ToString();
                    importe_cambioOC.InnerText = OperacionesDeCaja.Rows[i]["IMPE_CAMBIO"].ToString();
                    moneda_cambioOC.InnerText = OperacionesDeCaja.Rows[i]["MON_CAMBIO"].ToString();
                    tc_cambioOC.InnerText = OperacionesDeCaja.Rows[i]["TC_CAMBIO"].ToString();
                    // notas reads the column NOTAS. The other sections read NOTA, so each table's
                    // column name has to match its own section.
                    notasOC.InnerText = OperacionesDeCaja.Rows[i]["NOTAS"].ToString();
                    sucursalOC.InnerText = OperacionesDeCaja.Rows[i]["COD_SUCU"].ToString();
                    cuenta_pagoOC.InnerText = OperacionesDeCaja.Rows[i]["CTA_PAGO"].ToString();
                    COD_TERMINALOC.InnerText = OperacionesDeCaja.Rows[i]["COD_TERMINAL"].ToString();
                    COD_TCPROMOOC.InnerText = OperacionesDeCaja.Rows[i]["COD_TCPROMO"].ToString();
                    RFC_ORDENOC.InnerText = OperacionesDeCaja.Rows[i]["RFC_ORDEN"].ToString();
                    CUENTA_ORDENOC.InnerText = OperacionesDeCaja.Rows[i]["CUENTA_ORDEN"].ToString();
                    RFC_BENEFOC.InnerText = OperacionesDeCaja.Rows[i]["RFC_BENEF"].ToString();
                    CUENTA_BENEFOC.InnerText = OperacionesDeCaja.Rows[i]["CUENTA_BENEF"].ToString();
                    TIPCAD_PAGOOC.InnerText = OperacionesDeCaja.Rows[i]["TIPCAD_PAGO"].ToString();
                    CERT_PAGOOC.InnerText = OperacionesDeCaja.Rows[i]["CERT_PAGO"].ToString();
                    CAD_PAGOOC.InnerText = OperacionesDeCaja.Rows[i]["CAD_PAGO"].ToString();
                    SELLO_PAGOOC.InnerText = OperacionesDeCaja.Rows[i]["SELLO_PAGO"].ToString();
                    BANCO_ORDENOC.InnerText = OperacionesDeCaja.Rows[i]["BANCO_ORDEN"].ToString();
                }
                // palomita4 is raised after the cash loop completes.
                DP_General.palomita4 = true;
            }
            // The cash form closes whether or not the section ran.
            formaAvance4.Close();

            
            //      ****       CARTERA       *****      //
            FrmMensaje.valor = 4;
            // Stage 4 moves the flag from delfin4 to delfin5 and raises vista4.
            FrmMensaje.delfin4 = false;
            FrmMensaje.delfin5 = true;
            DP_General.vista4 = true;
            formaAvance5.Show();
            // The receivables section depends on Enviar_CXC being exactly "1".
            if (DP_Consulta.consulta("SELECT Enviar_CXC FROM tbldp_config") == "1")
            {
                // Receivable headers are filtered on FEC_DOC and ENVIADO.
                Cartera = ComponentesNetGeneral.ObtieneDatosParaDataTable("SELECT * FROM tblEncCargosAbonos WHERE (ENVIADO BETWEEN " + movimientos + ") AND (FEC_DOC BETWEEN '" + EscapaSql(fecha1) + "' AND '" + EscapaSql(fecha2) + "')", conexionlectura);
                cuenta = Cartera.Rows.Count;
                for (i = 0; i < cuenta; i++)
                {
                    // The receivable fields go directly under Cartera, with no Datos_Generales
                    // wrapper. Documentos_Afectados elements follow them as siblings.
                    XmlElement raizC = xmlDoc.CreateElement("Cartera");
                    raiz.AppendChild(raizC);
                    XmlElement tipoMovC = xmlDoc.CreateElement("tipo_de_movimiento");
                    XmlElement folioC = xmlDoc.CreateElement("folio");
                    XmlElement folio_generalC = xmlDoc.CreateElement("folio_general");
                    XmlElement conceptoC = xmlDoc.CreateElement("concepto");
                    XmlElement concepto_documentoC = xmlDoc.CreateElement("concepto_del_documento");
                    XmlElement concepto_generalC = xmlDoc.CreateElement("concepto_general");
                    XmlElement clientesC = xmlDoc.CreateElement("clientes");
                    XmlElement fechaC = xmlDoc.CreateElement("fecha");
                    XmlElement horaC = xmlDoc.CreateElement("hora");
                    XmlElement fecha_registroC = xmlDoc.CreateElement("fecha_registro");
                    XmlElement usuarioC = xmlDoc.CreateElement("usuario");
                    XmlElement estatusC = xmlDoc.CreateElement("estatus");
                    XmlElement notasC = xmlDoc.CreateElement("notas");
                    XmlElement importeC = xmlDoc.CreateElement("importe");
                    XmlElement porcentaje_impuestoC = xmlDoc.CreateElement("porcentaje_impuesto");
                    XmlElement importe_impuestoC = xmlDoc.CreateElement("importe_impuesto");
                    XmlElement saldoC = xmlDoc.CreateElement("saldo");
                    XmlElement plazoC = xmlDoc.CreateElement("plazo");
                    XmlElement cajaC = xmlDoc.CreateElement("caja");
                    XmlElement sucursalC = xmlDoc.CreateElement("sucursal");
                    XmlElement contabilizadoC = xmlDoc.CreateElement("contabilizado");
                    XmlElement folio_liqC = xmlDoc.CreateElement("folio_liq");
                    XmlElement CONF_CFDICC = xmlDoc.CreateElement("CONF_CFDI");

                    // Twenty-three children are appended in creation order, ending with CONF_CFDI.
                    raizC.AppendChild(tipoMovC);
                    raizC.AppendChild(folioC);
                    raizC.AppendChild(folio_generalC);
                    raizC.AppendChild(conceptoC);
                    raizC.AppendChild(concepto_documentoC);
                    raizC.AppendChild(concepto_generalC);
                    raizC.AppendChild(clientesC);
                    raizC.AppendChild(fechaC);
                    raizC.AppendChild(horaC);
                    raizC.AppendChild(fecha_registroC);
                    raizC.AppendChild(usuarioC);
                    raizC.AppendChild(estatusC);
                    raizC.AppendChild(notasC);
                    raizC.AppendChild(importeC);
                    raizC.AppendChild(porcentaje_impuestoC);
                    raizC.AppendChild(importe_impuestoC);
                    raizC.AppendChild(saldoC);
                    raizC.AppendChild(plazoC);
                    raizC.AppendChild(cajaC);
                    raizC.AppendChild(sucursalC);
                    raizC.AppendChild(contabilizadoC);
                    raizC.AppendChild(folio_liqC);
                    raizC.AppendChild(CONF_CFDICC);

                    // The receivables literal is "3".
                    tipoMovC.InnerText = "3";
                    folioC.InnerText = Cartera.Rows[i]["FOL_DOC"].ToString();
                    folio_generalC.InnerText = Cartera.Rows[i]["FOL_GRL"].ToString();
                    conceptoC.InnerText = Cartera.Rows[i]["COD_CON"].ToString();
                    concepto_documentoC.InnerText = Cartera.Rows[i]["CON_CEP"].ToString();
                    concepto_generalC.InnerText = Cartera.Rows[i]["CON_GRL"].ToString();
                    clientesC.InnerText = Cartera.Rows[i]["COD_CLI"].ToString();
                    fechaC.InnerText = Cartera.Rows[i]["FEC_DOC"].ToString();
                    horaC.InnerText = Cartera.Rows[i]["HORA_DOC"].ToString();
                    fecha_registroC.InnerText = Cartera.Rows[i]["FEC_REG"].ToString();
                    usuarioC.InnerText = Cartera.Rows[i]["COD_USU"].ToString();
                    // estatus takes COD_STS, while the sales, invoice and order headers read
                    // STS_DOC or STS_PED.
                    estatusC.InnerText = Cartera.Rows[i]["COD_STS"].ToString();
                    notasC.InnerText = Cartera.Rows[i]["NOTA"].ToString();
                    importeC.InnerText = Cartera.Rows[i]["IMP_DOC"].ToString();
                    porcentaje_impuestoC.InnerText = Cartera.Rows[i]["POR_IMP"].ToString();
                    importe_impuestoC.InnerText = Cartera.Rows[i]["IVA_DOC"].ToString();
                    saldoC.InnerText = Cartera.Rows[i]["SAL_DOC"].ToString();
                    plazoC.InnerText = Cartera.Rows[i]["PLA_PAG"].ToString();
                    cajaC.InnerText = Cartera.Rows[i]["COD_CAJ"].ToString();
                    sucursalC.InnerText = Cartera.Rows[i]["COD_SUCU"].ToString();
                    contabilizadoC.InnerText = Cartera.Rows[i]["CONTAB"].ToString();
                    folio_liqC.InnerText = Cartera.Rows[i]["FOL_LIQ"].ToString();
                    CONF_CFDICC.InnerText = Cartera.Rows[i]["CONF_CFDI"].ToString();

                    // Affected documents match on three columns: FOL_DOC, FOL_GRL and COD_CON. Two
                    // receivables with the same folio but different concept codes therefore get
                    // separate line sets. Each value is escaped and quoted.
                    DocumentosAfectadosC = ComponentesNetGeneral.ObtieneDatosParaDataTable("SELECT * FROM tblRenCargosAbonos WHERE (FOL_DOC ='" + EscapaSql(Cartera.Rows[i]["FOL_DOC"].ToString()) + "') AND (FOL_GRL='" + EscapaSql(Cartera.Rows[i]["FOL_GRL"].ToString()) + "') AND (COD_CON='" + EscapaSql(Cartera.Rows[i]["COD_CON"].ToString()) + "')", conexionlectura);
                    cuenta1 = DocumentosAfectadosC.Rows.Count;
                    for (j = 0; j < cuenta1; j++)
                    {
                        // Each affected-document row adds one Documentos_Afectados under the
                        // receivable, after its header fields.
                        XmlElement raizAfectadosC = xmlDoc.CreateElement("Documentos_Afectados");
                        raizC.AppendChild(raizAfectadosC);
                        XmlElement folio_carterAfectadosC = xmlDoc.CreateElement("folio_carter");
                        XmlElement folio_documentoAfectadosC = xmlDoc.CreateElement("folio_documento");
                        XmlElement folio_generalAfectadosC = xmlDoc.CreateElement("folio_general");
                        XmlElement conceptoAfectadosC = xmlDoc.CreateElement("concepto");
                        XmlElement concepto_documentoAfectadosC = xmlDoc.CreateElement("concepto_documento");
                        XmlElement concepto_generalAfectadosC = xmlDoc.CreateElement("concepto_general");
                        XmlElement importe_aplicadoAfectadosC = xmlDoc.CreateElement("importe_aplicado");
                        // The element name contains an accented letter and is written through the
                        // UTF-8 encoding of the file.
                        XmlElement saldo_del_renglonAfectadosC = xmlDoc.CreateElement("saldo_del_renglón");
                        XmlElement totalAfectadosC = xmlDoc.CreateElement("total_del_documento");
                        XmlElement estatusAfectadosC = xmlDoc.CreateElement("estatus");


                        raizAfectadosC.AppendChild(folio_carterAfectadosC);
                        raizAfectadosC.AppendChild(folio_documentoAfectadosC);
                        raizAfectadosC.AppendChild(folio_generalAfectadosC);
                        raizAfectadosC.AppendChild(conceptoAfectadosC);
                        raizAfectadosC.AppendChild(concepto_documentoAfectadosC);
                        raizAfectadosC.AppendChild(concepto_generalAfectadosC);
                        raizAfectadosC.AppendChild(importe_aplicadoAfectadosC);
                        raizAfectadosC.AppendChild(saldo_del_renglonAfectadosC);
                        raizAfectadosC.AppendChild(totalAfectadosC);
                        raizAfectadosC.AppendChild(estatusAfectadosC);

                        // folio_carter repeats the receivable's FOL_DOC. folio_documento takes
                        // FOL_REF, the reference stored on the line.
                        folio_carterAfectadosC.InnerText = DocumentosAfectadosC.Rows[j]["FOL_DOC"].ToString();
                        folio_documentoAfectadosC.InnerText = DocumentosAfectadosC.Rows[j]["FOL_REF"].ToString();
                        folio_generalAfectadosC.InnerText = DocumentosAfectadosC.Rows[j]["FOL_GRL"].ToString();
                        conceptoAfectadosC.InnerText = DocumentosAfectadosC.Rows[j]["COD_CON"].ToString();
                        concepto_documentoAfectadosC.InnerText = DocumentosAfectadosC.Rows[j]["CON_CEP"].ToString();
                        concepto_generalAfectadosC.InnerText = DocumentosAfectadosC.Rows[j]["CON_GRL"].ToString();
                        importe_aplicadoAfectadosC.InnerText = DocumentosAfectadosC.Rows[j]["IMP_DOC"].ToString();
                        saldo_del_renglonAfectadosC.InnerText = DocumentosAfectadosC.Rows[j]["SAL_DOC"].ToString();
                        totalAfectadosC.InnerText = DocumentosAfectadosC.Rows[j]["TOT_DOC"].ToString();
                        estatusAfectadosC.InnerText = DocumentosAfectadosC.Rows[j]["COD_STS"].ToString();

                    }
                }
                // palomita5 is raised after the receivables loop completes.
                DP_General.palomita5 = true;
            }
            // The receivables form closes whether or not the section ran.
            formaAvance5.Close();



            //      ****       ALMACEN      *****      //

            FrmMensaje.valor = 5;
            // Stage 5 moves the flag from delfin5 to delfin6 and raises vista5.
            FrmMensaje.delfin5 = false;
            FrmMensaje.delfin6 = true;
            DP_General.vista5 = true;
            formaAvance6.Show();
            // The warehouse section depends on Enviar_ALM being exactly "1".
            if (DP_Consulta.consulta("SELECT Enviar_ALM FROM tbldp_config") == "1")
            {
                // sAlmacen is read through DP_General.conexionPrueba rather than the read
                // connection. When it is not empty, it replaces the warehouse code in the header
                // and in every line of this section. For example, "02" makes each almacen element
                // "02", whatever COD_ALM holds.
                sAlmacen = ComponentesNetGeneral.BuscaRegistroConVariasCondiciones("SELECT Almacen_AC FROM tbldp_config", DP_General.conexionPrueba);

                // Warehouse moves are filtered on FEC_MOV and ENVIADO.
                DatosGeneralesAlmacen = ComponentesNetGeneral.ObtieneDatosParaDataTable("SELECT * FROM tblGralAlmacen WHERE (ENVIADO BETWEEN " + movimientos + ") AND (FEC_MOV BETWEEN '" + EscapaSql(fecha1) + "' AND '" + EscapaSql(fecha2) + "')", conexionlectura);
                cuenta = DatosGeneralesAlmacen.Rows.Count;
                for (i = 0; i < cuenta; i++)
                {
                    // Each move becomes one Entradas_y_Salida element holding
                    // Datos_Generales_Almacen, followed by its Renglones_Almacen.
                    XmlElement raizAlmacen = xmlDoc.CreateElement("Entradas_y_Salida");
                    raiz.AppendChild(raizAlmacen);

                    XmlElement Datos_Generales_AlmacenAlmacen = xmlDoc.CreateElement("Datos_Generales_Almacen");
                    raizAlmacen.AppendChild(Datos_Generales_AlmacenAlmacen);
                    
                    XmlElement tipoMovAlmacen = xmlDoc.CreateElement("tipo_de_movimiento");
                    XmlElement folioAlmacen = xmlDoc.CreateElement("folio");
                    XmlElement folio_generalAlmacen = xmlDoc.CreateElement("folio_general");
                    XmlElement almacenAlmacen = xmlDoc.CreateElement("almacen");
                    XmlElement conceptoAlmacen = xmlDoc.CreateElement("concepto");
                    XmlElement concepto_AlmacenAlmacen = xmlDoc.CreateElement("concepto_almacen");
                    XmlElement concepto_generalAlmacen = xmlDoc.CreateElement("concepto_general");
                    XmlElement fechaAlmacen = xmlDoc.CreateElement("fecha");
                    XmlElement fecha_registroAlmacen = xmlDoc.CreateElement("fecha_registro");
                    XmlElement horaAlmacen = xmlDoc.CreateElement("hora");
                    XmlElement monedaAlmacen = xmlDoc.CreateElement("moneda");
                    XmlElement tipo_de_cambioAlmacen = xmlDoc.CreateElement("tipo_de_cambio");
                    XmlElement renglonesAlmacen = xmlDoc.CreateElement("renglones");
                    XmlElement cantidad_totalAlmacen = xmlDoc.CreateElement("cantidad_total");
                    XmlElement costo_totalAlmacen = xmlDoc.CreateElement("costo_total");
                    XmlElement estatusAlmacen = xmlDoc.CreateElement("estatus");
                    XmlElement almacen_de_referenciaAlmacen = xmlDoc.CreateElement("almacen_de_referencia");
                    XmlElement referencia_adicionalAlmacen = xmlDoc.CreateElement("referencia_adicional");
                    XmlElement referencia_traspasoAlmacen = xmlDoc.CreateElement("referencia_traspaso");
                    XmlElement usuarioAlmacen = xmlDoc.CreateElement("usuario");
                    XmlElement autorizaAlmacen = xmlDoc.CreateElement("autoriza");
                    XmlElement sucursalAlmacen = xmlDoc.CreateElement("sucursal");
                    XmlElement contabilizadoAlmacen = xmlDoc.CreateElement("contabilizado");

                    // Twenty-three header children are appended in creation order, ending with
                    // contabilizado.
                    Datos_Generales_AlmacenAlmacen.AppendChild(tipoMovAlmacen);
                    Datos_Generales_AlmacenAlmacen.AppendChild(folioAlmacen);
                    Datos_Generales_AlmacenAlmacen.AppendChild(folio_generalAlmacen);
                    Datos_Generales_AlmacenAlmacen.AppendChild(almacenAlmacen);
                    Datos_Generales_AlmacenAlmacen.AppendChild(conceptoAlmacen);
                    Datos_Generales_AlmacenAlmacen.AppendChild(concepto_AlmacenAlmacen);
                    Datos_Generales_AlmacenAlmacen.AppendChild(concepto_generalAlmacen);
                    Datos_Generales_AlmacenAlmacen.AppendChild(fechaAlmacen);
                    Datos_Generales_AlmacenAlmacen.AppendChild(fecha_registroAlmacen);
                    Datos_Generales_AlmacenAlmacen.AppendChild(horaAlmacen);
                    Datos_Generales_AlmacenAlmacen.AppendChild(monedaAlmacen);
                    Datos_Generales_AlmacenAlmacen.AppendChild(tipo_de_cambioAlmacen);
                    Datos_Generales_AlmacenAlmacen.AppendChild(renglonesAlmacen);
                    Datos_Generales_AlmacenAlmacen.AppendChild(cantidad_totalAlmacen);
                    Datos_Generales_AlmacenAlmacen.AppendChild(costo_totalAlmacen);
                    Datos_Generales_AlmacenAlmacen.AppendChild(estatusAlmacen);
                    Datos_Generales_AlmacenAlmacen.AppendChild(almacen_de_referenciaAlmacen);
                    Datos_Generales_AlmacenAlmacen.AppendChild(referencia_adicionalAlmacen);
                    Datos_Generales_AlmacenAlmacen.AppendChild(referencia_traspasoAlmacen);
                    Datos_Generales_AlmacenAlmacen.AppendChild(usuarioAlmacen);
                    Datos_Generales_AlmacenAlmacen.AppendChild(autorizaAlmacen);
                    Datos_Generales_AlmacenAlmacen.AppendChild(sucursalAlmacen);
                    Datos_Generales_AlmacenAlmacen.AppendChild(contabilizadoAlmacen);

                    // The warehouse literal is "4".
                    tipoMovAlmacen.InnerText = "4";
                    folioAlmacen.InnerText = DatosGeneralesAlmacen.Rows[i]["REF_MOV"].ToString();
                    folio_generalAlmacen.InnerText = DatosGeneralesAlmacen.Rows[i]["FOL_GRL"].ToString();

                    // Any non-empty configured code wins. Only an empty sAlmacen lets the row's
                    // own COD_ALM through.
                    if (sAlmacen.Length > 0)
                    {
                        almacenAlmacen.InnerText = sAlmacen;
                    }
                    else
                    {
                        // This fallback is the only path where the header's almacen shows the
                        // move's own warehouse.
                        almacenAlmacen.InnerText = DatosGeneralesAlmacen.Rows[i]["COD_ALM"].ToString();
                    }

                    conceptoAlmacen.InnerText = DatosGeneralesAlmacen.Rows[i]["CON_CEP"].ToString();
                    concepto_AlmacenAlmacen.InnerText = DatosGeneralesAlmacen.Rows[i]["COD_CON"].ToString();
                    concepto_generalAlmacen.InnerText = DatosGeneralesAlmacen.Rows[i]["CON_GRL"].ToString();
                    fechaAlmacen.InnerText = DatosGeneralesAlmacen.Rows[i]["FEC_MOV"].ToString();
                    fecha_registroAlmacen.InnerText = DatosGeneralesAlmacen.Rows[i]["FEC_REG"].ToString();
                    horaAlmacen.InnerText = DatosGeneralesAlmacen.Rows[i]["HORA_MOV"].ToString();
                    monedaAlmacen.InnerText = DatosGeneralesAlmacen.Rows[i]["COD_MON"].ToString();
                    tipo_de_cambioAlmacen.InnerText = DatosGeneralesAlmacen.Rows[i]["TIP_CAM"].ToString();
                    renglonesAlmacen.InnerText = DatosGeneralesAlmacen.Rows[i]["NUM_REN"].ToString();
                    cantidad_totalAlmacen.InnerText = DatosGeneralesAlmacen.Rows[i]["SUM_CAN"].ToString();
                    costo_totalAlmacen.InnerText = DatosGeneralesAlmacen.Rows[i]["COS_TOT"].ToString();
                    estatusAlmacen.InnerText = DatosGeneralesAlmacen.Rows[i]["COD_STS"].ToString();
                    almacen_de_referenciaAlmacen.InnerText = DatosGeneralesAlmacen.Rows[i]["ALM_REF"].ToString();
                    referencia_adicionalAlmacen.InnerText = DatosGeneralesAlmacen.Rows[i]["REF_ADI"].ToString();
                    referencia_traspasoAlmacen.InnerText = DatosGeneralesAlmacen.Rows[i]["REF_TRA"].ToString();
                    usuarioAlmacen.InnerText = DatosGeneralesAlmacen.Rows[i]["COD_USU"].ToString();
                    autorizaAlmacen.InnerText = DatosGeneralesAlmacen.Rows[i]["USU_AUT"].ToString();
                    // sucursal takes SUC_REF rather than COD_SUCU, unlike the other sections.
                    sucursalAlmacen.InnerText = DatosGeneralesAlmacen.Rows[i]["SUC_REF"].ToString(); 
                    contabilizadoAlmacen.InnerText = DatosGeneralesAlmacen.Rows[i]["CONTAB"].ToString();

                    // Lines are matched using the header's first column by position, not REF_MOV
                    // by name. This query therefore relies on tblGralAlmacen keeping its key as
                    // column 0, while the header's folio element reads REF_MOV by name.
                    RenglonAlmancen = ComponentesNetGeneral.ObtieneDatosParaDataTable("SELECT * FROM tblRenAlmacen WHERE REF_MOV = '" + EscapaSql(DatosGeneralesAlmacen.Rows[i][0].ToString()) + "'", conexionlectura);
                    cuenta1 = RenglonAlmancen.Rows.Count;
                    for (j = 0; j < cuenta1; j++)
                    {
                        // Each line row adds one Renglones_Almacen under the move, after the
                        // header block.
                        XmlElement raizRenAlmacen = xmlDoc.CreateElement("Renglones_Almacen");
                        raizAlmacen.AppendChild(raizRenAlmacen);
                        XmlElement folioRenAlmacen = xmlDoc.CreateElement("folio");
                        XmlElement almacenRenAlmacen = xmlDoc.CreateElement("almacen");
                        XmlElement almacen_de_referenciaRenAlmacen = xmlDoc.CreateElement("almacen_de_referencia");
                        XmlElement articuloRenAlmacen = xmlDoc.CreateElement("articulo");
                        XmlElement cantidadRenAlmacen = xmlDoc.CreateElement("cantidad");
                        XmlElement unidadRenAlmacen = xmlDoc.CreateElement("unidad");
                        XmlElement equivalenciaRenAlmacen = xmlDoc.CreateElement("equivalencia");
                        XmlElement costo_unitarioRenAlmacen = xmlDoc.CreateElement("costo_unitario");
                        XmlElement loteRenAlmacen = xmlDoc.CreateElement("lote");
                        XmlElement fecha_de_caducidadRenAlmacen = xmlDoc.CreateElement("fecha_de_caducidad");
                        XmlElement usuarioRenAlmacen = xmlDoc.CreateElement("usuario");
                        XmlElement tipo_de_cambioRenAlmacen = xmlDoc.CreateElement("tipo_de_cambio");

                        // Twelve line children are appended in creation order, from folio to
                        // tipo_de_cambio.
                        raizRenAlmacen.AppendChild(folioRenAlmacen);
                        raizRenAlmacen.AppendChild(almacenRenAlmacen);
                        raizRenAlmacen.AppendChild(almacen_de_referenciaRenAlmacen);
                        raizRenAlmacen.AppendChild(articuloRenAlmacen);
                        raizRenAlmacen.AppendChild(cantidadRenAlmacen);
                        raizRenAlmacen.AppendChild(unidadRenAlmacen);
                        raizRenAlmacen.AppendChild(equivalenciaRenAlmacen);
                        raizRenAlmacen.AppendChild(costo_unitarioRenAlmacen);
                        raizRenAlmacen.AppendChild(loteRenAlmacen);
                        raizRenAlmacen.AppendChild(fecha_de_caducidadRenAlmacen);
                        raizRenAlmacen.AppendChild(usuarioRenAlmacen);
                        raizRenAlmacen.AppendChild(tipo_de_cambioRenAlmacen);

                        folioRenAlmacen.InnerText = RenglonAlmancen.Rows[j]["REF_MOV"].ToString();

                        // The same override rule is applied per line. With a configured code,
                        // header and lines always show the same warehouse.
                        if (sAlmacen.Length > 0)
                        {
                            almacenRenAlmacen.InnerText = sAlmacen;
                        }
                        else
                        {
                            almacenRenAlmacen.InnerText = RenglonAlmancen.Rows[j]["COD_ALM"].ToString();
                        }

                        // almacen_de_referencia is never overridden. It always comes from the
                        // line's ALM_REF.
                        almacen_de_referenciaRenAlmacen.InnerText = RenglonAlmancen.Rows[j]["ALM_REF"].ToString();
                        articuloRenAlmacen.InnerText = RenglonAlmancen.Rows[j]["COD1_ART"].ToString();
                        cantidadRenAlmacen.InnerText = RenglonAlmancen.Rows[j]["CAN_REN"].ToString();
                        unidadRenAlmacen.InnerText = RenglonAlmancen.Rows[j]["COD_UND"].ToString();
                        equivalenciaRenAlmacen.InnerText = RenglonAlmancen.Rows[j]["EQV_UND"].ToString();
                        costo_unitarioRenAlmacen.InnerText = RenglonAlmancen.Rows[j]["COS_UNI"].ToString();
                        loteRenAlmacen.InnerText = RenglonAlmancen.Rows[j]["NUM_LOT"].ToString();
                        fecha_de_caducidadRenAlmacen.InnerText = RenglonAlmancen.Rows[j]["FEC_CAD"].ToString();
                        usuarioRenAlmacen.InnerText = RenglonAlmancen.Rows[j]["COD_USU"].ToString();
                        // tipo_de_cambio on the line takes TC_ART, while the header takes TIP_CAM.
                        tipo_de_cambioRenAlmacen.InnerText = RenglonAlmancen.Rows[j]["TC_ART"].ToString();

                    }
                }
                // palomita6 is raised after the warehouse loop completes.
                DP_General.palomita6 = true;
            }
            // The warehouse form closes here. The returns section that follows runs with no form
            // of its own.
            formaAvance6.Close();


            //      ****       Devolucion Clientes      *****      //
            if (DP_Consulta.consulta("SELECT ENVIAR_DEV FROM tbldp_config") == "1")
            {
                // Returns have no progress form and no palomita or vista flag. They are filtered
                // on FEC_REG and ENVIADO and run between closing the warehouse form and
                // formaUltimo.
                Devoluciones = ComponentesNetGeneral.ObtieneDatosParaDataTable("SELECT * FROM tblEncDevolucion WHERE (ENVIADO BETWEEN " + movimientos + ") AND (FEC_REG BETWEEN '" + EscapaSql(fecha1) + "' AND '" + EscapaSql(fecha2) + "')", conexionlectura);
                cuenta = Devoluciones.Rows.Count;
                for (i = 0; i < cuenta; i++)
                {
                    // Each return header becomes one Devolucion_Cliente holding
                    // Datos_Generales_DC, followed by its lines.
                    XmlElement raizDC = xmlDoc.CreateElement("Devolucion_Cliente");
                    raiz.AppendChild(raizDC);
                    //Raiz Datos Generales DCC
                    XmlElement datosGenDC = xmlDoc.CreateElement("Datos_Generales_DC");
                    raizDC.AppendChild(datosGenDC);

                    XmlElement tipoMovDC = xmlDoc.CreateElement("tipo_de_movimiento");
                    XmlElement folioDC = xmlDoc.CreateElement("folioDC");
                    XmlElement conceptoDC = xmlDoc.CreateElement("conceptoDC");
                    XmlElement folioconceptoDC = xmlDoc.CreateElement("folioconceptoDC");
                    XmlElement conceptogralDC = xmlDoc.CreateElement("conceptogralDC");
                    XmlElement folgralconceptoDC = xmlDoc.CreateElement("folgralconceptoDC");
                    XmlElement tipoDC = xmlDoc.CreateElement("tipoDC");
                    XmlElement referenciaDC = xmlDoc.CreateElement("referenciaDC");
                    XmlElement facturaDC = xmlDoc.CreateElement("facturaDC");
                    XmlElement clienteDC = xmlDoc.CreateElement("clienteDC");
                    XmlElement fechaDC = xmlDoc.CreateElement("fechaDC");
                    XmlElement fecharegistroDC = xmlDoc.CreateElement("fecharegistroDC");
                    XmlElement horaDC = xmlDoc.CreateElement("horaDC");
                    XmlElement subtotalDC = xmlDoc.CreateElement("subtotalDC");
                    XmlElement impuestoDC = xmlDoc.CreateElement("impuestoDC");
                    XmlElement importe_exentoDC = xmlDoc.CreateElement("importe_exentoDC");
                    XmlElement totalDC = xmlDoc.CreateElement("totalDC");
                    XmlElement regcargoDC = xmlDoc.CreateElement("regcargoDC");
                    XmlElement impuesto_integradoDC = xmlDoc.CreateElement("impuesto_integradoDC");
                    XmlElement almacenDC = xmlDoc.CreateElement("almacenDC");
                    XmlElement estatusDC = xmlDoc.CreateElement("estatusDC");
                    XmlElement notasDC = xmlDoc.CreateElement("notasDC");
                    XmlElement usuarioDC = xmlDoc.CreateElement("usuarioDC");
                    XmlElement sucursalDC = xmlDoc.CreateElement("sucursalDC");
                    XmlElement contabilizadaDC = xmlDoc.CreateElement("contabilizadaDC");
                    XmlElement conf_cfdiCC = xmlDoc.CreateElement("conf_cfdi");


                    // Twenty-six header children are appended in creation order, ending with
                    // conf_cfdi.
                    datosGenDC.AppendChild(tipoMovDC);
                    datosGenDC.AppendChild(folioDC);
                    datosGenDC.AppendChild(conceptoDC);
                    datosGenDC.AppendChild(folioconceptoDC);
                    datosGenDC.AppendChild(conceptogralDC);
                    datosGenDC.AppendChild(folgralconceptoDC);
                    datosGenDC.AppendChild(tipoDC);
                    datosGenDC.AppendChild(referenciaDC);
                    datosGenDC.AppendChild(facturaDC);
                    datosGenDC.AppendChild(clienteDC);
                    datosGenDC.AppendChild(fechaDC);
                    datosGenDC.AppendChild(fecharegistroDC);
                    datosGenDC.AppendChild(horaDC);
                    datosGenDC.AppendChild(subtotalDC);
                    datosGenDC.AppendChild(impuestoDC);
                    datosGenDC.AppendChild(importe_exentoDC);
                    datosGenDC.AppendChild(totalDC);
                    datosGenDC.AppendChild(regcargoDC);
                    datosGenDC.AppendChild(impuesto_integradoDC);
                    datosGenDC.AppendChild(almacenDC);
                    datosGenDC.AppendChild(estatusDC);
                    datosGenDC.AppendChild(notasDC);
                    datosGenDC.AppendChild(usuarioDC);
                    datosGenDC.AppendChild(sucursalDC);
                    datosGenDC.AppendChild(contabilizadaDC);
                    datosGenDC.AppendChild(conf_cfdiCC);

                    // The returns literal is "1", the same literal written for sales notes.
                    tipoMovDC.InnerText = "1";
                    folioDC.InnerText = Devoluciones.Rows[i]["FOL_DEV"].ToString();
                    conceptoDC.InnerText = Devoluciones.Rows[i]["COD_CON"].ToString();
                    folioconceptoDC.InnerText = Devoluciones.Rows[i]["FOL_CON"].ToString();
                    conceptogralDC.InnerText = Devoluciones.Rows[i]["CON_GRL"].ToString();
                    folgralconceptoDC.InnerText = Devoluciones.Rows[i]["FOL_GRL"].ToString();
                    tipoDC.InnerText = Devoluciones.Rows[i]["TIP_DEV"].ToString();
                    referenciaDC.InnerText = Devoluciones.Rows[i]["REF_DOC"].ToString();
                    // facturaDC takes FOLIO_FACT and referenciaDC takes REF_DOC. Both are copied
                    // as they are, without any lookup.
                    facturaDC.InnerText = Devoluciones.Rows[i]["FOLIO_FACT"].ToString();
                    clienteDC.InnerText = Devoluciones.Rows[i]["COD_CLI"].ToString(); ;
                    fechaDC.InnerText = Devoluciones.Rows[i]["FEC_DEV"].ToString();
                    fecharegistroDC.InnerText = Devoluciones.Rows[i]["FEC_REG"].ToString();
                    horaDC.InnerText = Devoluciones.Rows[i]["HORA_REG"].ToString();
                    subtotalDC.InnerText = Devoluciones.Rows[i]["SUB_DEV"].ToString();
                    impuestoDC.InnerText = Devoluciones.Rows[i]["IVA_DEV"].ToString();
                    importe_exentoDC.InnerText = Devoluciones.Rows[i]["IMPTO_IMPTOT"].ToString();
                    totalDC.InnerText = Devoluciones.Rows[i]["TOT_DEV"].ToString();
                    regcargoDC.InnerText = Devoluciones.Rows[i]["REG_CARGO"].ToString(); 
                    impuesto_integradoDC.InnerText = Devoluciones.Rows[i]["IMPTO_INT"].ToString();
                    almacenDC.InnerText = Devoluciones.Rows[i]["COD_ALM"].ToString();
                    estatusDC.InnerText = Devoluciones.Rows[i]["COD_STS"].ToString();
                    notasDC.InnerText = Devoluciones.Rows[i]["NOTA"].ToString(); 
                    usuarioDC.InnerText = Devoluciones.Rows[i]["COD_USU"].ToString();
                    sucursalDC.InnerText = Devoluciones.Rows[i]["COD_SUCU"].ToString(); 
                    contabilizadaDC.InnerText = Devoluciones.Rows[i]["CONTAB"].ToString();
                    conf_cfdiCC.InnerText = Devoluciones.Rows[i]["CONF_CFDI"].ToString();

                    // Return lines are matched on FOL_DEV with the header's escaped folio.
                    RenDevoluciones = ComponentesNetGeneral.ObtieneDatosParaDataTable("SELECT * FROM tblRenDevolucion WHERE FOL_DEV ='" + EscapaSql(Devoluciones.Rows[i]["FOL_DEV"].ToString()) + "'", conexionlectura);
                    cuenta1 = RenDevoluciones.Rows.Count;
                    for (j = 0; j < cuenta1; j++)
                    {
                        // Each line row adds one Partidas_DC under the return. Its child names all
                        // end in RENDC.
                        XmlElement raizPRDC = xmlDoc.CreateElement("Partidas_DC");
                        raizDC.AppendChild(raizPRDC);
                        XmlElement folioPRDC = xmlDoc.CreateElement("folioRENDC");
                        XmlElement foliogeneralPRDC = xmlDoc.CreateElement("foliogeneralRENDC");
                        XmlElement cantidadPRDC = xmlDoc.CreateElement("cantidadRENDC");
                        XmlElement articuloPRDC = xmlDoc.CreateElement("articuloRENDC");
                        XmlElement sustituidoPRDC = xmlDoc.CreateElement("sustituidoRENDC");
                        XmlElement unidadPRDC = xmlDoc.CreateElement("unidadRENDC");
                        XmlElement precio_ventaPRDC = xmlDoc.CreateElement("precio_ventaRENDC");
                        XmlElement equivalenciaPRDC = xmlDoc.CreateElement("equivalenciaRENDC");
                        XmlElement costo_de_ventaPRDC = xmlDoc.CreateElement("costo_de_ventaRENDC");
                        XmlElement movimientoPRDC = xmlDoc.CreateElement("movimientoRENDC");
                        XmlElement importe_exentoPRDC = xmlDoc.CreateElement("importe_exentoRENDC");
                        XmlElement precio_netoPRDC = xmlDoc.CreateElement("precio_netoRENDC");
                        XmlElement codigo_impto1PRDC = xmlDoc.CreateElement("codigo_impto1RENDC");
                        XmlElement codigo_impto2PRDC = xmlDoc.CreateElement("codigo_impto2RENDC");
                        XmlElement porcentaje_impto1PRDC = xmlDoc.CreateElement("porcentaje_impto1RENDC");
                        XmlElement porcentaje_impto2PRDC = xmlDoc.CreateElement("porcentaje_impto2RENDC");
                        XmlElement importe_impto1PRDC = xmlDoc.CreateElement("importe_impto1RENDC");
                        XmlElement importe_impto2PRDC = xmlDoc.CreateElement("importe_impto2RENDC");

                        // Eighteen line children are appended in creation order, ending with the
                        // two tax amounts.
                        raizPRDC.AppendChild(folioPRDC);
                        raizPRDC.AppendChild(foliogeneralPRDC);
                        raizPRDC.AppendChild(cantidadPRDC);
                        raizPRDC.AppendChild(articuloPRDC);
                        raizPRDC.AppendChild(sustituidoPRDC);
                        raizPRDC.AppendChild(unidadPRDC);
                        raizPRDC.AppendChild(precio_ventaPRDC);
                        raizPRDC.AppendChild(equivalenciaPRDC);
                        raizPRDC.AppendChild(costo_de_ventaPRDC);
                        raizPRDC.AppendChild(movimientoPRDC);
                        raizPRDC.AppendChild(importe_exentoPRDC);
                        raizPRDC.AppendChild(precio_netoPRDC);
                        raizPRDC.AppendChild(codigo_impto1PRDC);
                        raizPRDC.AppendChild(codigo_impto2PRDC);
                        raizPRDC.AppendChild(porcentaje_impto1PRDC);
                        raizPRDC.AppendChild(porcentaje_impto2PRDC);
                        raizPRDC.AppendChild(importe_impto1PRDC);
                        raizPRDC.AppendChild(importe_impto2PRDC);

                        // folioRENDC repeats FOL_DEV, which equals the parent return's folioDC
                        // because of the WHERE clause.
                        folioPRDC.InnerText = RenDevoluciones.Rows[j]["FOL_DEV"].ToString();
                        foliogeneralPRDC.InnerText = RenDevoluciones.Rows[j]["FOL_GRL"].ToString();
                        cantidadPRDC.InnerText = RenDevoluciones.Rows[j]["CAN_DEV"].ToString();
                        articuloPRDC.InnerText = RenDevoluciones.Rows[j]["COD1_ART"].ToString();
                        sustituidoPRDC.InnerText = RenDevoluciones.Rows[j]["SUS1_ART"].ToString();
                        unidadPRDC.InnerText = RenDevoluciones.Rows[j]["COD_UND"].ToString();
                        precio_ventaPRDC.InnerText = RenDevoluciones.Rows[j]["PCIO_ART"].ToString();
                        equivalenciaPRDC.InnerText = RenDevoluciones.Rows[j]["EQV_UND"].ToString();
                        costo_de_ventaPRDC.InnerText = RenDevoluciones.Rows[j]["COS_ART"].ToString();
                        movimientoPRDC.InnerText = RenDevoluciones.Rows[j]["NUM_MOV"].ToString();
                        importe_exentoPRDC.InnerText = RenDevoluciones.Rows[j]["IMPTO_IMP"].ToString();
                        precio_netoPRDC.InnerText = RenDevoluciones.Rows[j]["PCIO_NETO"].ToString();
                        codigo_impto1PRDC.InnerText = RenDevoluciones.Rows[j]["COD1_IMP"].ToString();
                        codigo_impto2PRDC.InnerText = RenDevoluciones.Rows[j]["COD2_IMP"].ToString();
                        porcentaje_impto1PRDC.InnerText = RenDevoluciones.Rows[j]["IMP1_ART"].ToString();
                        porcentaje_impto2PRDC.InnerText = RenDevoluciones.Rows[j]["IMP2_ART"].ToString();
                        importe_impto1PRDC.InnerText = RenDevoluciones.Rows[j]["IMP1_REG"].ToString();
                        importe_impto2PRDC.InnerText = RenDevoluciones.Rows[j]["IMP2_REG"].ToString();
                    }
                }
            }



            //********RAIZ VERSION *******
            XmlElement raizDV = xmlDoc.CreateElement("DatosVersion");
            // DatosVersion is appended once per package, after every section element. When every
            // section is disabled, the root holds only this block.
            raiz.AppendChild(raizDV);

            // The version children are created in one order and appended in another. See the
            // AppendChild calls that follow.
            XmlElement verDV = xmlDoc.CreateElement("version");
            XmlElement sapDV = xmlDoc.CreateElement("SAP");
            XmlElement dependenciaDV = xmlDoc.CreateElement("dependencia");
            XmlElement ipDV = xmlDoc.CreateElement("ip");
            XmlElement basdatosGB = xmlDoc.CreateElement("basedatosGB");
            XmlElement basdatosDP = xmlDoc.CreateElement("basedatosDP");
           
            // The output order is version, dependencia, SAP, ip, basedatosGB, basedatosDP. SAP is
            // created second but appended third.
            raizDV.AppendChild(verDV);
            raizDV.AppendChild(dependenciaDV);
            raizDV.AppendChild(sapDV);
            raizDV.AppendChild(ipDV);
            raizDV.AppendChild(basdatosGB);
            raizDV.AppendChild(basdatosDP);

            // tblversion is expected to hold a single row. Any other row count takes the path that
            // reduces the table to its highest version.
            DataTable consversion = ComponentesNetGeneral.ObtieneDatosParaDataTable("SELECT * FROM tblversion;", conexionlectura);
            if (consversion.Rows.Count == 1)
            {
                // With exactly one row, its VER column is written as it is.
                verDV.InnerText = consversion.Rows[0]["VER"].ToString();
                // The SAP element takes RFC3_EMP from tblEmpresa, and the same query is repeated
                // on both paths.
                sapDV.InnerText = ComponentesNetGeneral.BuscaRegistroConVariasCondiciones("SELECT RFC3_EMP FROM tblEmpresa;", conexionlectura);
            }
            else
            {
                // With several rows, the highest VER is used. For example, rows 3 and 5 give "5".
                string versioMA = ComponentesNetGeneral.BuscaRegistroConVariasCondiciones("SELECT MAX(VER) FROM tblversion;", conexionlectura);
                verDV.InnerText = versioMA;
                sapDV.InnerText = ComponentesNetGeneral.BuscaRegistroConVariasCondiciones("SELECT RFC3_EMP FROM tblEmpresa;", conexionlectura);
                // Every row except the highest version is deleted through the read connection.
                // Rows 3 and 5 leave only 5, so the next run takes the single-row path.
                ComponentesNetGeneral.FunicionEjecucion("DELETE FROM tblversion WHERE VER <> " + versioMA, conexionlectura);
            }
            // dependencia takes COD_SUCU from tblparametrosgenerales, a different source from the
            // principal-branch code used in the file name and the package logs.
            dependenciaDV.InnerText = ComponentesNetGeneral.BuscaRegistroConVariasCondiciones("SELECT COD_SUCU FROM tblparametrosgenerales;", conexionlectura);
            try
            {
                // Any exception from ipPublica is caught, so the package is still built with an
                // empty ip element.
                ipDV.InnerText = ipPublica();
            }
            catch
            {
                ipDV.InnerText = "";
            }
            // basedatosGB names the database behind conexionlectura, and basedatosDP the one
            // behind DP_General.conexionGlobal.
            basdatosGB.InnerText = DP_Consulta.nombreBaseDatos(conexionlectura);
            basdatosDP.InnerText = DP_Consulta.nombreBaseDatos(DP_General.conexionGlobal);

            // The final stage sets valor to 6, clears delfin6 and raises vista6 before formaUltimo
            // is shown.
            FrmMensaje.valor = 6;
            FrmMensaje.delfin6 = false;
            DP_General.vista6 = true;
            // formaUltimo is closed straight after Show, so it is only briefly visible.
            formaUltimo.Show();
            formaUltimo.Close();
            // Every palomita and vista flag is cleared here, so the next run starts with them
            // lowered. These lines are reached only if no section threw.
            DP_General.palomita = false;
            DP_General.palomita2 = false;
            DP_General.palomita3 = false;
            DP_General.palomita4 = false;
            DP_General.palomita5 = false;
            DP_General.palomita6 = false;
            DP_General.vista = false;
            DP_General.vista2 = false;
            DP_General.vista3 = false;
            DP_General.vista4 = false;
            DP_General.vista5 = false;
            DP_General.vista6 = false;

            // Save writes the whole DOM to nombre2 and replaces the stub. From here the XML file
            // is complete, with the declaration read back from the stub.
            xmlDoc.Save(nombre2);

            //transfieres los archivos a el servidor donde creaste el webservice  
            

            string[] rutaArchivoSinExtencion = new string[5];
            // Dropping the last four characters removes ".xml": "dir\S1_Norte_stamp.xml" becomes
            // "dir\S1_Norte_stamp".
            rutaArchivoSinExtencion[0] = nombre2.Substring(0, nombre2.Length - 4);    
            
            //Para sacar el id de la empresa que se esta enviando 
            String c = "SELECT CONX_DP FROM tblEmpresas WHERE NUM_EMP = " + Convert.ToInt32(DP_General.idEmpresa);
            // conx is looked up through DP_General.conexionD using idEmpresa converted to Int32. A
            // value that Convert.ToInt32 cannot convert throws here, outside the try block below.
            // conx is later written into tblac_paquetes.
            String conx = ComponentesNetGeneral.CuentaRegistrosOLE(c, DP_General.conexionD);

            // Splitting on backslash leaves the bare name, without folder or extension, as the
            // last element.
            string[] nombreCompleto = rutaArchivoSinExtencion[0].Split(Convert.ToChar("\\"));

            // fecha is reused. It now holds date digits only, and is written into both package log
            // rows.
            fecha = DateTime.Now.ToString("yyyyMMdd");
            string extencion = rutaArchivoSinExtencion[0] + ".zip";
            // nombrePaquete is the file name without extension, for example "S1_Norte_stamp". The
            // zip is named from it.
            string nombrePaquete = nombreCompleto[nombreCompleto.Length - 1];

            // The upload below reads ruta plus nombrePaquete plus ".zip", so compression is
            // expected to leave the archive in ruta under that name.
            ComponentesNetGeneral.ComprimeArchivo(ruta, nombre, nombrePaquete);

            // Only the compressed package remains after the XML is deleted. If compression threw,
            // the method has already left and the XML stays on disk.
            File.Delete(nombre2);


            // The package is logged with Envio_Recep 4 before any upload attempt. Conexion is
            // "DSN=" followed by Cnx_Administrador, and Sucursal is the principal branch code. The
            // name logged equals nombrePaquete plus ".zip".
            DP_Guarda.GuardaCambios("INSERT INTO tbldp_paquetes(Nombre_Paquete, Fecha, Conexion, Envio_Recep, Sucursal) VALUES ('" + EscapaSql(nombreCompleto[nombreCompleto.Length - 1]) + ".zip', '" + fecha + "', 'DSN=" + DP_Consulta.consulta("SELECT Cnx_Administrador FROM tbldp_config") + "', 4, '" + ComponentesNetGeneral.BuscaRegistroConVariasCondiciones("SELECT COD_SUCU FROM tblsucursales WHERE ES_PRINCIPAL <> 0", conexionlectura) + "')");

            // conteoerror records how far the upload sequence got. The error message reports it,
            // so a failure shows the step number that was reached.
            Int32 conteoerror = 0;

            try
            {
                conteoerror = 1;
                // The service address is read from the configuration on each run and assigned to
                // obtiene before any call to it.
                url = DP_Consulta.consulta("SELECT Cnx_WebService FROM tbldp_config");
                obtiene.Url = url;
                conteoerror = 2;
                // The zip's bytes are read from ruta and sent under the file name with ".zip". A
                // failure here leaves conteoerror at 2.
                obtiene.UploadFile(transferencia.ReadBinaryFile(ruta + "\\", nombrePaquete + ".zip"), nombrePaquete + ".zip");
                conteoerror = 3;
                // The seven static header tables are passed in section order once the upload call
                // has returned. A failure here or later shows step 3 or more, after the file was
                // already sent.
                DP_Guarda.CambiaEstadoDeEnvio(DatosGeneralesNV, DatosGeneralesFact, DatosGeneralesPedido, OperacionesDeCaja, Cartera, DatosGeneralesAlmacen, Devoluciones);
                conteoerror = 4;
                // The package is recorded in tblac_paquetes with Envio_Recep 2, Carga 1 and
                // Tam_Bytes 0, using conx as the connection and fecha as both the date and the
                // creation date.
                DP_Guarda.GuardaPaqueteEnAdministrador("INSERT INTO tblac_paquetes(Nombre_Paquete, Fecha, Conexion, Envio_Recep, Sucursal, Fecha_Crea, Carga, Tam_Bytes, Fecha_Procesa) VALUES ('" + EscapaSql(nombrePaquete) + ".zip', '" + fecha + "', '" + conx + "', 2, '" + ComponentesNetGeneral.BuscaRegistroConVariasCondiciones("SELECT COD_SUCU FROM tblsucursales WHERE ES_PRINCIPAL <> 0;", conexionlectura) + "','" + fecha + "',  1, 0, '19000101');");
                conteoerror = 5;
                // After every step succeeds, the local log row for this package changes from 4 to
                // 1.
                DP_Guarda.GuardaCambios("UPDATE tbldp_paquetes SET Envio_Recep = 1 WHERE Nombre_Paquete ='" + EscapaSql(nombrePaquete) + ".zip'");
            }
            catch (Exception o)
            {
                // Any exception in the sequence sets the local log row to -1, whichever step
                // failed.
                DP_Guarda.GuardaCambios("UPDATE tbldp_paquetes SET Envio_Recep = -1 WHERE Nombre_Paquete ='" + EscapaSql(nombrePaquete) + ".zip'");
                // The message shows the step number, a line break, the exception message, five
                // dashes and the inner exception. A null inner exception adds nothing, so a failed
                // upload could read "2", a new line, the message and "-----".
                MessageBox.Show(conteoerror.ToString() + Environment.NewLine + o.Message + "-----" + o.InnerException);
            }


            #endregion
        }
        #endregion

        /// <summary>
        /// Doubles each single quote so a value stays inside the quoted SQL literal it is placed
        /// in. A null value is returned as null.
        /// </summary>
        private static String EscapaSql(String valor)
        {
            // For example, "A'B" becomes "A''B" and a value without quotes comes back unchanged. A
            // null result concatenated into the SQL text adds nothing, giving an empty literal.
            return valor == null ? valor : valor.Replace("'", "''");
        }
    }
}
