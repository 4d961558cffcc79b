/*
 * Tests ManagerPedidos against the live "Empresa" database through ODBC. Each test calls
 * Datos.Siembra, sometimes with a number, to reset its rows and get the application path for the
 * manager. Each test then adds orders built by Datos.Pedido, moves them through
 * UpdateEstatusPedido and reads the resulting rows back with Valor. Every test row uses the "T14"
 * prefix so that queries and FindAll filters ignore rows left by other tests. The folio counter is
 * FOL_TIP of concept 'PEDI' in tblTipoConcepto, and AddPedido reads and advances it.
 */
using System;
using System.Collections;
using System.IO;
using Xunit;
using static Pruebas.Comun.BaseDatos;
using static Pruebas.Comun.Dialogos;

namespace Pacific.Tests
{
    public class PedidosPruebas
    {
        [Fact]
        public void AgregaLeeListaYReemplazaUnPedido()
        {
            string appPath = Datos.Siembra();
            ManagerPedidos manager = new ManagerPedidos(appPath, 1, "DSN=Delfin");
            PedidoED pedido = Datos.Pedido("T14P0001");
            pedido.Nota = @"Casa 3\B";
            manager.AddPedido(pedido);
            // After adding T14P0001, the stored counter already holds the next folio, T14P0002.
            Assert.Equal("T14P0002", Valor("Empresa", "SELECT FOL_TIP FROM tblTipoConcepto WHERE COD_TIP='PEDI'"));

            // A newly added order reads back as En_Preparacion, and the backslash in the note
            // comes back unchanged. The total of 360 and the two detail lines come from
            // Datos.Pedido.
            PedidoED leido = manager.GetPedido("T14P0001", TypePedido.EntregaDomicilio);
            Assert.Equal(@"Casa 3\B", leido.Nota);
            Assert.Equal((byte)EstatusPedido.En_Preparacion, leido.Estatus);
            Assert.Equal(360m, leido.Totales.Total);
            Assert.Equal(2, leido.Detalles.Count);
            Assert.Equal("T14REF", leido.Detalles[1].Codigo1Articulo);
            Assert.Equal(3m, leido.Detalles[1].CantidadCargada);

            manager.AddPedido(Datos.Pedido("T14P0002"));
            // The prefix filter keeps the count at 2 even when other orders share the table.
            Assert.Equal(2, manager.GetPedidos(TypePedido.EntregaDomicilio).FindAll(p => p.Folio.StartsWith("T14")).Count);
            manager.UpdateEstatusPedido("T14P0002", EstatusPedido.Cancelado, "USR", 14, "");
            // Filtering by Cancelado returns only the order that was just cancelled, not T14P0001.
            Assert.Single(manager.GetPedidos(TypePedido.EntregaDomicilio, EstatusPedido.Cancelado).FindAll(p => p.Folio.StartsWith("T14")));

            leido.Nota = "Otra nota";
            leido.Detalles.RemoveAt(0);
            manager.UpdatePedido(leido);
            leido = manager.GetPedido("T14P0001", TypePedido.EntregaDomicilio);
            Assert.Equal("Otra nota", leido.Nota);
            Assert.Single(leido.Detalles);
        }

