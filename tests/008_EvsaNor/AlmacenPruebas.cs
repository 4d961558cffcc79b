using System;
using Xunit;
using static Pruebas.Comun.BaseDatos;

namespace EvsaNor.Tests
{
    [Collection("EvsaNor")]
    public class AlmacenPruebas
    {
        [Fact]
        public void GrabarGeneralAlmacen_GrabaConElFolioYLoAvanza()
        {
            Ejecuta("Empresa", "DELETE FROM tblGralAlmacen WHERE COD_CON='T8AL'",
                "DELETE FROM tblConceptos WHERE COD_CON='T8AL'", "DELETE FROM tblTipoConcepto WHERE COD_TIP='T8GR'",
                "INSERT INTO tblConceptos (COD_CON, FOL_CON) VALUES ('T8AL', 'AL00099')",
                "INSERT INTO tblTipoConcepto (COD_TIP, FOL_TIP) VALUES ('T8GR', 'G0007')");
            string traspaso = "", principal = "";
            bool grabo = clsAlmacen.GrabarGeneralAlmacen(Datos.Conexion(), Datos.Empresa, false, "", "2026-12-14", "10:30:00", "T8", "T9",
                "T8AL", "T8GR", 1, 1m, 2, 5m, 300m, clsAlmacen.EstatusMovimientoAlmacen.APLICADO, "G0007", "SALM", "2026-12-14", "", "", "T008U", "S1",
                ref traspaso, ref principal);
            Assert.True(grabo);
            Assert.Equal("AL00099", principal);
            Assert.Equal("G0007", Escalar("Empresa", "SELECT FOL_GRL FROM tblGralAlmacen WHERE REF_MOV='AL00099' AND COD_CON='T8AL'"));
            Assert.Equal("AL00100", Escalar("Empresa", "SELECT FOL_CON FROM tblConceptos WHERE COD_CON='T8AL'"));
            Assert.Equal("G0008", Escalar("Empresa", "SELECT FOL_TIP FROM tblTipoConcepto WHERE COD_TIP='T8GR'"));
        }

        [Fact]
        public void ActualizarExistencia_SumaYResta()
        {
            Datos.Articulo();
            clsAlmacen.ActualizarExistencia(Datos.Conexion(), 3m, "T008A", "T8");
            Assert.Equal(13m, Convert.ToDecimal(Escalar("Empresa", "SELECT EXI_ACT FROM tblCatArticulos WHERE COD1_ART='T008A'")));
            Assert.Equal(7m, Convert.ToDecimal(Escalar("Empresa", "SELECT EXI_ALM FROM tblExiPorAlmacen WHERE COD1_ART='T008A' AND COD_ALM='T8'")));
            clsAlmacen.ActualizarExistencia1(Datos.Conexion(), 1.5m, "T008A", "T8");
            Assert.Equal(11.5m, Convert.ToDecimal(Escalar("Empresa", "SELECT EXI_ACT FROM tblCatArticulos WHERE COD1_ART='T008A'")));
        }
    }
}
