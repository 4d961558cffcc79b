/*
 * Checks how clsAlmacen records a warehouse movement and moves stock against the Empresa database.
 * Folios puts concept T8AL at folio AL00099 and general type T8GR at G0007, Graba records one
 * movement through GrabarGeneralAlmacen, and the tests compare the folios used and the counters
 * left afterwards. A last test checks how the two stock update calls change an article's stock.
 */
using System;
using Xunit;
using static Pruebas.Comun.BaseDatos;

namespace EvsaNor.Tests
{
    /// <summary>
    /// Tests in the same xUnit collection do not run in parallel, which matters because they
    /// rewrite shared rows.
    /// </summary>
    [Collection("EvsaNor")]
    public class AlmacenPruebas
    {
        /// <summary>Folio del concepto T8AL en AL00099 y general T8GR en G0007, sin movimientos de T8AL.</summary>
        static void Folios()
        {
            // Deleting the movements and both folio rows before inserting them makes each run
            // start from the same counters.
            Ejecuta("Empresa", "DELETE FROM tblGralAlmacen WHERE COD_CON='T8AL'",
                "DELETE FROM tblConceptos WHERE COD_CON='T8AL'", "DELETE FROM tblTipoConcepto WHERE COD_TIP='T8GR'",
                "INSERT INTO tblConceptos (COD_CON, FOL_CON) VALUES ('T8AL', 'AL00099')",
                "INSERT INTO tblTipoConcepto (COD_TIP, FOL_TIP) VALUES ('T8GR', 'G0007')");
        }

        /// <summary>Graba un movimiento de T8AL con el folio general G0007 y devuelve su folio.</summary>
        static string Graba()
        {
            string traspaso = "", principal = "";
            // The folio actually used comes back through the principal ref argument.
            bool grabo = clsAlmacen.GrabarGeneralAlmacen(Datos.Conexion(), Datos.Empresa, false, "", "2026-12-14", "10:30:00", "T8", "T9",
                "T8AL", "T8GR", 1, 1m, 2, 5m, 300m, clsAlmacen.EstatusMovimientoAlmacen.APLICADO, "G0007", "SALM", "2026-12-14", "", "", "T008U", "S1",
                ref traspaso, ref principal);
            Assert.True(grabo);
            return principal;
        }

        [Fact]
        public void GrabarGeneralAlmacen_GrabaConElFolioYLoAvanza()
        {
            Folios();
            // AL00099 is used, and then both counters move up by one: AL00099 to AL00100 and G0007
            // to G0008.
            Assert.Equal("AL00099", Graba());
            Assert.Equal("G0007", Escalar("Empresa", "SELECT FOL_GRL FROM tblGralAlmacen WHERE REF_MOV='AL00099' AND COD_CON='T8AL'"));
            Assert.Equal("AL00100", Escalar("Empresa", "SELECT FOL_CON FROM tblConceptos WHERE COD_CON='T8AL'"));
            Assert.Equal("G0008", Escalar("Empresa", "SELECT FOL_TIP FROM tblTipoConcepto WHERE COD_TIP='T8GR'"));
        }

        [Fact]
        public void GrabarGeneralAlmacen_FolioOcupadoPasaAlSiguiente()
        {
            Folios();
            // With AL00099 already taken, grabbing must skip to AL00100 and leave the existing row
            // as the only one with that folio.
            Ejecuta("Empresa", "INSERT INTO tblGralAlmacen (REF_MOV, COD_CON, FOL_GRL) VALUES ('AL00099', 'T8AL', 'G0006')");
            Assert.Equal("AL00100", Graba());
            Assert.Equal("1", Valor("Empresa", "SELECT COUNT(*) FROM tblGralAlmacen WHERE REF_MOV='AL00099'"));
            Assert.Equal("G0007", Valor("Empresa", "SELECT FOL_GRL FROM tblGralAlmacen WHERE REF_MOV='AL00100' AND COD_CON='T8AL'"));
        }

        [Fact]
        public void ActualizarExistencia_SumaYResta()
        {
            Datos.Articulo();
            clsAlmacen.ActualizarExistencia(Datos.Conexion(), 3m, "T008A", "T8");
            Assert.Equal(13m, Convert.ToDecimal(Escalar("Empresa", "SELECT EXI_ACT FROM tblCatArticulos WHERE COD1_ART='T008A'")));
            Assert.Equal(7m, Convert.ToDecimal(Escalar("Empresa", "SELECT EXI_ALM FROM tblExiPorAlmacen WHERE COD1_ART='T008A' AND COD_ALM='T8'")));
            // ActualizarExistencia1 with 1.5 takes EXI_ACT from 13 to 11.5, so it subtracts where
            // ActualizarExistencia adds.
            clsAlmacen.ActualizarExistencia1(Datos.Conexion(), 1.5m, "T008A", "T8");
            Assert.Equal(11.5m, Convert.ToDecimal(Escalar("Empresa", "SELECT EXI_ACT FROM tblCatArticulos WHERE COD1_ART='T008A'")));
        }
    }
}
