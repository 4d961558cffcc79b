using System.IO;
using Pacific;
using static Pruebas.Comun.BaseDatos;

namespace Pacific.Tests
{
    /// <summary>
    /// Datos de prueba (claves T14) y una carpeta appPath con su Delfin.ini.
    /// </summary>
    static class Datos
    {
        const string sSiembra = @"DELETE FROM tblTipoConcepto WHERE COD_TIP='PEDI';
INSERT INTO tblTipoConcepto (COD_TIP, FOL_TIP) VALUES ('PEDI','T14P0001');
DELETE FROM tblConceptos WHERE COD_CON IN ('NVEN','TALM');
INSERT INTO tblConceptos (COD_CON, FOL_CON) VALUES ('NVEN','T14N0001'),('TALM','T14T0001');
DELETE FROM tblImpuestos WHERE COD_IMP=14;
INSERT INTO tblImpuestos (COD_IMP, DES_IMP, POR_IMP, GRAVA_IMP) VALUES (14,'IVA 16',16,1);
DELETE FROM tblCatArticulos WHERE COD1_ART LIKE 'T14%';
INSERT INTO tblCatArticulos (COD1_ART, DES1_ART, COD_IMP, REST_PTOS, EXI_ACT) VALUES ('T14PIZZA','PIZZA',14,0,20),('T14REF','REFRESCO',14,1,50);
DELETE FROM tblUndCosPreArt WHERE COD1_ART LIKE 'T14%';
INSERT INTO tblUndCosPreArt (COD1_ART, COD_UND, EQV_UND, COS_PRO) VALUES ('T14PIZZA','PZA',1,55.5),('T14REF','PZA',1,8.25);
DELETE FROM tblExiPorAlmacen WHERE COD1_ART LIKE 'T14%';
INSERT INTO tblExiPorAlmacen (COD1_ART, COD_ALM, EXI_ALM) VALUES ('T14PIZZA','T14M',20),('T14REF','T14M',50),('T14PIZZA','T14V',0),('T14REF','T14V',0);
DELETE FROM tblCatClientes WHERE COD_CLI='T14CLI';
INSERT INTO tblCatClientes (COD_CLI, SAL_CLI) VALUES ('T14CLI',0);
DELETE FROM tblCajas WHERE COD_CAJ=14;
INSERT INTO tblCajas (COD_CAJ, DES_CAJ, TUR_CAJ, VEN_CAJ) VALUES (14,'CAJA PEDIDOS',1,2);
DELETE FROM tblRenPedidos WHERE FOL_PED LIKE 'T14%';
DELETE FROM tblEncPedidos WHERE FOL_PED LIKE 'T14%';
DELETE FROM tblGralAlmacen WHERE REF_MOV LIKE 'T14%';
DELETE FROM tblRenAlmacen WHERE REF_MOV LIKE 'T14%';
DELETE FROM tblGralVentas WHERE REF_DOC LIKE 'T14%';
DELETE FROM tblRenVentas WHERE REF_DOC LIKE 'T14%';
DELETE FROM tblEncCargosAbonos WHERE FOL_DOC LIKE 'T14%';
DELETE FROM tblCargosRepartidor WHERE FOL_PED LIKE 'T14%'";

        /// <summary>
        /// Pone los datos y devuelve la carpeta appPath con Delfin.ini de la edición dada.
        /// </summary>
        public static string Siembra(int iEdicion = 1)
        {
            Guion("Empresa", sSiembra);
            string sRuta = Path.Combine(Path.GetTempPath(), "PacificPruebas");
            Directory.CreateDirectory(sRuta);
            File.WriteAllText(Path.Combine(sRuta, "Delfin.ini"), "[ENTREGA DOMICILIO]\r\nALMACEN_VIRTUAL=T14V\r\n[FAST FOOD]\r\nMERCANCIA=T14M\r\n[VARIOS]\r\nEDICION=" + iEdicion + "\r\n");
            return sRuta;
        }

        public static PedidoED Pedido(string sFolio)
        {
            PedidoED pedido = new PedidoED();
            pedido.Folio = sFolio;
            pedido.Cliente = "T14CLI";
            pedido.Ruta = "R1";
            pedido.Almacen = "T14V";
            pedido.Sucursal = "1";
            pedido.Tipo = (byte)TypePedido.EntregaDomicilio;
            pedido.Nota = "Tocar el timbre";
            pedido.Cambio = 500;
            pedido.Detalles.Add(new DetallePedido { Codigo1Articulo = "T14PIZZA", Unidad = "PZA", CantidadCargada = 2, PrecioUnitario = 150, PreciosinImpuesto = 129.3103m, Impuesto1 = 16 });
            pedido.Detalles.Add(new DetallePedido { Codigo1Articulo = "T14REF", Unidad = "PZA", CantidadCargada = 3, PrecioUnitario = 20, PreciosinImpuesto = 17.2414m, Impuesto1 = 16 });
            pedido.Totales.SubTotal = 310.3448m;
            pedido.Totales.Iva = 49.6552m;
            pedido.Totales.Total = 360;
            return pedido;
        }
    }
}
