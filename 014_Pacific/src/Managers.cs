using System;
using System.Data;
using System.Data.Common;
using PS_Folios;

namespace Pacific
{
    public class ManagerProducts
    {
        private DataBase database;

        public ManagerProducts(string appPath, short companyId, string conexionDelfinEmpresas)
        {
            database = new DataBase(appPath, companyId, conexionDelfinEmpresas);
        }

        /// <summary>
        /// Costo promedio (COS_PRO) del artículo en esa unidad; 0 si no tiene renglón.
        /// </summary>
        public decimal GetCostoPromedio(string codigo, string unidad)
        {
            DataTable tabla = database.Tabla("SELECT COS_PRO FROM tblUndCosPreArt WHERE COD1_ART = ? AND COD_UND = ?", codigo, unidad);
            return tabla.Rows.Count == 0 ? 0 : Convert.ToDecimal(tabla.Rows[0][0]);
        }
    }

    public class Articulo
    {
        public int RestringePuntos;
    }

    public class Impuestos
    {
        /// <summary>
        /// GRAVA_IMP del impuesto del artículo (tblCatArticulos.COD_IMP).
        /// </summary>
        public int Gravable;

        public Impuestos(string codigo, string appPath, short companyId, string conexionDelfinEmpresas)
        {
            DataBase database = new DataBase(appPath, companyId, conexionDelfinEmpresas);
            DataTable tabla = database.Tabla("SELECT tblImpuestos.GRAVA_IMP FROM tblCatArticulos JOIN tblImpuestos ON tblCatArticulos.COD_IMP = tblImpuestos.COD_IMP WHERE tblCatArticulos.COD1_ART = ?", codigo);
            if (tabla.Rows.Count > 0)
                Gravable = Convert.ToInt32(tabla.Rows[0][0]);
        }
    }

    public class Almacenista
    {
        private DataBase database;

        public Almacenista(string appPath, short companyId, string conexionDelfinEmpresas)
        {
            database = new DataBase(appPath, companyId, conexionDelfinEmpresas);
        }

        /// <summary>
        /// El artículo del catálogo, o null si no existe.
        /// </summary>
        public Articulo GetArticulo(string codigo)
        {
            DataTable tabla = database.Tabla("SELECT REST_PTOS FROM tblCatArticulos WHERE COD1_ART = ?", codigo);
            if (tabla.Rows.Count == 0)
                return null;
            return new Articulo { RestringePuntos = Convert.ToInt32(tabla.Rows[0][0]) };
        }

        /// <summary>
        /// Traspaso (folio TALM) de almacenOrigen a almacenDestino: un encabezado en tblGralAlmacen, un
        /// renglón por artículo en tblRenAlmacen y la existencia de cada almacén en tblExiPorAlmacen.
        /// El destino va primero: "para entrega" pasa (virtual, mercancía) y la nota sale del virtual.
        /// articulos: una columna por artículo; renglón 1 cantidad, 2 código, 4 unidad, 10 costo.
        /// </summary>
        public void TraspasoAlmacen(string usuario, string appPath, DateTime fecha, string[,] articulos, string almacenDestino, string almacenOrigen)
        {
            string folio = new PS_Folios.clsFoliosClass().GeneraFolio(false, "TALM", database.ConnectionString);
            decimal sumaCantidad = 0, costoTotal = 0;
            using (DbConnection conexion = database.CreateDBConnection())
            {
                conexion.Open();
                for (int i = 0; i < articulos.GetLength(1); i++)
                {
                    decimal cantidad = Convert.ToDecimal(articulos[1, i]);
                    decimal costo = Convert.ToDecimal(articulos[10, i]);
                    string codigo = articulos[2, i];
                    Conexion.Ejecuta(conexion, "INSERT INTO tblRenAlmacen (REF_MOV, COD_ALM, ALM_REF, COD1_ART, CAN_REN, COD_UND, COS_UNI, COD_USU) VALUES (?, ?, ?, ?, ?, ?, ?, ?)",
                                     folio, almacenOrigen, almacenDestino, codigo, cantidad, articulos[4, i], costo, usuario);
                    Existencia(conexion, codigo, almacenOrigen, -cantidad);
                    Existencia(conexion, codigo, almacenDestino, cantidad);
                    sumaCantidad += cantidad;
                    costoTotal += cantidad * costo;
                }
                Conexion.Ejecuta(conexion, "INSERT INTO tblGralAlmacen (REF_MOV, FEC_MOV, HORA_MOV, COD_ALM, ALM_REF, COD_CON, NUM_REN, SUM_CAN, COS_TOT, COD_STS, COD_USU, FEC_REG) VALUES (?, ?, ?, ?, ?, 'TALM', ?, ?, ?, 1, ?, ?)",
                                 folio, fecha.Date, fecha.TimeOfDay, almacenOrigen, almacenDestino, articulos.GetLength(1), sumaCantidad, costoTotal, usuario, DateTime.Today);
            }
            new PS_Folios.clsFoliosClass().GeneraFolio(true, "TALM", database.ConnectionString);
        }

        private void Existencia(DbConnection conexion, string codigo, string almacen, decimal cantidad)
        {
            if (Convert.ToInt32(Conexion.Valor(conexion, "SELECT COUNT(*) FROM tblExiPorAlmacen WHERE COD1_ART = ? AND COD_ALM = ?", codigo, almacen)) == 0)
                Conexion.Ejecuta(conexion, "INSERT INTO tblExiPorAlmacen (COD1_ART, COD_ALM, EXI_ALM) VALUES (?, ?, ?)", codigo, almacen, cantidad);
            else
                Conexion.Ejecuta(conexion, "UPDATE tblExiPorAlmacen SET EXI_ALM = EXI_ALM + ? WHERE COD1_ART = ? AND COD_ALM = ?", cantidad, codigo, almacen);
        }
    }

    /// <summary>
    /// Cargos al repartidor por los pedidos que lleva (tblCargosRepartidor).
    /// </summary>
    public class ManagerVendedores
    {
        private DataBase database;

        public ManagerVendedores(string appPath, short companyId, string conexionDelfinEmpresas)
        {
            database = new DataBase(appPath, companyId, conexionDelfinEmpresas);
        }

        public void GeneraCargoRepartidor(string vendedor, decimal total, string cargoVenta, string folioPedido, string folioNotaVenta)
        {
            using (DbConnection conexion = database.CreateDBConnection())
            {
                conexion.Open();
                Conexion.Ejecuta(conexion, "INSERT INTO tblCargosRepartidor (COD_VEN, FOL_PED, FOL_NVEN, CON_CAR, IMP_CAR, FEC_CAR) VALUES (?, ?, ?, ?, ?, ?)",
                                 vendedor, folioPedido, folioNotaVenta, cargoVenta, total, DateTime.Now);
            }
        }

        public void DeleteCargoRepartidor(string vendedor, string folioPedido)
        {
            using (DbConnection conexion = database.CreateDBConnection())
            {
                conexion.Open();
                Conexion.Ejecuta(conexion, "DELETE FROM tblCargosRepartidor WHERE COD_VEN = ? AND FOL_PED = ?", vendedor, folioPedido);
            }
        }
    }
}
