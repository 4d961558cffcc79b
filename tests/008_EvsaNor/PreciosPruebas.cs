/*
 * Calls clsDevuelvePrecios.DevuelvePrecio directly for article T008A in unit T8PZ, then reads the
 * result back through its static getters. Those getters return what the last call computed, so
 * each assertion depends on the lookup just before it. Each test first calls Datos.Articulo, then
 * adds offers, client discounts, taxes or volume tiers with SQL. The last test checks
 * ComponentesNetGeneral.AplicarFormulaDeOferta, which takes a table of offer, article and unit
 * rows and returns prices as four-decimal text.
 */
using System;
using System.Data;
using LansaNixDLL;
using Xunit;
using static Pruebas.Comun.BaseDatos;

namespace EvsaNor.Tests
{
    /// <summary>
    /// Tests in the EvsaNor collection run one after another, not in parallel, and they change the
    /// same database rows.
    /// </summary>
    [Collection("EvsaNor")]
    public class PreciosPruebas
    {
        /// <summary>
        /// Passes the quantity, unit T8PZ, list 1 and database handler 4. The client, evaluator,
        /// connection string and checador go by ref, and an empty client looks up the price with no
        /// client. In these tests the returned code is 0 when found and 1 for an unknown article.
        /// </summary>
        static byte Precio(string cliente, decimal cantidad, string articulo = "T008A")
        {
            LansaNix evaluador = new LansaNixClass();
            string cadena = Datos.Empresa;
            bool checador = true;
            return clsDevuelvePrecios.DevuelvePrecio(ref cliente, articulo, cantidad, "T8PZ", 1, false, ref evaluador, ref cadena, ref checador, 4);
        }

        [Fact]
        public void DevuelvePrecio_PrecioDeLaUnidad()
        {
            Datos.Articulo();
            Assert.Equal(0, Precio("", 1));
            Assert.Equal(100m, clsDevuelvePrecios.PrecioSinImpuestos());
            Assert.Equal(116m, clsDevuelvePrecios.PrecioConImpuestos());
            Assert.Equal("ARTICULO PRUEBA OCHO", clsDevuelvePrecios.Descripcion1Articulo());
        }

        [Fact]
        public void DevuelvePrecio_AplicaLaFormulaDeLaOfertaSoloLosDiasQueMarca()
        {
            Datos.Articulo();
            // DayOfWeek numbers Sunday as 0, so this array maps today to its ACT_ column. T8OA is
            // off today and T8OB is on.
            string hoy = new[] { "ACT_DOM", "ACT_LUN", "ACT_MAR", "ACT_MIE", "ACT_JUE", "ACT_VIE", "ACT_SAB" }[(int)DateTime.Today.DayOfWeek];
            Ejecuta("Empresa", "INSERT INTO tblOfertas (CVE_OFR, OFR_ACT, FOR_OFR, FEC_INI, HORA_INI, HORA_FIN, " + hoy + ") VALUES " +
                    "('T8OA', 1, 'PL * 0.5', '2000-01-01', '00:00:00', '23:59:59', 0), ('T8OB', 1, 'PL * 0.8', '2000-01-01', '00:00:00', '23:59:59', 1)",
                "INSERT INTO tblListaDeOfertas (COD1_ART, CVE_OFR) VALUES ('T008A', 'T8OA')",
                "INSERT INTO tblOfertasUni (CVE_OFR, COD_UND, CANT_LIM) VALUES ('T8OA', 'T8PZ', 0), ('T8OB', 'T8PZ', 0)");
            // With only T8OA linked, the article is not offered and keeps 116. Linking T8OB
            // applies PL × 0.8 = 80, or 80 × 1.16 = 92.8 with tax.
            Assert.Equal(0, Precio("", 1));
            Assert.False(clsDevuelvePrecios.ArticuloEstaOfertado());
            Assert.Equal(116m, clsDevuelvePrecios.PrecioConImpuestos());
            Ejecuta("Empresa", "INSERT INTO tblListaDeOfertas (COD1_ART, CVE_OFR) VALUES ('T008A', 'T8OB')");
            Assert.Equal(0, Precio("", 1));
            Assert.True(clsDevuelvePrecios.ArticuloEstaOfertado());
            Assert.Equal(80m, clsDevuelvePrecios.PrecioSinImpuestos());
            Assert.Equal(92.8m, clsDevuelvePrecios.PrecioConImpuestos());
        }

        [Fact]
        public void DevuelvePrecio_ArticuloQueNoExisteDevuelveUno()
        {
            Datos.Articulo();
            Assert.Equal(1, Precio("", 1, "T008X"));
        }

