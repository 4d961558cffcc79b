using System;
using System.Collections.Generic;

namespace Pacific
{
    public enum TypePedido : byte
    {
        EntregaDomicilio = 1
    }

    /// <summary>
    /// STS_PED de tblEncPedidos.
    /// </summary>
    public enum EstatusPedido : byte
    {
        En_Preparacion = 1,
        Para_Entrega = 2,
        Cancelado = 3,
        En_Ruta = 4,
        Entregado = 5,
        Liquidado = 6
    }

    /// <summary>
    /// [VARIOS] EDICION del INI.
    /// </summary>
    public enum EDICION_PS : short
    {
        Pymes = 1,
        Restaurantes = 2
    }

    public class TotalesPedido
    {
        public decimal SubTotal;
        public decimal Iva;
        public decimal Total;
    }

    /// <summary>
    /// Un pedido (tblEncPedidos) con sus renglones (tblRenPedidos).
    /// </summary>
    public class PedidoED
    {
        public string Folio = "";
        public DateTime Fecha = DateTime.Today;
        public string Ruta = "";
        public string Cliente = "";
        public string Vendedor = "";
        public TimeSpan Hora;
        public byte Estatus;
        public string Vehiculo = "";
        public string Almacen = "";
        public TotalesPedido Totales = new TotalesPedido();
        public string Nota = "";
        public string Referencia = "";
        public string Sucursal = "";
        public decimal ImpuestoTotalenImporte;
        public decimal ImpuestoIntegrado;
        public byte Tipo;
        public decimal Cambio;
        public List<DetallePedido> Detalles = new List<DetallePedido>();
    }

    public class DetallePedido
    {
        public string Codigo1Articulo = "";
        public string Unidad = "";
        public decimal PrecioUnitario;
        public decimal CantidadHandHeld;
        public decimal CantidadPreventa;
        public decimal CantidadCargada;
        public decimal CantidadEntregada;
        public decimal Impuesto1;
        public decimal Impuesto2;
        public decimal PreciosinImpuesto;
        public decimal PorcentajeDescuento;
        public decimal ImpuestoExento;
    }
}