        [Fact]
        public void FolioOcupadoTomaOtro()
        {
            string appPath = Datos.Siembra();
            ManagerPedidos manager = new ManagerPedidos(appPath, 1, "");
            manager.AddPedido(Datos.Pedido("T14P0001"));
            // Points the counter back at a folio that is already used, so the next AddPedido meets
            // a taken folio.
            Ejecuta("Empresa", "UPDATE tblTipoConcepto SET FOL_TIP='T14P0001' WHERE COD_TIP='PEDI'");
            PedidoED otro = Datos.Pedido("T14P0001");
            // AddPedido moves on to T14P0002 and writes the folio it used back into the object
            // passed in.
            manager.AddPedido(otro);
            Assert.Equal("T14P0002", otro.Folio);
            Assert.Equal("2", Valor("Empresa", "SELECT COUNT(*) FROM tblEncPedidos WHERE FOL_PED LIKE 'T14%'"));
            // Una falla que no es de folio (un renglón que la base rechaza siempre) llega al que llama tras tres vueltas y no deja el pedido.
            Ejecuta("Empresa", "ALTER TABLE tblRenPedidos ADD CONSTRAINT t14_rechazo CHECK (COD1_ART <> 'T14RECHAZO')");
            try
            {
                PedidoED rechazado = Datos.Pedido("T14P0100");
                rechazado.Detalles[1].Codigo1Articulo = "T14RECHAZO";
                // The insert runs on a task so that Wait bounds the retries at 60 seconds. Wait
                // wraps the failure in an AggregateException, and the ODBC error is its inner
                // exception.
                System.Threading.Tasks.Task alta = System.Threading.Tasks.Task.Run(() => manager.AddPedido(rechazado));
                Assert.IsType<System.Data.Odbc.OdbcException>(Assert.Throws<AggregateException>(() => alta.Wait(60000)).InnerException);
            }
            finally
            {
                // The constraint is dropped in finally so that later inserts into tblRenPedidos
                // are not rejected after a failed assertion.
                Ejecuta("Empresa", "ALTER TABLE tblRenPedidos DROP CONSTRAINT t14_rechazo");
            }
            // The count is still 2, so the rejected order left no header row.
            Assert.Equal("2", Valor("Empresa", "SELECT COUNT(*) FROM tblEncPedidos WHERE FOL_PED LIKE 'T14%'"));
        }

        [Fact]
        public void LlevaElPedidoPorSusEstadosPymes()
        {
            string appPath = Datos.Siembra(1);
            ManagerPedidos manager = new ManagerPedidos(appPath, 1, "");
            manager.AddPedido(Datos.Pedido("T14P0001"));

            // Moving to En_Preparacion creates warehouse movement T14T0001. Its transfer takes 2
            // pizzas from T14M, leaving 18 of 20, and 3 of T14REF into T14V at a unit cost of
            // 8.25.
            Assert.True(manager.UpdateEstatusPedido("T14P0001", EstatusPedido.En_Preparacion, "USR", 14, ""));
            Assert.Equal("T14T0001", Valor("Empresa", "SELECT REF_MOV FROM tblGralAlmacen WHERE REF_MOV LIKE 'T14%'"));
            // Para entrega lleva lo cargado de mercancía al almacén virtual, de donde sale la nota.
            Assert.Equal("18.0000", Valor("Empresa", "SELECT EXI_ALM FROM tblExiPorAlmacen WHERE COD1_ART='T14PIZZA' AND COD_ALM='T14M'"));
            Assert.Equal("3.0000", Valor("Empresa", "SELECT EXI_ALM FROM tblExiPorAlmacen WHERE COD1_ART='T14REF' AND COD_ALM='T14V'"));
            Assert.Equal("8.2500", Valor("Empresa", "SELECT COS_UNI FROM tblRenAlmacen WHERE REF_MOV='T14T0001' AND COD1_ART='T14REF'"));

            // Para_Entrega with delivery person REP1 issues sale note T14N0001. The note has two
            // lines and a total of 360, matching the order. It also creates a receivable with a
            // balance of 360 for T14CLI, a delivery-person charge that links the note to the
            // order, and a ticket text file under Temp.
            Assert.True(manager.UpdateEstatusPedido("T14P0001", EstatusPedido.Para_Entrega, "USR", 14, "REP1"));
            Assert.Equal("360.0000", Valor("Empresa", "SELECT TOT_DOC FROM tblGralVentas WHERE REF_DOC='T14N0001'"));
            Assert.Equal("2", Valor("Empresa", "SELECT COUNT(*) FROM tblRenVentas WHERE REF_DOC='T14N0001'"));
            // La nota baja el almacén virtual y la existencia del artículo (EXI_ACT).
            Assert.Equal("0.0000|47.0000", Valor("Empresa", "SELECT CONCAT_WS('|', E.EXI_ALM, A.EXI_ACT) FROM tblExiPorAlmacen E JOIN tblCatArticulos A ON A.COD1_ART=E.COD1_ART WHERE E.COD1_ART='T14REF' AND E.COD_ALM='T14V'"));
            Assert.Equal("360.0000", Valor("Empresa", "SELECT SAL_DOC FROM tblEncCargosAbonos WHERE FOL_DOC='T14N0001' AND COD_CLI='T14CLI'"));
            Assert.Equal("T14N0001", Valor("Empresa", "SELECT FOL_NVEN FROM tblCargosRepartidor WHERE COD_VEN='REP1' AND FOL_PED='T14P0001'"));
            Assert.Contains("TOTAL 360.00", File.ReadAllText(Path.Combine(appPath, "Temp", "Ticket_T14N0001.txt")));

            // Requesting En_Ruta returns true, but the stored status becomes Entregado. After
            // that, cancelling is refused and returns false, while Liquidado is still accepted.
            Assert.True(manager.UpdateEstatusPedido("T14P0001", EstatusPedido.En_Ruta, "USR", 14, "REP1"));
            Assert.Equal(((byte)EstatusPedido.Entregado).ToString(), Valor("Empresa", "SELECT STS_PED FROM tblEncPedidos WHERE FOL_PED='T14P0001'"));
            Assert.False(manager.UpdateEstatusPedido("T14P0001", EstatusPedido.Cancelado, "USR", 14, "REP1"));
            Assert.True(manager.UpdateEstatusPedido("T14P0001", EstatusPedido.Liquidado, "USR", 14, "REP1"));
            Assert.Equal(((byte)EstatusPedido.Liquidado).ToString(), Valor("Empresa", "SELECT STS_PED FROM tblEncPedidos WHERE FOL_PED='T14P0001'"));
        }

