/*
 * Reads and writes orders stored as one header row in tblEncPedidos plus line rows in
 * tblRenPedidos, all keyed by FOL_PED, using SQL text built by concatenation and passed to
 * DataBase. Each method builds its own DataBase from the three instance fields, opens and closes
 * what it needs, and keeps nothing between calls. The read methods run a header reader and, for
 * each header row, a nested line reader on the same connection. AddPedido retries with fresh
 * folios from FunctionStatic.RegresaFolioGrl until the insert succeeds. UpdateEstatusPedido first
 * loads the order through GetPedido, then moves it one status step and triggers warehouse
 * transfers, sales notes, client and delivery-person charges, and ticket printing.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Collections;
using System.Globalization;
using System.Windows.Forms;
using PS_ValidarArticulo;
using PS_FuncionesVB;


namespace Pacific
{
    /// <summary>
    /// Holds only the three values that every method hands to a new DataBase and to the helper
    /// managers. No connection, reader or order stays open between calls, so an instance can be
    /// reused for any number of calls in any order.
    /// </summary>
    public class ManagerPedidos
    {
        /// <summary>
        /// Company number passed, together with appPath and conexionDelfinEmpresas, to every
        /// DataBase, ManagerProducts, Almacenista, Impuestos and ManagerVendedores created here,
        /// and to FunctionStatic.RegresaFolioGrl.
        /// </summary>
        short companyId;
        /// <summary>
        /// Besides going to DataBase, this path is the ini location for the ReadIni calls in
        /// UpdateEstatusPedido (warehouses and edition). The one exception is the CARGO_VENTA key,
        /// which is read under Application.StartupPath.
        /// </summary>
        string appPath = "";
        /// <summary>
        /// Internal, so other classes in the assembly can assign it after construction. Each method
        /// reads it when it builds its DataBase, so a change takes effect on the next call.
        /// </summary>
        internal string conexionDelfinEmpresas = "";

        /// <summary>
        /// Only stores values and touches no database, so constructing an instance never fails on
        /// connection problems; those surface in the first method call.
        /// </summary>
        public ManagerPedidos(string appPath, short companyId, string conexionBDEmpresas)
        {
            this.appPath = appPath;
            this.companyId = companyId;
            this.conexionDelfinEmpresas = "";
        }

        /// <summary>
        /// Doubles each single quote so a value can sit inside a quoted SQL literal, e.g. O'Neil
        /// becomes O''Neil and the text 'A''B' stays one literal. A null comes back as null, and
        /// string concatenation then inserts nothing, so a null field is written as ''.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? value : value.Replace("'", "''");
        }

        /// <summary>
        /// Loads one order with its lines, or returns null when no header matches both the folio
        /// and the type. The folio is escaped and the type enum is written as its byte value, so an
        /// enum value above 255 makes Convert.ToByte throw OverflowException before any query runs.
        /// </summary>
        public PedidoED GetPedido(string folio, TypePedido tipoPedido)
        {
            PedidoED pedido = null;

            // The connection is opened here and handed to every ExecuteReader call, so the header
            // reader and all line readers in this method share it.
            DataBase database = new DataBase(appPath, companyId, conexionDelfinEmpresas);
            System.Data.Common.DbConnection conexion = database.CreateDBConnection();
            conexion.Open();

            System.Data.Common.DbDataReader encabezado = database.ExecuteReader(@"SELECT tblEncPedidos.FOL_PED, tblEncPedidos.FEC_PED, tblEncPedidos.COD_RUTA, tblEncPedidos.COD_CLI, tblEncPedidos.COD_VEN, tblEncPedidos.HORA_DOC, tblEncPedidos.STS_PED, tblEncPedidos.NUM_CAM, tblEncPedidos.COD_ALM, tblEncPedidos.SUB_PED, tblEncPedidos.IVA_PED, tblEncPedidos.TOT_PED, tblEncPedidos.NOTA, tblEncPedidos.REF_PED, tblEncPedidos.COD_SUCU, tblEncPedidos.IMPTO_IMPTOT, tblEncPedidos.IMPTO_INT, tblEncPedidos.TIPO_PED, tblEncPedidos.CAM_PED "
                + "FROM tblEncPedidos "
                + "WHERE tblEncPedidos.FOL_PED ='" + EscapeSql(folio) + "' AND TIPO_PED=" + Convert.ToByte(tipoPedido) + " ;",
                conexion);

            // If several header rows carried the same folio and type, each pass replaces pedido,
            // so the last row read is the one returned; the earlier objects are dropped.
            while (encabezado.Read())
            {
                pedido = new PedidoED();
                pedido.Folio = encabezado["FOL_PED"].ToString();
                pedido.Fecha = Convert.ToDateTime(encabezado["FEC_PED"]);
                pedido.Ruta = encabezado["COD_RUTA"].ToString();
                pedido.Cliente = encabezado["COD_CLI"].ToString();
                pedido.Vendedor = encabezado["COD_VEN"].ToString();
                // A direct cast, so the provider must return HORA_DOC as a TimeSpan; a DBNull or a
                // DateTime value throws InvalidCastException here.
                pedido.Hora = (TimeSpan)encabezado["HORA_DOC"];
                // Convert.ToByte and Convert.ToDecimal throw InvalidCastException on DBNull,
                // whereas the ToString calls on text columns turn DBNull into an empty string. A
                // null numeric column therefore aborts the whole read.
                pedido.Estatus = Convert.ToByte(encabezado["STS_PED"]);
                pedido.Vehiculo = encabezado["NUM_CAM"].ToString();
                pedido.Almacen = encabezado["COD_ALM"].ToString();
                // The totals go into the Totales object of the new PedidoED; SUB_PED, IVA_PED and
                // TOT_PED are copied as stored, not recomputed from the lines.
                pedido.Totales.SubTotal = Convert.ToDecimal(encabezado["SUB_PED"]);
                pedido.Totales.Iva = Convert.ToDecimal(encabezado["IVA_PED"]);
                pedido.Totales.Total = Convert.ToDecimal(encabezado["TOT_PED"]);
                pedido.Nota = encabezado["NOTA"].ToString();
                pedido.Referencia = encabezado["REF_PED"].ToString();
                pedido.Sucursal = encabezado["COD_SUCU"].ToString();
                pedido.ImpuestoTotalenImporte = System.Convert.ToDecimal(encabezado["IMPTO_IMPTOT"]);
                pedido.ImpuestoIntegrado = System.Convert.ToDecimal(encabezado["IMPTO_INT"]);
                pedido.Tipo = Convert.ToByte(encabezado["TIPO_PED"]);
                pedido.Cambio = Convert.ToDecimal(encabezado["CAM_PED"]);

                // The line query filters by folio only, not by type, so lines stored under the
                // same folio for another type would be attached too. The header reader is still
                // open on the same connection while this reader runs.
                System.Data.Common.DbDataReader detallado = database.ExecuteReader(@"SELECT tblRenPedidos.COD1_ART, tblRenPedidos.COD_UND, tblRenPedidos.PCIO_UNI, tblRenPedidos.CAN_HNH, tblRenPedidos.CAN_PRE, tblRenPedidos.CAN_CAR,tblRenPedidos.CAN_ENT, tblRenPedidos.IMP1_ART, tblRenPedidos.IMP2_ART, tblRenPedidos.PRE_ART, tblRenPedidos.POR_DES, tblRenPedidos.IMPTO_IMP"
                + " FROM tblRenPedidos "
                + "WHERE tblRenPedidos.FOL_PED ='"
                    + EscapeSql(folio) + "';",
                conexion);

                while (detallado.Read())
                {
                    DetallePedido detalle = new DetallePedido();
                    detalle.Codigo1Articulo = detallado["COD1_ART"].ToString();
                    detalle.Unidad = detallado["COD_UND"].ToString();
                    detalle.PrecioUnitario = System.Convert.ToDecimal(detallado["PCIO_UNI"]);
                    detalle.CantidadHandHeld = System.Convert.ToDecimal(detallado["CAN_HNH"]);
                    detalle.CantidadPreventa = System.Convert.ToDecimal(detallado["CAN_PRE"]);
                    detalle.CantidadCargada = System.Convert.ToDecimal(detallado["CAN_CAR"]);
                    detalle.CantidadEntregada = System.Convert.ToDecimal(detallado["CAN_ENT"]);
                    detalle.Impuesto1 = System.Convert.ToDecimal(detallado["IMP1_ART"]);
                    detalle.Impuesto2 = System.Convert.ToDecimal(detallado["IMP2_ART"]);
                    detalle.PreciosinImpuesto = System.Convert.ToDecimal(detallado["PRE_ART"]);
                    detalle.PorcentajeDescuento = System.Convert.ToDecimal(detallado["POR_DES"]);
                    detalle.ImpuestoExento = System.Convert.ToDecimal(detallado["IMPTO_IMP"]);
                    // Lines are appended in the order the reader returns them; the query has no
                    // ORDER BY, so that order is the provider's.
                    pedido.Detalles.Add(detalle);
                }
                // Closed before the next header row is read, so at most one line reader is open at
                // a time.
                detallado.Close();
            }
            encabezado.Close();
            conexion.Close();
            // Null when the loop never ran, which callers such as UpdateEstatusPedido check before
            // using the result.
            return pedido;

        }

        /// <summary>
        /// Returns every order of the given type with its lines, or an empty list when none match.
        /// It runs one line query per header, so N headers cost N + 1 queries on a single
        /// connection.
        /// </summary>
        public List<PedidoED> GetPedidos(TypePedido tipoPedido)
        {
            List<PedidoED> list = new List<PedidoED>();

            PedidoED pedido = null;

            DataBase database = new DataBase(appPath, companyId, conexionDelfinEmpresas);
            System.Data.Common.DbConnection conexion = database.CreateDBConnection();
            conexion.Open();

            // Same columns as GetPedido, filtered only by TIPO_PED, e.g. a type whose byte value
            // is 2 produces WHERE TIPO_PED=2 ;.
            System.Data.Common.DbDataReader encabezado = database.ExecuteReader(@"SELECT tblEncPedidos.FOL_PED, tblEncPedidos.FEC_PED, tblEncPedidos.COD_RUTA, tblEncPedidos.COD_CLI, tblEncPedidos.COD_VEN, tblEncPedidos.HORA_DOC, tblEncPedidos.STS_PED, tblEncPedidos.NUM_CAM, tblEncPedidos.COD_ALM, tblEncPedidos.SUB_PED, tblEncPedidos.IVA_PED, tblEncPedidos.TOT_PED, tblEncPedidos.NOTA, tblEncPedidos.REF_PED, tblEncPedidos.COD_SUCU, tblEncPedidos.IMPTO_IMPTOT, tblEncPedidos.IMPTO_INT, tblEncPedidos.TIPO_PED, tblEncPedidos.CAM_PED "
                + "FROM tblEncPedidos "
                + "WHERE TIPO_PED=" + Convert.ToByte(tipoPedido) + " ;",
                conexion);

            while (encabezado.Read())
            {
                pedido = new PedidoED();
                pedido.Folio = encabezado["FOL_PED"].ToString();
                pedido.Fecha = Convert.ToDateTime(encabezado["FEC_PED"]);
                pedido.Ruta = encabezado["COD_RUTA"].ToString();
                pedido.Cliente = encabezado["COD_CLI"].ToString();
                pedido.Vendedor = encabezado["COD_VEN"].ToString();
                pedido.Hora = (TimeSpan)encabezado["HORA_DOC"];
                pedido.Estatus = Convert.ToByte(encabezado["STS_PED"]);
                pedido.Vehiculo = encabezado["NUM_CAM"].ToString();
                pedido.Almacen = encabezado["COD_ALM"].ToString();
                pedido.Totales.SubTotal = Convert.ToDecimal(encabezado["SUB_PED"]);
                pedido.Totales.Iva = Convert.ToDecimal(encabezado["IVA_PED"]);
                pedido.Totales.Total = Convert.ToDecimal(encabezado["TOT_PED"]);
                pedido.Nota = encabezado["NOTA"].ToString();
                pedido.Referencia = encabezado["REF_PED"].ToString();
                pedido.Sucursal = encabezado["COD_SUCU"].ToString();
                pedido.ImpuestoTotalenImporte = System.Convert.ToDecimal(encabezado["IMPTO_IMPTOT"]);
                pedido.ImpuestoIntegrado = System.Convert.ToDecimal(encabezado["IMPTO_INT"]);
                pedido.Tipo = Convert.ToByte(encabezado["TIPO_PED"]);
                pedido.Cambio = Convert.ToDecimal(encabezado["CAM_PED"]);

                // Uses the folio of the header row just read, escaped again, since there is no
                // folio argument here.
                System.Data.Common.DbDataReader detallado = database.ExecuteReader(@"SELECT tblRenPedidos.COD1_ART, tblRenPedidos.COD_UND, tblRenPedidos.PCIO_UNI, tblRenPedidos.CAN_HNH, tblRenPedidos.CAN_PRE, tblRenPedidos.CAN_CAR,tblRenPedidos.CAN_ENT, tblRenPedidos.IMP1_ART, tblRenPedidos.IMP2_ART, tblRenPedidos.PRE_ART, tblRenPedidos.POR_DES, tblRenPedidos.IMPTO_IMP"
                + " FROM tblRenPedidos "
                + "WHERE tblRenPedidos.FOL_PED ='"
                    + EscapeSql(pedido.Folio) + "';",
                conexion);

                while (detallado.Read())
                {
                    DetallePedido detalle = new DetallePedido();
                    detalle.Codigo1Articulo = detallado["COD1_ART"].ToString();
                    detalle.Unidad = detallado["COD_UND"].ToString();
                    detalle.PrecioUnitario = System.Convert.ToDecimal(detallado["PCIO_UNI"]);
                    detalle.CantidadHandHeld = System.Convert.ToDecimal(detallado["CAN_HNH"]);
                    detalle.CantidadPreventa = System.Convert.ToDecimal(detallado["CAN_PRE"]);
                    detalle.CantidadCargada = System.Convert.ToDecimal(detallado["CAN_CAR"]);
                    detalle.CantidadEntregada = System.Convert.ToDecimal(detallado["CAN_ENT"]);
                    detalle.Impuesto1 = System.Convert.ToDecimal(detallado["IMP1_ART"]);
                    detalle.Impuesto2 = System.Convert.ToDecimal(detallado["IMP2_ART"]);
                    detalle.PreciosinImpuesto = System.Convert.ToDecimal(detallado["PRE_ART"]);
                    detalle.PorcentajeDescuento = System.Convert.ToDecimal(detallado["POR_DES"]);
                    detalle.ImpuestoExento = System.Convert.ToDecimal(detallado["IMPTO_IMP"]);
                    pedido.Detalles.Add(detalle);
                }
                detallado.Close();

                // The order is added only after all of its lines are loaded, so each object in the
                // list is complete.
                list.Add(pedido);
            }
            encabezado.Close();
            conexion.Close();
            return list;
        }

        /// <summary>
        /// Same as the one-argument overload but also filtered by status: a type of 1 and a status
        /// of 3 produce WHERE TIPO_PED=1 AND tblEncPedidos.STS_PED=3 ;. Both enums are converted to
        /// byte, so values above 255 throw OverflowException.
        /// </summary>
        public List<PedidoED> GetPedidos(TypePedido tipoPedido, EstatusPedido estatusPedido)
        {
            List<PedidoED> list = new List<PedidoED>();

            PedidoED pedido = null;

            DataBase database = new DataBase(appPath, companyId, conexionDelfinEmpresas);
            System.Data.Common.DbConnection conexion = database.CreateDBConnection();
            conexion.Open();

            System.Data.Common.DbDataReader encabezado = database.ExecuteReader(@"SELECT tblEncPedidos.FOL_PED, tblEncPedidos.FEC_PED, tblEncPedidos.COD_RUTA, tblEncPedidos.COD_CLI, tblEncPedidos.COD_VEN, tblEncPedidos.HORA_DOC, tblEncPedidos.STS_PED, tblEncPedidos.NUM_CAM, tblEncPedidos.COD_ALM, tblEncPedidos.SUB_PED, tblEncPedidos.IVA_PED, tblEncPedidos.TOT_PED, tblEncPedidos.NOTA, tblEncPedidos.REF_PED, tblEncPedidos.COD_SUCU, tblEncPedidos.IMPTO_IMPTOT, tblEncPedidos.IMPTO_INT, tblEncPedidos.TIPO_PED, tblEncPedidos.CAM_PED "
                + "FROM tblEncPedidos "
                + "WHERE TIPO_PED=" + Convert.ToByte(tipoPedido) + " AND tblEncPedidos.STS_PED=" + Convert.ToByte(estatusPedido) + " ;",
                conexion);

            while (encabezado.Read())
            {
                pedido = new PedidoED();
                pedido.Folio = encabezado["FOL_PED"].ToString();
                pedido.Fecha = Convert.ToDateTime(encabezado["FEC_PED"]);
                pedido.Ruta = encabezado["COD_RUTA"].ToString();
                pedido.Cliente = encabezado["COD_CLI"].ToString();
                pedido.Vendedor = encabezado["COD_VEN"].ToString();
                pedido.Hora = (TimeSpan)encabezado["HORA_DOC"];
                pedido.Estatus = Convert.ToByte(encabezado["STS_PED"]);
                pedido.Vehiculo = encabezado["NUM_CAM"].ToString();
                pedido.Almacen = encabezado["COD_ALM"].ToString();
                pedido.Totales.SubTotal = Convert.ToDecimal(encabezado["SUB_PED"]);
                pedido.Totales.Iva = Convert.ToDecimal(encabezado["IVA_PED"]);
                pedido.Totales.Total = Convert.ToDecimal(encabezado["TOT_PED"]);
                pedido.Nota = encabezado["NOTA"].ToString();
                pedido.Referencia = encabezado["REF_PED"].ToString();
                pedido.Sucursal = encabezado["COD_SUCU"].ToString();
                pedido.ImpuestoTotalenImporte = System.Convert.ToDecimal(encabezado["IMPTO_IMPTOT"]);
                pedido.ImpuestoIntegrado = System.Convert.ToDecimal(encabezado["IMPTO_INT"]);
                pedido.Tipo = Convert.ToByte(encabezado["TIPO_PED"]);
                pedido.Cambio = Convert.ToDecimal(encabezado["CAM_PED"]);

                // One line query per matching header, keyed by that header's folio.
                System.Data.Common.DbDataReader detallado = database.ExecuteReader(@"SELECT tblRenPedidos.COD1_ART, tblRenPedidos.COD_UND, tblRenPedidos.PCIO_UNI, tblRenPedidos.CAN_HNH, tblRenPedidos.CAN_PRE, tblRenPedidos.CAN_CAR,tblRenPedidos.CAN_ENT, tblRenPedidos.IMP1_ART, tblRenPedidos.IMP2_ART, tblRenPedidos.PRE_ART, tblRenPedidos.POR_DES, tblRenPedidos.IMPTO_IMP"
                + " FROM tblRenPedidos "
                + "WHERE tblRenPedidos.FOL_PED ='"
                    + EscapeSql(pedido.Folio) + "';",
                conexion);

                while (detallado.Read())
                {
                    DetallePedido detalle = new DetallePedido();
                    detalle.Codigo1Articulo = detallado["COD1_ART"].ToString();
                    detalle.Unidad = detallado["COD_UND"].ToString();
                    detalle.PrecioUnitario = System.Convert.ToDecimal(detallado["PCIO_UNI"]);
                    detalle.CantidadHandHeld = System.Convert.ToDecimal(detallado["CAN_HNH"]);
                    detalle.CantidadPreventa = System.Convert.ToDecimal(detallado["CAN_PRE"]);
                    detalle.CantidadCargada = System.Convert.ToDecimal(detallado["CAN_CAR"]);
                    detalle.CantidadEntregada = System.Convert.ToDecimal(detallado["CAN_ENT"]);
                    detalle.Impuesto1 = System.Convert.ToDecimal(detallado["IMP1_ART"]);
                    detalle.Impuesto2 = System.Convert.ToDecimal(detallado["IMP2_ART"]);
                    detalle.PreciosinImpuesto = System.Convert.ToDecimal(detallado["PRE_ART"]);
                    detalle.PorcentajeDescuento = System.Convert.ToDecimal(detallado["POR_DES"]);
                    detalle.ImpuestoExento = System.Convert.ToDecimal(detallado["IMPTO_IMP"]);
                    pedido.Detalles.Add(detalle);
                }
                detallado.Close();

                // An empty result returns an empty list, never null.
                list.Add(pedido);
            }
            encabezado.Close();
            conexion.Close();
            return list;
        }

        /// <summary>
        /// Inserts the order header and its lines. On retry it overwrites pedido.Folio, so after a
        /// normal return the caller's object holds the folio that was actually stored. Only after
        /// 120 failed attempts does the last exception reach the caller.
        /// </summary>
        public void AddPedido(PedidoED pedido)
        {
            DataBase database = new DataBase(appPath, companyId, conexionDelfinEmpresas);

            DateTime fechaEmi = pedido.Fecha;
            // HORA_DOC is taken from the clock at save time, not from pedido.Hora, whereas FEC_PED
            // comes from pedido.Fecha.
            DateTime horaDoc = DateTime.Now;
            // The provider number tells PS_Formatos.Formatos which date and time literal syntax to
            // produce for this database.
            byte proveedorBd = database.ProviderNumber;

            // bandera stays false until both the header and all lines insert without an exception;
            // the while keeps retrying until then, for three rounds of 40 failures.
            bool bandera = false;
            // cont counts failures within the current round of 40 and vueltas counts finished
            // rounds. Both are local, so every call starts from zero.
            byte cont = 0;
            byte vueltas = 0;

            while (bandera == false)
            {
                // Reset on each pass, so the catch block knows whether this pass in particular
                // wrote a header row.
                bool encabezadoGuardado = false;
                // The header is always written with status En_Preparacion, whatever pedido.Estatus
                // holds. pedido.Tipo is written as its number, and the final values put 0 in
                // ENVIADO and empty text in FOL_REF, VEN_ENT and FOL_FACTURA.
                try
                {
                    // Decimals are written with the invariant culture, so the SQL always gets a
                    // point as the decimal separator whatever the thread's culture is.
                    database.ExecuteCommand("INSERT INTO tblEncPedidos (FOL_PED, FEC_PED, COD_RUTA, COD_CLI, COD_VEN, HORA_DOC, STS_PED, NUM_CAM, COD_ALM, SUB_PED, IVA_PED, TOT_PED, NOTA, REF_PED, COD_SUCU, IMPTO_IMPTOT, IMPTO_INT, TIPO_PED, CAM_PED, ENVIADO, FOL_REF, VEN_ENT, FOL_FACTURA) VALUES ('"
                        + EscapeSql(pedido.Folio) + "', "
                        + PS_Formatos.Formatos.GenerarFecha(fechaEmi, proveedorBd) + ",'"
                        + EscapeSql(pedido.Ruta) + "','"
                        + EscapeSql(pedido.Cliente) + "','"
                        + EscapeSql(pedido.Vendedor) + "', "
                        + PS_Formatos.Formatos.GenerarHora(horaDoc, proveedorBd) + ","
                        + System.Convert.ToByte(EstatusPedido.En_Preparacion) + ",'"
                        + EscapeSql(pedido.Vehiculo) + "', '"
                        + EscapeSql(pedido.Almacen) + "', "
                        + pedido.Totales.SubTotal.ToString(CultureInfo.InvariantCulture) + ", "
                        + pedido.Totales.Iva.ToString(CultureInfo.InvariantCulture) + ", "
                        + pedido.Totales.Total.ToString(CultureInfo.InvariantCulture) + ",'"
                        + EscapeSql(pedido.Nota) + "', '"
                        + EscapeSql(pedido.Referencia) + "', '"
                        + EscapeSql(pedido.Sucursal) + "', "
                        + pedido.ImpuestoTotalenImporte.ToString(CultureInfo.InvariantCulture) + ","
                        + pedido.ImpuestoIntegrado.ToString(CultureInfo.InvariantCulture) + ","
                        + pedido.Tipo + ","
                        + pedido.Cambio.ToString(CultureInfo.InvariantCulture)
                        + ",0,'','','')"
                        );
                    // Set right after the header insert, so an exception from any line insert or
                    // from the folio call below finds it true and triggers cleanup.
                    encabezadoGuardado = true;

                    // Lines are inserted one by one without a transaction; if a line fails after
                    // the header was written, the header and earlier lines under the old folio
                    // are deleted before the retry uses a new folio.
                    foreach (DetallePedido detallePedido in pedido.Detalles)
                    {
                        // Each line reuses the header's folio and route, with status
                        // En_Preparacion and CAN_BACK 0. An empty Detalles writes a header with no
                        // lines.
                        database.ExecuteCommand("INSERT INTO tblRenPedidos (FOL_PED, COD1_ART, COD_UND, PCIO_UNI, CAN_HNH, CAN_PRE, CAN_CAR, CAN_ENT, IMP1_ART, IMP2_ART, PRE_ART, POR_DES, IMPTO_IMP, COD_RUTA,STS_PED,CAN_BACK) VALUES ('"
                                                + EscapeSql(pedido.Folio) + "', '"
                                                + EscapeSql(detallePedido.Codigo1Articulo) + "','"
                                                + EscapeSql(detallePedido.Unidad) + "',"
                                                + detallePedido.PrecioUnitario.ToString(CultureInfo.InvariantCulture) + ","
                                                + detallePedido.CantidadHandHeld.ToString(CultureInfo.InvariantCulture) + ","
                                                + detallePedido.CantidadPreventa.ToString(CultureInfo.InvariantCulture) + ","
                                                + detallePedido.CantidadCargada.ToString(CultureInfo.InvariantCulture) + ","
                                                + detallePedido.CantidadEntregada.ToString(CultureInfo.InvariantCulture) + ","
                                                + detallePedido.Impuesto1.ToString(CultureInfo.InvariantCulture) + ","
                                                + detallePedido.Impuesto2.ToString(CultureInfo.InvariantCulture) + ","
                                                + detallePedido.PreciosinImpuesto.ToString(CultureInfo.InvariantCulture) + ","
                                                + detallePedido.PorcentajeDescuento.ToString(CultureInfo.InvariantCulture) + ","
                                                + detallePedido.ImpuestoExento.ToString(CultureInfo.InvariantCulture) + ",'"
                                                + EscapeSql(pedido.Ruta) + "',"
                                                + System.Convert.ToByte(EstatusPedido.En_Preparacion) + ",0);");
                    }

                    // The returned folio is not used here. This call sits inside the try after the
                    // inserts, so if it throws, the catch deletes the rows just written and the
                    // loop retries under a new folio.
                    FunctionStatic.RegresaFolioGrl(true, "PEDI", appPath, companyId, conexionDelfinEmpresas);
                    // The only way the loop ends normally; the other exit is the rethrow in the
                    // catch.
                    bandera = true;

                }
                catch
                {
                    // Cleanup runs only when this pass wrote the header. If the header insert
                    // itself failed, this pass wrote nothing, and any rows that already carry that
                    // folio are left untouched.
                    if (encabezadoGuardado)
                    {
                        try
                        {
                            // Lines are deleted before the header, under the folio of the failed
                            // pass. Errors here are swallowed so the retry still happens, which
                            // can leave those rows behind.
                            database.ExecuteCommand("DELETE FROM tblRenPedidos WHERE FOL_PED='" + EscapeSql(pedido.Folio) + "';");
                            database.ExecuteCommand("DELETE FROM tblEncPedidos WHERE FOL_PED='" + EscapeSql(pedido.Folio) + "';");
                        }
                        catch
                        {
                        }
                    }

                    // The byte arithmetic goes through int and back. cont never passes 40 because
                    // the branch below resets it.
                    cont = Convert.ToByte(cont + 1);

                    // Every 40th consecutive failure requests the folio with true (the same call
                    // used after a successful save) and starts the count again; the other failures
                    // request it with false. A failure that outlasts three rounds is not a taken
                    // folio, and goes to the caller.
                    if (cont >= 40)
                    {
                        // Traced: failures 1 to 39 take the else branch; failure 40 makes vueltas
                        // 1, requests a folio with true and resets cont; failure 80 makes vueltas
                        // 2; failure 120 reaches 3 and rethrows with throw;, which keeps the
                        // original exception and stack trace.
                        if (++vueltas == 3)
                            throw;
                        // The new folio is stored into pedido.Folio before the next pass, so that
                        // pass's header, lines and any cleanup all use it.
                        pedido.Folio = FunctionStatic.RegresaFolioGrl(true, "PEDI", appPath, companyId, conexionDelfinEmpresas);
                        cont = 0;
                    }
                    else
                    {
                        // Between round boundaries the folio is requested with false; either way
                        // the next pass writes under the value returned here.
                        pedido.Folio = FunctionStatic.RegresaFolioGrl(false, "PEDI", appPath, companyId, conexionDelfinEmpresas);
                    }

                }
            }
        }

        /// <summary>
        /// Rewrites an existing order in place. The header is updated by folio, with FOL_PED set to
        /// its own value, and the status is reset to En_Preparacion. All lines are then deleted and
        /// reinserted from pedido.Detalles. Each statement runs on its own, so if an insert throws,
        /// the order keeps only the lines inserted before the failure.
        /// </summary>
        public void UpdatePedido(PedidoED pedido)
        {
            DataBase database = new DataBase(appPath, companyId, conexionDelfinEmpresas);

            DateTime fechaEmi = pedido.Fecha;
            // The TimeSpan's ticks become a DateTime on 1 January of year 1 whose time of day
            // equals Hora when Hora is under one day, e.g. 14:30:00 gives 0001-01-01 14:30:00.
            // GenerarHora then takes the time from it.
            DateTime horaDoc = new DateTime(pedido.Hora.Ticks);
            byte proveedorBd = database.ProviderNumber;

            // Unlike AddPedido, which stamps the current time, this keeps pedido.Hora as HORA_DOC.
            // A folio with no header row updates nothing, yet the line delete and inserts below
            // still run.
            database.ExecuteCommand("UPDATE tblEncPedidos SET FOL_PED='" + EscapeSql(pedido.Folio)
                     + "', FEC_PED=" + PS_Formatos.Formatos.GenerarFecha(fechaEmi, proveedorBd)
                     + ", COD_RUTA='" + EscapeSql(pedido.Ruta)
                     + "', COD_CLI='" + EscapeSql(pedido.Cliente)
                     + "', COD_VEN='" + EscapeSql(pedido.Vendedor)
                     + "', HORA_DOC=" + PS_Formatos.Formatos.GenerarHora(horaDoc, proveedorBd)
                     + ", STS_PED=" + Convert.ToByte(EstatusPedido.En_Preparacion)
                     + ", NUM_CAM='" + EscapeSql(pedido.Vehiculo) + "', COD_ALM='" + EscapeSql(pedido.Almacen) + "', SUB_PED=" + pedido.Totales.SubTotal
                     + ", IVA_PED=" + pedido.Totales.Iva
                     + ", TOT_PED=" + pedido.Totales.Total + ", NOTA='" + EscapeSql(pedido.Nota)
                     + "', REF_PED='" + EscapeSql(pedido.Referencia) + "', COD_SUCU='" + EscapeSql(pedido.Sucursal) + "', IMPTO_IMPTOT=" + pedido.ImpuestoTotalenImporte + ", IMPTO_INT=" + pedido.ImpuestoIntegrado + ", TIPO_PED=" + pedido.Tipo + ", CAM_PED=" + pedido.Cambio
                     + " WHERE FOL_PED='" + EscapeSql(pedido.Folio) + "'"
                    );

            // Deleting first makes the stored lines match pedido.Detalles exactly: lines removed
            // from the object disappear, and an empty Detalles leaves the order with no lines.
            database.ExecuteCommand("DELETE FROM tblRenPedidos WHERE FOL_PED='" + EscapeSql(pedido.Folio) + "';");

            foreach (DetallePedido detallePedido in pedido.Detalles)
            {
                database.ExecuteCommand("INSERT INTO tblRenPedidos (FOL_PED, COD1_ART, COD_UND, PCIO_UNI, CAN_HNH, CAN_PRE, CAN_CAR, CAN_ENT, IMP1_ART, IMP2_ART, PRE_ART, POR_DES, IMPTO_IMP, COD_RUTA,STS_PED,CAN_BACK) VALUES ('"
                                        + EscapeSql(pedido.Folio) + "', '"
                                        + EscapeSql(detallePedido.Codigo1Articulo) + "','"
                                        + EscapeSql(detallePedido.Unidad) + "',"
                                        + detallePedido.PrecioUnitario + ","
                                        + detallePedido.CantidadHandHeld + ","
                                        + detallePedido.CantidadPreventa + ","
                                        + detallePedido.CantidadCargada + ","
                                        + detallePedido.CantidadEntregada + ","
                                        + detallePedido.Impuesto1 + ","
                                        + detallePedido.Impuesto2 + ","
                                        + detallePedido.PreciosinImpuesto + ","
                                        + detallePedido.PorcentajeDescuento + ","
                                        + detallePedido.ImpuestoExento + ",'"
                                        + EscapeSql(pedido.Ruta) + "',"
                                        + System.Convert.ToByte(EstatusPedido.En_Preparacion) + ",0);");
            }

        }

        /// <summary>
        /// Moves a home-delivery order one step along its status chain and runs the side effects of
        /// that step. The requested status has to match the stored one for most steps (the outer
        /// switch is the request, the inner one the current status). Returns true only when one of
        /// the acting pairs ran to completion; a missing order returns false and writes nothing.
        /// </summary>
        public bool UpdateEstatusPedido(string folioPedido, EstatusPedido estatusPedido, string userRegistra, short codigoCaja, string codigoVendedor)
        {
            bool actualizoEstatus = false;
            DataBase database = new DataBase(appPath, companyId, conexionDelfinEmpresas);
            // The type is fixed, so a folio that exists only under another type gives null and the
            // method returns false.
            PedidoED pedido = GetPedido(folioPedido, TypePedido.EntregaDomicilio);

            if (pedido != null)
            {
                // Pairs that act (requested/current -> new): En_Preparacion/En_Preparacion ->
                // Para_Entrega; Para_Entrega/Para_Entrega -> En_Ruta; Cancelado/En_Preparacion,
                // Para_Entrega or En_Ruta -> Cancelado; En_Ruta/En_Ruta -> Entregado;
                // Liquidado/En_Ruta or Entregado -> Liquidado. Cancelado/Cancelado shows a
                // message; every other pair, and every pair with Entregado requested, returns
                // false with no change.
                switch (estatusPedido)
                {
                    //********************************************************** En preparacion
                    case EstatusPedido.En_Preparacion:
                        // Requesting En_Preparacion acts only when the order is still
                        // En_Preparacion, and it advances the order to Para_Entrega while moving
                        // stock to the virtual warehouse.
                        switch ((EstatusPedido)pedido.Estatus)
                        {
                            case EstatusPedido.Para_Entrega:
                                break;
                            case EstatusPedido.Cancelado:
                                break;
                            case EstatusPedido.En_Ruta:
                                break;
                            case EstatusPedido.Entregado:
                                break;
                            case EstatusPedido.Liquidado:
                                break;
                            case EstatusPedido.En_Preparacion:
                                //Actualiza estatus
                                database.ExecuteCommand("UPDATE tblEncPedidos SET STS_PED=" + Convert.ToByte(EstatusPedido.Para_Entrega) + " WHERE FOL_PED='" + EscapeSql(folioPedido) + "'");
                                //Actualiza Almacen
                                string[,] mArticulos = new string[11, pedido.Detalles.Count];
                                //Asigando datos en array
                                int conc = 0;
                                // The status row is already written at this point, so an exception
                                // while building the transfer or inside TraspasoAlmacen leaves the
                                // order as Para_Entrega with no transfer. The matrix has 11 rows
                                // and one column per line; only rows 1 (loaded quantity), 2
                                // (article code), 4 (unit) and 10 (average cost) are filled, and
                                // the rest stay null. Two lines give string[11,2].
                                ManagerProducts managerProducts = new ManagerProducts(appPath, companyId, conexionDelfinEmpresas);
                                foreach (DetallePedido detalle in pedido.Detalles)
                                {
                                    string cString = database.ConnectionString;
                                    string cCodArticulo = detalle.Codigo1Articulo;
                                    _clsArticulos cls = new clsArticulosClass();
                                    // When ValidarArticulo accepts the code under the traspaso
                                    // check, the code is replaced by SegmentableDelArticulo's
                                    // result. That replaced code is the one priced and
                                    // transferred; otherwise the line's own code is used.
                                    if (cls.ValidarArticulo(cString, cCodArticulo, PSValidacionDeArticulo.telEnTraspaso_AdicionDetalle, false, false))
                                        cCodArticulo = cls.SegmentableDelArticulo(cString, cCodArticulo, false);
                                    // The cost is looked up by the possibly replaced code and the
                                    // line's unit, and it is written with the current culture's
                                    // ToString, as are the quantities.
                                    decimal costoPromedio = managerProducts.GetCostoPromedio(cCodArticulo, detalle.Unidad);
                                    mArticulos.SetValue(detalle.CantidadCargada.ToString(), 1, conc);
                                    mArticulos.SetValue(cCodArticulo, 2, conc);
                                    mArticulos.SetValue(detalle.Unidad, 4, conc);
                                    mArticulos.SetValue(costoPromedio.ToString(), 10, conc);
                                    conc += 1;
                                }
                                //Datos para el travaplo
                                string almacenVirtualSale = Convert.ToString(FunctionStatic.ReadIni("ENTREGA DOMICILIO", "ALMACEN_VIRTUAL", appPath));
                                // Both warehouse codes come from the ini under appPath: ENTREGA
                                // DOMICILIO/ALMACEN_VIRTUAL and FAST FOOD/MERCANCIA. The
                                // Para_Entrega cancel branch reads the same two keys.
                                string almacenMercancia = Convert.ToString(FunctionStatic.ReadIni("FAST FOOD", "MERCANCIA", appPath));
                                //Actuzizar existencias
                                Almacenista managerAlmacenista = new Almacenista(appPath, companyId, conexionDelfinEmpresas);
                                // Arguments run target then source: from almacenMercancia
                                // (source) to almacenVirtualSale (target). The cancel branch for
                                // Para_Entrega passes them in the opposite order to send the goods
                                // back.
                                managerAlmacenista.TraspasoAlmacen(userRegistra, appPath, DateTime.Now, mArticulos, almacenVirtualSale, almacenMercancia);

                                // Set only after TraspasoAlmacen returns; an exception from it
                                // propagates and the method does not return.
                                actualizoEstatus = true;
                                break;
                            default:
                                break;
                        }
                        break;
                    //********************************************************** Para entrega
                    case EstatusPedido.Para_Entrega:
                        // Requesting Para_Entrega acts only when the order is Para_Entrega. It
                        // moves the order to En_Ruta, records codigoVendedor in COD_VEN, and then
                        // issues a sales note, a client charge, a delivery-person charge and a
                        // ticket according to the edition.
                        switch ((EstatusPedido)pedido.Estatus)
                        {
                            case EstatusPedido.En_Preparacion:
                                break;
                            case EstatusPedido.Cancelado:
                                break;
                            case EstatusPedido.En_Ruta:
                                break;
                            case EstatusPedido.Entregado:
                                break;
                            case EstatusPedido.Liquidado:
                                break;
                            case EstatusPedido.Para_Entrega:
                                //Actualiza estatus
                                database.ExecuteCommand("UPDATE tblEncPedidos SET STS_PED=" + Convert.ToByte(EstatusPedido.En_Ruta) + ", COD_VEN='" + EscapeSql(codigoVendedor) + "' WHERE FOL_PED='" + EscapeSql(folioPedido) + "'");
                                // The status update above runs before the edition check. If the
                                // ini edition is neither Pymes nor Restaurantes, the order is left
                                // En_Ruta with the new COD_VEN and the method returns false.
                                PS_FuncionesVB.clsDocumentos cDocumentos = new clsDocumentosClass();
                                EDICION_PS edicionPS = (EDICION_PS)Convert.ToInt16(FunctionStatic.ReadIni("VARIOS", "EDICION", appPath));
                                string almacenVirtual = Convert.ToString(FunctionStatic.ReadIni("ENTREGA DOMICILIO", "ALMACEN_VIRTUAL", appPath));
                                // An empty 16 by 0 matrix passed by reference to GeneraNotaVenta.
                                string[,] sinArgumento = new string[16, 0];
                                if (edicionPS == EDICION_PS.Pymes)
                                {
                                    //Datos para Notadeventa 
                                    short cTipoVta = 1;
                                    short cTipoPago = 1;
                                    short cListaPrecio = 1;
                                    decimal cCAmbio = 0;
                                    decimal cPropina = 0;
                                    decimal cAnticipo = 0;
                                    bool cConfirmar = false;
                                    System.DateTime fecha = DateTime.Now;
                                    // Column per line, 32 rows: 0 loaded quantity, 1 unit, 2 price
                                    // without tax, 3 and 4 the two taxes, 5 vendedor, 6 virtual
                                    // warehouse, 7 discount percentage, 9 and 10 the article code,
                                    // 12 exempt tax, 13 Gravable, 14 unit price, 15
                                    // RestringePuntos, 21 "1", 22 price without tax again. The
                                    // other rows are "0" or "".
                                    string[,] mArticulos = new string[32, pedido.Detalles.Count];
                                    string[,] mArticulosPSDESCUESTO = new string[8, pedido.Detalles.Count];
                                    int cont = 0;
                                    foreach (DetallePedido d in pedido.Detalles)
                                    {
                                        mArticulos.SetValue(d.CantidadCargada.ToString(), 0, cont);
                                        mArticulos.SetValue(d.Unidad.ToString(), 1, cont);
                                        mArticulos.SetValue(d.PreciosinImpuesto.ToString(), 2, cont);
                                        mArticulos.SetValue(d.Impuesto1.ToString(), 3, cont);
                                        mArticulos.SetValue(d.Impuesto2.ToString(), 4, cont);
                                        mArticulos.SetValue(codigoVendedor, 5, cont);
                                        mArticulos.SetValue(almacenVirtual, 6, cont);
                                        mArticulos.SetValue(d.PorcentajeDescuento.ToString(), 7, cont);
                                        mArticulos.SetValue("0", 8, cont);
                                        mArticulos.SetValue(d.Codigo1Articulo, 9, cont);
                                        mArticulos.SetValue(d.Codigo1Articulo, 10, cont);
                                        mArticulos.SetValue("0", 11, cont);
                                        mArticulos.SetValue(d.ImpuestoExento.ToString(), 12, cont);
                                        // A new Impuestos and a new Almacenista with an article
                                        // lookup are created for every line, so each line adds its
                                        // own lookups.
                                        Impuestos impuestos = new Impuestos(d.Codigo1Articulo, appPath, companyId, conexionDelfinEmpresas);
                                        mArticulos.SetValue(impuestos.Gravable.ToString(), 13, cont);
                                        mArticulos.SetValue(d.PrecioUnitario.ToString(), 14, cont);
                                        Almacenista almecenista = new Almacenista(appPath, companyId, conexionDelfinEmpresas);
                                        Articulo art = almecenista.GetArticulo(d.Codigo1Articulo);
                                        mArticulos.SetValue(art.RestringePuntos.ToString(), 15, cont);
                                        mArticulos.SetValue("", 16, cont);
                                        mArticulos.SetValue("", 17, cont);
                                        mArticulos.SetValue("0", 18, cont);
                                        mArticulos.SetValue("0", 19, cont);
                                        mArticulos.SetValue("0", 20, cont);
                                        mArticulos.SetValue("1", 21, cont);
                                        mArticulos.SetValue(d.PreciosinImpuesto.ToString(), 22, cont);
                                        mArticulos.SetValue("", 23, cont);
                                        mArticulos.SetValue("", 24, cont);
                                        mArticulos.SetValue("", 25, cont);
                                        mArticulos.SetValue("", 26, cont);
                                        mArticulos.SetValue("", 27, cont);
                                        mArticulos.SetValue("", 28, cont);
                                        mArticulos.SetValue("0", 29, cont);
                                        mArticulos.SetValue("", 30, cont);
                                        mArticulos.SetValue("", 31, cont);
                                        //PSDESCUESTO
                                        mArticulosPSDESCUESTO.SetValue(d.CantidadCargada.ToString(), 0, cont);
                                        mArticulosPSDESCUESTO.SetValue(d.Codigo1Articulo, 1, cont);
                                        mArticulosPSDESCUESTO.SetValue(d.Unidad.ToString(), 2, cont);
                                        mArticulosPSDESCUESTO.SetValue(d.PreciosinImpuesto.ToString(), 3, cont);
                                        mArticulosPSDESCUESTO.SetValue(d.ImpuestoExento.ToString(), 4, cont);
                                        mArticulosPSDESCUESTO.SetValue(d.PrecioUnitario.ToString(), 5, cont);
                                        mArticulosPSDESCUESTO.SetValue("0", 6, cont);
                                        mArticulosPSDESCUESTO.SetValue("", 7, cont);
                                        cont++;
                                    }
                                    // Note totals come from the stored header, not from the lines;
                                    // discount and rounding are fixed at 0.
                                    string cCliente = pedido.Cliente;
                                    decimal cTotal = pedido.Totales.Total;
                                    decimal cSubTotal = pedido.Totales.SubTotal;
                                    decimal cImpuestos = pedido.Totales.Iva;
                                    decimal nImptoInt = pedido.ImpuestoIntegrado;
                                    string cNota = pedido.Nota;
                                    string cSucursal = pedido.Sucursal;
                                    decimal cDescuento = 0;
                                    decimal cRedondeo = 0;
                                    bool bCalificado = true;
                                    string cVentaTipo = "";
                                    string cModificado = "";

                                    string cString = database.ConnectionString;
                                    // The connection string and provider number come from the same
                                    // DataBase, so the PS_FuncionesVB components work against the
                                    // database this class reads.
                                    byte nTipoBase = database.ProviderNumber;
                                    // Generar la nota de venta
                                    cDocumentos.GeneraNotaVenta(cString, cTipoVta, cTipoPago, cConfirmar, cCliente, fecha, cTotal, ref mArticulos, codigoCaja, cSubTotal, cImpuestos, nImptoInt, userRegistra, cNota, cSucursal, cDescuento, cRedondeo, bCalificado, cVentaTipo, cModificado, ref sinArgumento);
                                    //Registrar el cargo a cliente
                                    PS_FuncionesVB.clsCartera policia = new PS_FuncionesVB.clsCarteraClass();
                                    // Read from the same cDocumentos after GeneraNotaVenta, so it
                                    // holds the folio that call produced. Reading it before the
                                    // call would not give this note's folio.
                                    string cFolioNotaVenta = cDocumentos.FolioNotaVenta;
                                    byte xSerie = 0;

                                    // Charges the note total to the client under the new note
                                    // folio with serie 0.
                                    policia.CargosAbonos(cString, cFolioNotaVenta, cTotal, cRedondeo, cSucursal, codigoCaja, cCliente, userRegistra, xSerie, "");

                                    //*******************Generar cargo repartidor
                                    ManagerVendedores managerVendedores = new ManagerVendedores(appPath, companyId, conexionDelfinEmpresas);

                                    // This key is read from the ini under Application.StartupPath,
                                    // unlike the other keys, which use appPath, so the two
                                    // locations must agree when they differ.
                                    string cargoVenta = Convert.ToString(FunctionStatic.ReadIni("ENTREGA DOMICILIO", "CARGO_VENTA", Application.StartupPath));
                                    // The charge links codigoVendedor, the note total, the order
                                    // folio and the note folio. The Cancelado/En_Ruta branch
                                    // removes it by pedido.Vendedor, which holds the
                                    // codigoVendedor stored in COD_VEN above.
                                    managerVendedores.GeneraCargoRepartidor(codigoVendedor, cTotal, cargoVenta, folioPedido, cFolioNotaVenta);

                                    //**********************************************************************************
                                    string[] argumentosImpresion = new string[6];
                                    argumentosImpresion.SetValue("", 0);
                                    argumentosImpresion.SetValue("", 1);
                                    argumentosImpresion.SetValue("", 2);
                                    argumentosImpresion.SetValue("", 3);
                                    argumentosImpresion.SetValue("", 4);
                                    argumentosImpresion.SetValue("", 5);
                                    string[,] serie = new string[1, 0];

                                    PS_FuncionesVB.clsTicket cTicket = new PS_FuncionesVB.clsTicketClass();
                                    bool bConfirmarImpresion = false;
                                    // Prints from the 8-row matrix; bConfirmarImpresion starts
                                    // false and is passed by reference.
                                    cTicket.ImprimeTicket(cString, nTipoBase, appPath, cFolioNotaVenta, ref serie, userRegistra, codigoCaja, cListaPrecio, cCAmbio, cPropina, cAnticipo, cTipoVta, ref mArticulosPSDESCUESTO, ref argumentosImpresion, ref bConfirmarImpresion);

                                    // Reached only when the note, both charges and the print
                                    // finished without an exception.
                                    actualizoEstatus = true;
                                }//termina pymes
                                else if (edicionPS == EDICION_PS.Restaurantes)
                                {
                                    // NOTA DE VENTA RESTAURANTES***********************************************
                                    short cTipoVenta = 1;
                                    short cTipoPago = 1;
                                    decimal cCAmbio = 0;
                                    decimal cPropina = 0;
                                    decimal cAnticipo = 0;
                                    string cCliente = pedido.Cliente;
                                    decimal cDescuento = 0;
                                    System.DateTime fecha = DateTime.Now;
                                    decimal cSubtotal = pedido.Totales.SubTotal;
                                    decimal nImptoInt = pedido.ImpuestoIntegrado;
                                    decimal cImpuestos = pedido.Totales.Iva;
                                    decimal cTotal = pedido.Totales.Total;
                                    string[,] datox = new string[17, pedido.Detalles.Count];
                                    string[,] data_PSDESCUESTO = new string[6, pedido.Detalles.Count];
                                    int inc = 0;
                                    foreach (DetallePedido detalle in pedido.Detalles)
                                    {
                                        // The article is looked up once per line before its
                                        // columns are filled; RestringePuntos from it goes into
                                        // row 15.
                                        Almacenista almecenista = new Almacenista(appPath, companyId, conexionDelfinEmpresas);
                                        Articulo art = almecenista.GetArticulo(detalle.Codigo1Articulo);

                                        datox.SetValue(detalle.CantidadCargada.ToString(), 0, inc);
                                        datox.SetValue(detalle.Unidad.ToString(), 1, inc);
                                        datox.SetValue(detalle.PreciosinImpuesto.ToString(), 2, inc);
                                        datox.SetValue(detalle.Impuesto1.ToString(), 3, inc);
                                        datox.SetValue(detalle.Impuesto2.ToString(), 4, inc);
                                        datox.SetValue(codigoVendedor, 5, inc);
                                        datox.SetValue(almacenVirtual, 6, inc);
                                        datox.SetValue(detalle.PorcentajeDescuento.ToString(), 7, inc);
                                        datox.SetValue("0", 8, inc);
                                        datox.SetValue(detalle.Codigo1Articulo, 9, inc);
                                        datox.SetValue(detalle.Codigo1Articulo, 10, inc);
                                        datox.SetValue("0", 11, inc);
                                        datox.SetValue(detalle.ImpuestoExento.ToString(), 12, inc);
                                        Impuestos impuestos = new Impuestos(detalle.Codigo1Articulo, appPath, companyId, conexionDelfinEmpresas);
                                        datox.SetValue(impuestos.Gravable.ToString(), 13, inc);
                                        datox.SetValue(detalle.PrecioUnitario.ToString(), 14, inc);
                                        datox.SetValue(art.RestringePuntos.ToString(), 15, inc);
                                        datox.SetValue("", 16, inc);
                                        //PSDESCUESTO
                                        data_PSDESCUESTO.SetValue(detalle.CantidadCargada.ToString(), 0, inc);
                                        data_PSDESCUESTO.SetValue(detalle.Codigo1Articulo, 1, inc);
                                        data_PSDESCUESTO.SetValue(detalle.Unidad.ToString(), 2, inc);
                                        data_PSDESCUESTO.SetValue(detalle.PreciosinImpuesto.ToString(), 3, inc);
                                        data_PSDESCUESTO.SetValue(detalle.ImpuestoExento.ToString(), 4, inc);
                                        data_PSDESCUESTO.SetValue(detalle.PrecioUnitario.ToString(), 5, inc);
                                        inc++;
                                    }
                                    decimal cRedondeo = 0;
                                    string cSucursal = pedido.Sucursal;
                                    string entrega = "";
                                    short puntosUsados = 0;
                                    //Generamos Nota de Venta Fastfood
                                    string cString = database.ConnectionString;
                                    byte nTipoBase = database.ProviderNumber;
                                    // GeneraNotaVentaFF also takes appPath, an empty entrega, a
                                    // literal 0 and zero points used.
                                    cDocumentos.GeneraNotaVentaFF(cString, cCliente, cDescuento, fecha, codigoCaja, cSubtotal, nImptoInt, cImpuestos, cTotal, ref datox, userRegistra, appPath, cRedondeo, cSucursal, entrega, 0, puntosUsados);
                                    //Registrar el cargo a cliente
                                    PS_FuncionesVB.clsCartera policia = new PS_FuncionesVB.clsCarteraClass();
                                    // As in Pymes, the folio is read only after the note has been
                                    // generated on this same instance.
                                    string cFolioNotaVenta = cDocumentos.FolioNotaVenta;
                                    byte xSerie = 0;

                                    policia.CargosAbonos(cString, cFolioNotaVenta, cTotal, cDescuento, cSucursal, codigoCaja, cCliente, userRegistra, xSerie, "");

                                    //*******************Generar cargo repartidor
                                    ManagerVendedores managerVendedores = new ManagerVendedores(appPath, companyId, conexionDelfinEmpresas);
                                    // Read from Application.StartupPath as in the Pymes branch.
                                    string cargoVenta = Convert.ToString(FunctionStatic.ReadIni("ENTREGA DOMICILIO", "CARGO_VENTA", Application.StartupPath));
                                    managerVendedores.GeneraCargoRepartidor(codigoVendedor, cTotal, cargoVenta, folioPedido, cFolioNotaVenta);
                                    // Imprime nota de venta fatfood
                                    string[] argumentosImpresion = new string[6];
                                    argumentosImpresion.SetValue("", 0);
                                    argumentosImpresion.SetValue("", 1);
                                    argumentosImpresion.SetValue("", 2);
                                    argumentosImpresion.SetValue("", 3);
                                    argumentosImpresion.SetValue("", 4);
                                    argumentosImpresion.SetValue("", 5);
                                    string[,] serie = new string[1, 0];

                                    PS_FuncionesVB.clsTicket cTicket = new PS_FuncionesVB.clsTicketClass();
                                    bool bConfirmarImpresion = false;
                                    // Prints from the 6-row matrix built in the loop above.
                                    cTicket.ImprimeTicket(cString, nTipoBase, appPath, cFolioNotaVenta, ref serie, userRegistra, codigoCaja, cTipoPago, cCAmbio, cPropina, cAnticipo, cTipoVenta, ref data_PSDESCUESTO, ref argumentosImpresion, ref bConfirmarImpresion);

                                    actualizoEstatus = true;
                                }
                                break;
                            default:
                                break;
                        }
                        break;
                    //********************************************************** Cancelado
                    case EstatusPedido.Cancelado:
                        // Cancelling acts from En_Preparacion, Para_Entrega and En_Ruta; Entregado
                        // and Liquidado orders cannot be cancelled here.
                        switch ((EstatusPedido)pedido.Estatus)
                        {
                            case EstatusPedido.Entregado:
                                break;
                            case EstatusPedido.Liquidado:
                                break;
                            // Only the status changes, since no stock has been transferred before
                            // Para_Entrega.
                            case EstatusPedido.En_Preparacion:
                                //Actualiza estatus
                                database.ExecuteCommand("UPDATE tblEncPedidos SET STS_PED=" + Convert.ToByte(EstatusPedido.Cancelado) + " WHERE FOL_PED='" + EscapeSql(folioPedido) + "'");
                                actualizoEstatus = true;
                                break;
                            // Cancelling a ready order sends the loaded quantities back from the
                            // virtual warehouse to the goods warehouse. Unlike the forward
                            // transfer, it uses the order line codes without the
                            // segmentable-article substitution, so for such articles the return
                            // may not mirror the original transfer.
                            case EstatusPedido.Para_Entrega:
                                //Actualiza estatus
                                database.ExecuteCommand("UPDATE tblEncPedidos SET STS_PED=" + Convert.ToByte(EstatusPedido.Cancelado) + " WHERE FOL_PED='" + EscapeSql(folioPedido) + "'");
                                //Actualiza Almacen
                                string[,] mArticulos = new string[11, pedido.Detalles.Count];
                                //Asigando datos en array
                                int conc = 0;
                                // Same 11-row layout as the forward transfer (rows 1, 2, 4 and
                                // 10), with the cost looked up by the line's own code.
                                ManagerProducts managerProducts = new ManagerProducts(appPath, companyId, conexionDelfinEmpresas);
                                foreach (DetallePedido detalle in pedido.Detalles)
                                {
                                    decimal costoPromedio = managerProducts.GetCostoPromedio(detalle.Codigo1Articulo, detalle.Unidad);
                                    mArticulos.SetValue(detalle.CantidadCargada.ToString(), 1, conc);
                                    mArticulos.SetValue(detalle.Codigo1Articulo, 2, conc);
                                    mArticulos.SetValue(detalle.Unidad, 4, conc);
                                    mArticulos.SetValue(costoPromedio.ToString(), 10, conc);
                                    conc += 1;
                                }
                                //Datos para el travaplo
                                string almacenMercancia = Convert.ToString(FunctionStatic.ReadIni("FAST FOOD", "MERCANCIA", appPath));
                                // Read from the same ini keys as the forward transfer.
                                string almacenVirtualEntra = Convert.ToString(FunctionStatic.ReadIni("ENTREGA DOMICILIO", "ALMACEN_VIRTUAL", appPath));
                                //Actuzizar existencias
                                Almacenista managerAlmacenista = new Almacenista(appPath, companyId, conexionDelfinEmpresas);
                                // Passed in the reverse order of the En_Preparacion branch, so the
                                // goods go from the virtual warehouse back to the goods warehouse.
                                managerAlmacenista.TraspasoAlmacen(userRegistra, appPath, DateTime.Now, mArticulos, almacenMercancia, almacenVirtualEntra);
                                actualizoEstatus = true;
                                break;
                            case EstatusPedido.Cancelado:
                                // Shows a modal dialog on the calling thread and writes nothing.
                                MessageBox.Show("El Pedido ya fue cancelado anteriormente...", "Información", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                actualizoEstatus = false;
                                break;
                            // This branch writes only the Cancelado status and removes the
                            // delivery-person charge. The sales note, client charge and stock
                            // transfer from earlier steps are not touched here.
                            case EstatusPedido.En_Ruta:
                                //Actualiza estatus
                                database.ExecuteCommand("UPDATE tblEncPedidos SET STS_PED=" + Convert.ToByte(EstatusPedido.Cancelado) + " WHERE FOL_PED='" + EscapeSql(folioPedido) + "'");
                                //Eliminar cargo repartidor
                                ManagerVendedores managerVendedores = new ManagerVendedores(appPath, companyId, conexionDelfinEmpresas);
                                // Keyed by the COD_VEN loaded from the header, which holds the
                                // codigoVendedor recorded when the order moved to En_Ruta, and by
                                // the order folio.
                                managerVendedores.DeleteCargoRepartidor(pedido.Vendedor, folioPedido);
                                actualizoEstatus = true;
                                break;
                            default:
                                break;
                        }
                        break;
                    //********************************************************** En ruta
                    case EstatusPedido.En_Ruta:
                        // Requesting En_Ruta acts only when the order is En_Ruta, and it records
                        // delivery by setting Entregado.
                        switch ((EstatusPedido)pedido.Estatus)
                        {
                            case EstatusPedido.En_Preparacion:
                                break;
                            case EstatusPedido.Para_Entrega:
                                break;
                            case EstatusPedido.Cancelado:
                                break;
                            case EstatusPedido.Entregado:
                                break;
                            case EstatusPedido.Liquidado:
                                break;
                            case EstatusPedido.En_Ruta:
                                database.ExecuteCommand("UPDATE tblEncPedidos SET STS_PED=" + Convert.ToByte(EstatusPedido.Entregado) + " WHERE FOL_PED='" + EscapeSql(folioPedido) + "'");
                                actualizoEstatus = true;
                                break;
                            default:
                                break;
                        }
                        break;
                    //********************************************************** Entregado
                    case EstatusPedido.Entregado:
                        // Every inner case breaks without writing, so requesting Entregado always
                        // returns false.
                        switch ((EstatusPedido)pedido.Estatus)
                        {
                            case EstatusPedido.En_Preparacion:
                                break;
                            case EstatusPedido.Para_Entrega:
                                break;
                            case EstatusPedido.Cancelado:
                                break;
                            case EstatusPedido.En_Ruta:
                                break;
                            case EstatusPedido.Entregado:
                                break;
                            case EstatusPedido.Liquidado:
                                break;
                            default:
                                break;
                        }
                        break;
                    //********************************************************** Lipuidado
                    case EstatusPedido.Liquidado:
                        // Requesting Liquidado moves an En_Ruta or Entregado order straight to
                        // Liquidado; both branches run the same update.
                        switch ((EstatusPedido)pedido.Estatus)
                        {
                            case EstatusPedido.En_Preparacion:
                                break;
                            case EstatusPedido.Para_Entrega:
                                break;
                            case EstatusPedido.Cancelado:
                                break;
                            case EstatusPedido.Liquidado:
                                break;
                            case EstatusPedido.En_Ruta:
                                database.ExecuteCommand("UPDATE tblEncPedidos SET STS_PED=" + Convert.ToByte(EstatusPedido.Liquidado) + " WHERE FOL_PED='" + EscapeSql(folioPedido) + "'");
                                actualizoEstatus = true;
                                break;
                            case EstatusPedido.Entregado:
                                database.ExecuteCommand("UPDATE tblEncPedidos SET STS_PED=" + Convert.ToByte(EstatusPedido.Liquidado) + " WHERE FOL_PED='" + EscapeSql(folioPedido) + "'");
                                actualizoEstatus = true;
                                break;
                            default:
                                break;
                        }
                        break;
                    default:
                        break;
                }
            }
            // Stays false for every pair that does not act and for a missing order.
            return actualizoEstatus;
        }

        /// <summary>
        /// Returns the sum of CAM_PED over the given folios, e.g. folios A1 and B'2 build IN
        /// ('A1','B''2'). Each element is cast to string, so a non-string element throws
        /// InvalidCastException.
        /// </summary>
        public decimal GetSumaCambiosPedidos(ArrayList foliosPedidos)
        {
            decimal suma = 0;

            string foliosInArray = string.Empty;
            foreach (string s in foliosPedidos)
            {
                foliosInArray += "'" + EscapeSql(s) + "',";
            }

            // Drops the trailing comma, turning 'A1','B2', into 'A1','B2'.
            if (foliosInArray.Length > 0)
            {
                foliosInArray = foliosInArray.Substring(0, foliosInArray.Length - 1);
            }


            DataBase database = new DataBase(appPath, companyId, conexionDelfinEmpresas);
            System.Data.Common.DbConnection conexion = database.CreateDBConnection();
            conexion.Open();

            System.Data.Common.DbDataReader read = database.ExecuteReader(@"SELECT SUM(CAM_PED) AS SUMACAMBIOS FROM " + " tblEncPedidos WHERE FOL_PED IN " + "(" + foliosInArray + ");", conexion);

            while (read.Read())
            {
                // SUM over rows where no folio matches yields NULL, which leaves suma at 0 instead
                // of failing in Convert.ToDecimal.
                if (read["SUMACAMBIOS"] != DBNull.Value)
                    suma = Convert.ToDecimal(read["SUMACAMBIOS"]);
            }
            read.Close();
            conexion.Close();
            return suma;
        }


        /// <summary>
        /// Returns COD_CAJ from tblCajas. The filter already fixes COD_CAJ to codigoCaja, so the
        /// result is either codigoCaja or 0: with tipoCaja 1 and codigoCaja 5, it returns 5 when a
        /// row has VEN_CAJ=1 and COD_CAJ=5, and 0 otherwise.
        /// </summary>
        public short GetCodigoCaja(short tipoCaja, short codigoCaja)
        {
            short codigoTurno = 0;


            DataBase database = new DataBase(appPath, companyId, conexionDelfinEmpresas);
            System.Data.Common.DbConnection conexion = database.CreateDBConnection();
            conexion.Open();

            // Both values are shorts written as numbers, so they need no quoting or escaping.
            System.Data.Common.DbDataReader read = database.ExecuteReader(@"SELECT COD_CAJ,DES_CAJ,TUR_CAJ FROM tblCajas WHERE VEN_CAJ=" + tipoCaja + " AND COD_CAJ=" + codigoCaja + ";", conexion);

            while (read.Read())
            {
                // If several rows match, each pass writes the same value, so the count of matches
                // does not change the result.
                codigoTurno = Convert.ToInt16(read["COD_CAJ"]);
            }
            read.Close();
            conexion.Close();

            return codigoTurno;
        }
    }
}
