/*
 * Writes a sales note. The three public methods all lead into Graba; the Array overload first
 * turns its matrix into text with ATexto. Graba reads the next NVEN folio without advancing it,
 * writes the header row and then, for each column of the article matrix, inserts a detail row and
 * subtracts the quantity from warehouse and article stock. Only at the end does it advance the
 * folio and publish it in FolioNotaVenta. The totals passed in are stored as given and are not
 * recomputed from the rows.
 */
using System;
using System.Data.Common;
using PS_Folios;

namespace PS_FuncionesVB
{
    // Biblioteca propia del fabricante (PS_FuncionesVB), escrita desde sus llamadas (007 clsOperaciones,
    // 014 ManagerPedidos): la nota de venta (folio NVEN) en tblGralVentas y sus renglones en
    // tblRenVentas, con la salida de existencia del almacén de cada renglón y la del artículo (EXI_ACT).
    public interface clsDocumentos
    {
        string FolioNotaVenta { get; }
        bool GeneraNotaVenta(string sCadenaConexion, short iTipoVenta, short iTipoPago, bool bConfirmar, string sCliente, DateTime dtFecha, decimal cTotal, ref string[,] mArticulos, short iCaja, decimal cSubTotal, decimal cImpuestos, decimal cImpuestoIntegrado, string sUsuario, string sNota, string sSucursal, decimal cDescuento, decimal cRedondeo, bool bCalificado, string sVentaTipo, string sModificado, ref string[,] mImpuestos);
        bool GeneraNotaVenta(string sCadenaConexion, short iTipoVenta, short iTipoPago, bool bConfirmar, string sCliente, DateTime dtFecha, decimal cTotal, ref Array mArticulos, short iCaja, decimal cSubTotal, decimal cImpuestos, decimal cImpuestoIntegrado, string sUsuario, string sNota, string sSucursal, decimal cDescuento, decimal cRedondeo, bool bCalificado, string sVentaTipo, string sModificado, ref Array mImpuestos);
        bool GeneraNotaVentaFF(string sCadenaConexion, string sCliente, decimal cDescuento, DateTime dtFecha, short iCaja, decimal cSubTotal, decimal cImpuestoIntegrado, decimal cImpuestos, decimal cTotal, ref string[,] mArticulos, string sUsuario, string sRutaApp, decimal cRedondeo, string sSucursal, string sEntrega, int iPuntos, short iPuntosUsados);
    }

    public class clsDocumentosClass : clsDocumentos
    {
        /// <summary>
        /// Empty until a note is written. Afterwards it holds the folio of the last successful
        /// Graba, and a later call that returns false does not clear it.
        /// </summary>
        public string FolioNotaVenta { get; private set; } = "";

        /// <summary>
        /// mArticulos: una columna por renglón; renglón 0 cantidad, 1 unidad, 2 precio sin impuesto,
        /// 3 y 4 impuestos, 5 vendedor, 6 almacén, 7 % de descuento, 9 código del artículo.
        /// </summary>
        public bool GeneraNotaVenta(string sCadenaConexion, short iTipoVenta, short iTipoPago, bool bConfirmar, string sCliente, DateTime dtFecha, decimal cTotal, ref string[,] mArticulos, short iCaja, decimal cSubTotal, decimal cImpuestos, decimal cImpuestoIntegrado, string sUsuario, string sNota, string sSucursal, decimal cDescuento, decimal cRedondeo, bool bCalificado, string sVentaTipo, string sModificado, ref string[,] mImpuestos)
        {
            return Graba(sCadenaConexion, iTipoVenta, iTipoPago, sCliente, dtFecha, cTotal, mArticulos, iCaja, cSubTotal, cImpuestos, cImpuestoIntegrado, sUsuario, sNota, sSucursal, cDescuento, cRedondeo);
        }

        public bool GeneraNotaVenta(string sCadenaConexion, short iTipoVenta, short iTipoPago, bool bConfirmar, string sCliente, DateTime dtFecha, decimal cTotal, ref Array mArticulos, short iCaja, decimal cSubTotal, decimal cImpuestos, decimal cImpuestoIntegrado, string sUsuario, string sNota, string sSucursal, decimal cDescuento, decimal cRedondeo, bool bCalificado, string sVentaTipo, string sModificado, ref Array mImpuestos)
        {
            // An untyped Array from the caller is turned into a string matrix before the shared
            // write.
            return Graba(sCadenaConexion, iTipoVenta, iTipoPago, sCliente, dtFecha, cTotal, ATexto(mArticulos), iCaja, cSubTotal, cImpuestos, cImpuestoIntegrado, sUsuario, sNota, sSucursal, cDescuento, cRedondeo);
        }