        [Fact]
        public void ElSegmentoSeTraspasaConElCodigoDeSuSegmentable()
        {
            string appPath = Datos.Siembra();
            // Registers T14REB as a segment of T14PIZZA. The row is deleted first so that a
            // leftover from an earlier run cannot duplicate it.
            Ejecuta("Empresa", "DELETE FROM tblSegmentables WHERE COD_SEG='T14REB'", "INSERT INTO tblSegmentables (COD_ART, COD_SEG) VALUES ('T14PIZZA','T14REB')");
            ManagerPedidos manager = new ManagerPedidos(appPath, 1, "");
            PedidoED pedido = Datos.Pedido("T14P0001");
            // The order asks for the segment code, but the transfer line written by En_Preparacion
            // carries T14PIZZA with 2 units at a cost of 55.5.
            pedido.Detalles[0].Codigo1Articulo = "T14REB";
            manager.AddPedido(pedido);
            manager.UpdateEstatusPedido("T14P0001", EstatusPedido.En_Preparacion, "USR", 14, "");
            Assert.Equal("2.0000", Valor("Empresa", "SELECT CAN_REN FROM tblRenAlmacen WHERE REF_MOV='T14T0001' AND COD1_ART='T14PIZZA'"));
            Assert.Equal("55.5000", Valor("Empresa", "SELECT COS_UNI FROM tblRenAlmacen WHERE REF_MOV='T14T0001' AND COD1_ART='T14PIZZA'"));
            Ejecuta("Empresa", "DELETE FROM tblSegmentables WHERE COD_SEG='T14REB'");
        }

        [Fact]
        public void EnRutaRestaurantesHaceLaNotaDeComidaRapida()
        {
            // With the seed variant 2, the sale line of the note takes its warehouse from T14V.
            // The delivery-person charge for REP2 equals the order total of 360.
            string appPath = Datos.Siembra(2);
            ManagerPedidos manager = new ManagerPedidos(appPath, 1, "");
            manager.AddPedido(Datos.Pedido("T14P0001"));
            manager.UpdateEstatusPedido("T14P0001", EstatusPedido.En_Preparacion, "USR", 14, "");
            Assert.True(manager.UpdateEstatusPedido("T14P0001", EstatusPedido.Para_Entrega, "USR", 14, "REP2"));
            Assert.Equal("T14V", Valor("Empresa", "SELECT COD_ALM FROM tblRenVentas WHERE REF_DOC='T14N0001' AND COD1_ART='T14PIZZA'"));
            Assert.Equal("360.0000", Valor("Empresa", "SELECT IMP_CAR FROM tblCargosRepartidor WHERE COD_VEN='REP2' AND FOL_PED='T14P0001'"));
        }

