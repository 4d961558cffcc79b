/*
 * Holds class-wide state for AC_creaXML: a fixed string array ArchivosComprimir, plus one
 * AC_Service and one TransferFile instance that are created when the class is first used and
 * shared by every caller. Boleanosfalse returns the flags it names to false and clears
 * FechaArticulo_23.
 */
using System.Windows.Forms;
using BribeVio;
using BribeVio.Tranferencia;

namespace BribeVio
{
    partial class AC_creaXML
    {
        /// <summary>
        /// Every slot starts null. The array is allocated once, at type initialization, and its
        /// 999,999 references take several megabytes whether or not any are filled.
        /// </summary>
        public static string[] ArchivosComprimir = new string[999999];
        public static AC_Service obtiene = new AC_Service();
        public static TransferFile transferencia = new TransferFile();        

        /// <summary>
        /// Sets every flag listed to false and FechaArticulo_23 to null, giving a known starting
        /// state; calling it twice leaves the same result as calling it once.
        /// </summary>
        public static void Boleanosfalse()
        {
            AC_creaXML.Segmentos_24 = false;
            AC_creaXML.UnidadBase_23 = false;
            AC_creaXML.ListaPrecios_21 = false;
            AC_creaXML.Ruta_21 = false;
            AC_creaXML.DatosCreditos_21 = false;
            AC_creaXML.Estatus_21 = false;
            AC_creaXML.Contactos_21 = false;
            AC_creaXML.Descuentos_24 = false;
            AC_creaXML.Contactos_24 = false;
            AC_creaXML.CostoPromedio_23 = false;
            AC_creaXML.CostoDeReposicion_23 = false;
            AC_creaXML.CostoUltimaCompra_23 = false;
            AC_creaXML.NivelesInventario_23 = false;
            AC_creaXML.ProveedorXArticulo_23 = false;
            AC_creaXML.Paquetes_23 = false;
            AC_creaXML.Paquetes_231 = false;
            AC_creaXML.Puntos_22 = false;
            AC_creaXML.Ticket_22 = false;
            AC_creaXML.Autorizaciones_22 = false;
            AC_creaXML.Unidades_22 = false;
            AC_creaXML.FormasdePago_22 = false;
            AC_creaXML.Servicios_22 = false;
            AC_creaXML.PerfilesdeUsuarios_22 = false;
            AC_creaXML.GruposdePlatillos_22 = false;
            AC_creaXML.PlatillosporGrupo_22 = false;
            AC_creaXML.AreasdeMesas_22 = false;
            AC_creaXML.Notas_22 = false;
            AC_creaXML.Motivos_22 = false;
            AC_creaXML.PreciodeCatalogo_20 = false;
            AC_creaXML.ListasdePrecios_20 = false;
            AC_creaXML.Ofertas_20 = false;
            AC_creaXML.Restricciones_20 = false;
            AC_creaXML.FormatodeDocumento_19 = false;
            AC_creaXML.FechaArticulo_23 = null;
        }
    }
}