        /// <summary>
        /// La nota de comida rápida: mArticulos con los mismos primeros 17 renglones.
        /// </summary>
        public bool GeneraNotaVentaFF(string sCadenaConexion, string sCliente, decimal cDescuento, DateTime dtFecha, short iCaja, decimal cSubTotal, decimal cImpuestoIntegrado, decimal cImpuestos, decimal cTotal, ref string[,] mArticulos, string sUsuario, string sRutaApp, decimal cRedondeo, string sSucursal, string sEntrega, int iPuntos, short iPuntosUsados)
        {
            // Fast-food notes are written with sale type 1 and payment type 1, and sEntrega goes
            // into the NOTA column.
            return Graba(sCadenaConexion, 1, 1, sCliente, dtFecha, cTotal, mArticulos, iCaja, cSubTotal, cImpuestos, cImpuestoIntegrado, sUsuario, sEntrega, sSucursal, cDescuento, cRedondeo);
        }

        /// <summary>
        /// Copies a two-dimensional Array of any element type cell by cell and keeps its shape.
        /// Convert.ToString turns null cells into empty strings. Indexing runs from 0 to GetLength
        /// minus 1, so the array is expected to have zero-based bounds.
        /// </summary>
        internal static string[,] ATexto(Array arreglo)
        {
            string[,] texto = new string[arreglo.GetLength(0), arreglo.GetLength(1)];
            for (int i = 0; i < arreglo.GetLength(0); i++)
                for (int j = 0; j < arreglo.GetLength(1); j++)
                    texto[i, j] = Convert.ToString(arreglo.GetValue(i, j));
            return texto;
        }

        private bool Graba(string sCadenaConexion, short iTipoVenta, short iTipoPago, string sCliente, DateTime dtFecha, decimal cTotal, string[,] mArticulos, short iCaja, decimal cSubTotal, decimal cImpuestos, decimal cImpuestoIntegrado, string sUsuario, string sNota, string sSucursal, decimal cDescuento, decimal cRedondeo)
        {
            // El folio guardado es el que sigue; se avanza cuando la nota ya quedó escrita.
            string sFolio = new clsFoliosClass().GeneraFolio(false, "NVEN", sCadenaConexion);
            // An empty folio means the NVEN concept has no row or a null folio. In that case
            // nothing is written and the method returns false.
            if (sFolio == "")
                return false;
            using (DbConnection cn = Conexion.Abre(sCadenaConexion))
            {
                // The date and time of dtFecha go into separate columns. For 14:30 on a given day,
                // FEC_DOC gets that date at midnight and HORA_DOC gets the TimeSpan 14:30:00.
                Conexion.Ejecuta(cn, "INSERT INTO tblGralVentas (REF_DOC, FEC_DOC, HORA_DOC, COD_CLI, SUB_DOC, IVA_DOC, TOT_DOC, IMPTO_INT, DES_DOC, RED_DOC, COD_CAJ, COD_USU, NOTA, COD_SUCU, TIP_VTA, TIP_PAG) VALUES (?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?)",
                                 sFolio, dtFecha.Date, dtFecha.TimeOfDay, sCliente, cSubTotal, cImpuestos, cTotal, cImpuestoIntegrado, cDescuento, cRedondeo, iCaja, sUsuario, sNota, sSucursal, iTipoVenta, iTipoPago);
                // Matrix rows are fields and columns are articles, so the loop walks dimension 1.
                // A matrix with zero columns gives a header with no detail rows.
                for (int j = 0; j < mArticulos.GetLength(1); j++)
                {
                    // Conversion uses the current culture. A quantity that is not numeric throws;
                    // the header and earlier rows are then already written and the folio has not
                    // been advanced.
                    decimal cCantidad = Convert.ToDecimal(mArticulos[0, j]);
                    // NUM_REN starts at 1, so column 0 becomes row 1. The discount cell gets a
                    // leading 0 so that an empty cell reads as 0; 12.5 becomes 012.5, which still
                    // converts to 12.5.
                    Conexion.Ejecuta(cn, "INSERT INTO tblRenVentas (REF_DOC, NUM_REN, COD1_ART, CAN_ART, COD_UND, PCIO_VEN, IMP1_ART, IMP2_ART, COD_VEN, COD_ALM, POR_DES) VALUES (?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?)",
                                     sFolio, j + 1, mArticulos[9, j], cCantidad, mArticulos[1, j], Convert.ToDecimal(mArticulos[2, j]), Convert.ToDecimal(mArticulos[3, j]), Convert.ToDecimal(mArticulos[4, j]), mArticulos[5, j], mArticulos[6, j], Convert.ToDecimal("0" + mArticulos[7, j]));
                    // Stock drops by the same quantity in the row's warehouse and in the article
                    // total. If no stock row matches that warehouse, that update changes nothing.
                    Conexion.Ejecuta(cn, "UPDATE tblExiPorAlmacen SET EXI_ALM = EXI_ALM - ? WHERE COD1_ART = ? AND COD_ALM = ?", cCantidad, mArticulos[9, j], mArticulos[6, j]);
                    Conexion.Ejecuta(cn, "UPDATE tblCatArticulos SET EXI_ACT = EXI_ACT - ? WHERE COD1_ART = ?", cCantidad, mArticulos[9, j]);
                }
            }
            // Advances the stored folio past the one just used. Example: stored and used A00099
            // becomes A00100 for the next note.
            new clsFoliosClass().GeneraFolio(true, "NVEN", sCadenaConexion);
            FolioNotaVenta = sFolio;
            return true;
        }
    }
}