        [Fact]
        public void CancelaDesdeParaEntregaYDesdeEnRuta()
        {
            string appPath = Datos.Siembra(1);
            ManagerPedidos manager = new ManagerPedidos(appPath, 1, "");
            manager.AddPedido(Datos.Pedido("T14P0001"));
            manager.UpdateEstatusPedido("T14P0001", EstatusPedido.En_Preparacion, "USR", 14, "");
            // Cancelling after En_Preparacion returns the goods. T14V drops to 0 and T14PIZZA is
            // back at 20, both in T14M and in the article's EXI_ACT.
            Assert.True(manager.UpdateEstatusPedido("T14P0001", EstatusPedido.Cancelado, "USR", 14, ""));
            // El regreso va del almacén virtual al de mercancía: las existencias quedan como al inicio.
            Assert.Equal("0.0000", Valor("Empresa", "SELECT EXI_ALM FROM tblExiPorAlmacen WHERE COD1_ART='T14PIZZA' AND COD_ALM='T14V'"));
            Assert.Equal("20.0000|20.0000", Valor("Empresa", "SELECT CONCAT_WS('|', E.EXI_ALM, A.EXI_ACT) FROM tblExiPorAlmacen E JOIN tblCatArticulos A ON A.COD1_ART=E.COD1_ART WHERE E.COD1_ART='T14PIZZA' AND E.COD_ALM='T14M'"));

            manager.AddPedido(Datos.Pedido("T14P0002"));
            manager.UpdateEstatusPedido("T14P0002", EstatusPedido.En_Preparacion, "USR", 14, "");
            manager.UpdateEstatusPedido("T14P0002", EstatusPedido.Para_Entrega, "USR", 14, "REP1");
            // Para_Entrega leaves exactly one delivery-person charge for the order, and cancelling
            // removes it.
            Assert.Equal("1", Valor("Empresa", "SELECT COUNT(*) FROM tblCargosRepartidor WHERE FOL_PED='T14P0002'"));
            Assert.True(manager.UpdateEstatusPedido("T14P0002", EstatusPedido.Cancelado, "USR", 14, ""));
            Assert.Equal("0", Valor("Empresa", "SELECT COUNT(*) FROM tblCargosRepartidor WHERE FOL_PED='T14P0002'"));
        }

        [Fact]
        public void CancelarDosVecesAvisaYNoEscribe()
        {
            string appPath = Datos.Siembra();
            ManagerPedidos manager = new ManagerPedidos(appPath, 1, "");
            manager.AddPedido(Datos.Pedido("T14P0001"));
            Assert.True(manager.UpdateEstatusPedido("T14P0001", EstatusPedido.Cancelado, "USR", 14, ""));
            // The flag starts as true so that the later assertion proves the second cancellation
            // really returned false.
            bool bCancelo = true;
            // ConDialogos closes the message box opened by the repeated cancellation and returns
            // its text. The expected array also proves that only one box opened.
            Assert.Equal(new[] { "El Pedido ya fue cancelado anteriormente..." }, ConDialogos(() => bCancelo = manager.UpdateEstatusPedido("T14P0001", EstatusPedido.Cancelado, "USR", 14, ""), null));
            Assert.False(bCancelo);
            // Estatus, movimientos de almacén y existencias quedan como tras la primera cancelación.
            Assert.Equal("3|0|20.0000,0.0000,50.0000,0.0000", Valor("Empresa", "SELECT CONCAT_WS('|', (SELECT STS_PED FROM tblEncPedidos WHERE FOL_PED='T14P0001'), "
                + "(SELECT COUNT(*) FROM tblGralAlmacen WHERE REF_MOV LIKE 'T14%'), (SELECT GROUP_CONCAT(EXI_ALM ORDER BY COD1_ART, COD_ALM) FROM tblExiPorAlmacen WHERE COD1_ART LIKE 'T14%'))"));
        }

        [Fact]
        public void SumaCambiosYRevisaCaja()
        {
            string appPath = Datos.Siembra();
            ManagerPedidos manager = new ManagerPedidos(appPath, 1, "");
            manager.AddPedido(Datos.Pedido("T14P0001"));
            PedidoED otro = Datos.Pedido("T14P0002");
            otro.Cambio = 120.5m;
            manager.AddPedido(otro);
            // The second order's change of 120.5 plus the first order's 620.5 − 120.5 = 500 from
            // Datos.Pedido gives 620.5.
            Assert.Equal(620.5m, manager.GetSumaCambiosPedidos(new ArrayList { "T14P0001", "T14P0002" }));
            // GetCodigoCaja returns 14 for the pair (2, 14) and 0 for (1, 14).
            Assert.Equal(14, manager.GetCodigoCaja(2, 14));
            Assert.Equal(0, manager.GetCodigoCaja(1, 14));
        }
    }
}
