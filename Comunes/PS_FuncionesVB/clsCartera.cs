using System;
using System.Data.Common;
using PS_Folios;

namespace PS_FuncionesVB
{
    // Biblioteca propia del fabricante (PS_FuncionesVB), escrita desde sus llamadas (014 ManagerPedidos):
    // el cargo al cliente por una nota de venta.
    public interface clsCartera
    {
        void CargosAbonos(string sCadenaConexion, string sFolio, decimal cTotal, decimal cDescuento, string sSucursal, short iCaja, string sCliente, string sUsuario, byte bytSerie, string sNota);
    }

    public class clsCarteraClass : clsCartera
    {
        /// <summary>
        /// Cargo (CCLI, concepto NVEN) por el total de la nota en tblEncCargosAbonos, con su saldo, y el
        /// saldo del cliente aumentado en lo mismo.
        /// </summary>
        public void CargosAbonos(string sCadenaConexion, string sFolio, decimal cTotal, decimal cDescuento, string sSucursal, short iCaja, string sCliente, string sUsuario, byte bytSerie, string sNota)
        {
            using (DbConnection cn = Conexion.Abre(sCadenaConexion))
            {
                Conexion.Ejecuta(cn, "INSERT INTO tblEncCargosAbonos (FOL_DOC, FEC_DOC, COD_CLI, IMP_DOC, SAL_DOC, CON_CEP, CON_GRL, COD_STS, COD_USU, COD_CAJ, COD_SUCU, NOTA) VALUES (?, ?, ?, ?, ?, 'NVEN', 'CCLI', 1, ?, ?, ?, ?)",
                                 sFolio, DateTime.Today, sCliente, cTotal - cDescuento, cTotal - cDescuento, sUsuario, iCaja, sSucursal, sNota);
                Conexion.Ejecuta(cn, "UPDATE tblCatClientes SET SAL_CLI = SAL_CLI + ? WHERE COD_CLI = ?", cTotal - cDescuento, sCliente);
            }
        }
    }
}