        [Fact]
        public void DevuelvePrecio_DescuentoDelCliente()
        {
            Datos.Articulo();
            Ejecuta("Empresa", "INSERT INTO tblCatClientes (COD_CLI, POR_DES) VALUES ('T008C', 10)");
            // 10 % off 100 gives 90, and 104.4 = 90 × 1.16.
            Assert.Equal(0, Precio("T008C", 1));
            Assert.Equal(90m, clsDevuelvePrecios.PrecioSinImpuestos());
            Assert.Equal(104.4m, clsDevuelvePrecios.PrecioConImpuestos());
            Assert.Equal(10m, clsDevuelvePrecios.DescuentoAplicadoAlPrecio());
            // Un artículo de precio 0 después no se queda con el descuento del anterior.
            Ejecuta("Empresa", "UPDATE tblUndCosPreArt SET PRE_UND = 0, PRE_IVA = 0 WHERE COD1_ART = 'T008B'");
            Assert.Equal(0, Precio("T008C", 1, "T008B"));
            Assert.Equal(0m, clsDevuelvePrecios.DescuentoAplicadoAlPrecio());
        }

        [Fact]
        public void DevuelvePrecio_DescuentoDelClienteConImpuestoPorImporteYDosImpuestosEncadenados()
        {
            Datos.Articulo();
            // 100 con 16 % y después 8 % encadenado, más 5 por pieza: 130.28; con 10 % de descuento 117.252
            Ejecuta("Empresa", "UPDATE tblImpuestos SET GRAVA_IMP = 1 WHERE COD_IMP = 81", "UPDATE tblImpuestos SET POR_IMP = 8 WHERE COD_IMP = 80",
                "UPDATE tblUndCosPreArt SET PRE_IVA = 130.28, IMPTO_IMP = 5 WHERE COD1_ART = 'T008A'",
                "INSERT INTO tblCatClientes (COD_CLI, POR_DES) VALUES ('T008C', 10)");
            Assert.Equal(0, Precio("T008C", 1));
            // 130.28 × 0.9 = 117.252. Without taxes, (117.252 − 5) / 1.16 / 1.08 ≈ 89.60.
            Assert.Equal(117.252m, clsDevuelvePrecios.PrecioConImpuestos());
            Assert.Equal(89.60m, Math.Round(clsDevuelvePrecios.PrecioSinImpuestos(), 2));
        }

        [Fact]
        public void DevuelvePrecio_PrecioDelEscalonDeVolumenAlcanzado()
        {
            Datos.Articulo();
            Ejecuta("Empresa", "INSERT INTO tblPrecVolum (COD1_ART, COD_UND, PRE_ART, PRE_IVA, CAN_VOL) VALUES ('T008A', 'T8PZ', 90, 104.4, 5), ('T008A', 'T8PZ', 80, 92.8, 10)");
            // The tiers start at 5 and 10 pieces: 4 pieces stay at 100, 6 take 90 and 12 take 80.
            Assert.Equal(0, Precio("", 4));
            Assert.Equal(100m, clsDevuelvePrecios.PrecioSinImpuestos());
            Assert.Equal(0, Precio("", 6));
            Assert.Equal(90m, clsDevuelvePrecios.PrecioSinImpuestos());
            Assert.Equal(104.4m, clsDevuelvePrecios.PrecioConImpuestos());
            Assert.Equal(0, Precio("", 12));
            Assert.Equal(80m, clsDevuelvePrecios.PrecioSinImpuestos());
            Assert.Equal(92.8m, clsDevuelvePrecios.PrecioConImpuestos());
        }

        [Fact]
        public void AplicarFormulaDeOferta_CalculaElPrecioConImpuesto()
        {
            Datos.Articulo();
            Ejecuta("Empresa", "DELETE FROM tblCatUnidades WHERE COD_UND='T8PZ'", "INSERT INTO tblCatUnidades (COD_UND, DES_UND) VALUES ('T8PZ', 'PIEZA T8')",
                "INSERT INTO tblPrecios (COD1_ART, COD_UND, COD_LISTA, PRE_ART, PRE_IVA) VALUES ('T008A', 'T8PZ', 1, 100, 116)");
            DataTable pedido = new DataTable();
            pedido.Columns.Add("CVE_OFR");
            pedido.Columns.Add("COD1_ART");
            pedido.Columns.Add("COD_UND");
            pedido.Rows.Add("T8OF", "T008A", "T8PZ");
            // The formula CP + 20 gives 80, with tax 92.8 = 80 × 1.16. PRE_ACTUAL is the 100 from
            // the list 1 row inserted above.
            DataTable r = ComponentesNetGeneral.AplicarFormulaDeOferta("CP + 20", pedido, Datos.Conexion());
            Assert.Equal("80.0000", r.Rows[0]["PRE_OFERTA"]);
            Assert.Equal("92.8000", r.Rows[0]["PRE_OFEIMP"]);
            Assert.Equal("100.0000", r.Rows[0]["PRE_ACTUAL"]);
        }
    }
}
