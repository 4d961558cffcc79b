/*
 * Declares process-wide static state for AC_creaXML: DataTables, counters, fixed-size string
 * arrays, an XmlDocument, connection and path strings, and a set of boolean switches. Because
 * every member is static, one copy is shared by all code in the process and keeps its value
 * between calls until something reassigns it. Only the counters, the three flags set to false, the
 * two arrays and path are initialized here. Everything else starts at the CLR default of null,
 * zero or false.
 */
using System;
using System.Data;
using ZenneTra;
using System.Data.OleDb;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Xml;
using System.Xml.XPath;
using System.IO; //para leer archivos  y extraer el nombre
using PSRegistros;
using PS_BaseDatos;
using PS_Mensajes;
using PS_FuncionesVB;
using PS_Folios;

namespace BribeVio
{
    partial class AC_creaXML
    {

        #region Variables
        #region Title of Variable DataTable
        /// <summary>
        /// Each DataTable field is null until assigned, so code reading one must first make sure it
        /// has been filled. Assigning a new table replaces it for every reader at once.
        /// </summary>
        public static System.Data.DataTable Politicas_Puntos;
        public static System.Data.DataTable FormasdePago;
        public static System.Data.DataTable Servicios1;
       
        public static System.Data.DataTable Precio;
       
        public static System.Data.DataTable AreaNotas;
        public static System.Data.DataTable ListaPrecio;
        public static System.Data.DataTable ListaPrecio1;
        public static System.Data.DataTable CatalogoLista;
        public static System.Data.DataTable AgrPrecios;
        public static System.Data.DataTable ListaPI;
        public static System.Data.DataTable Ofertas;
        public static System.Data.DataTable Auxiliar;
        public static System.Data.DataTable AuxiliarAgru;
        public static System.Data.DataTable Articulo;
        public static System.Data.DataTable Permisos;
        public static System.Data.DataTable PefilesPermisos;

        public static System.Data.DataTable GruposyPlatillos;
        public static System.Data.DataTable Platillos;



        public static System.Data.DataTable CodigoAlterno;
        public static System.Data.DataTable GrupoAgrupacionArticulo;
        public static System.Data.DataTable UnidadesArticulo;
        public static System.Data.DataTable GeneralesCliente;
        public static System.Data.DataTable CiudadCliente;
        public static System.Data.DataTable PaisCliente;
        public static System.Data.DataTable EstadoCliente;
        public static System.Data.DataTable GrupoAgrupacionesCliente;
        public static System.Data.DataTable GeneralesProveedores;
      
        public static System.Data.DataTable ProveedorCiudad;
        public static System.Data.DataTable ProveedorEstado;
        public static System.Data.DataTable ProveedorPais;
        public static System.Data.DataTable GrupoAgrupacionesProveedores;
        public static System.Data.DataTable CatalogodeUnidades;
        public static System.Data.DataTable Plantilla_Perfil;


        public static System.Data.DataTable Mesas; 
        public static System.Data.DataTable Carta; 
        public static System.Data.DataTable NivelesDeInventario;
        public static System.Data.DataTable ProveedorPorArticulo;
        public static System.Data.DataTable GeneralesPaquete;
        public static System.Data.DataTable ComponentesPaquete;
        public static System.Data.DataTable Modificadores;
        public static System.Data.DataTable Intercambiables;
        public static System.Data.DataTable listasseleccnombre1;
        public static System.Data.DataTable listasseleccionables1;
        public static System.Data.DataTable Segmentables;
        public static System.Data.DataTable TiposAlmacen;
        
        /// <summary>
        /// codigos is allocated once with 100000 slots, all null. contadorarregloP starts at 0 and,
        /// used as an index, must stay in 0..99999 or the array access throws
        /// IndexOutOfRangeException. The counter is not reset here, so it keeps counting across
        /// uses within the process.
        /// </summary>
        public static int contadorarregloP = 0; public static string[] codigos = new string[100000];
        public static int contadorArticulo = 0;
        public static int contadorCliente = 0;
        public static int contadorProveedores = 0;
        public static int contaArchivo = 0;

        public static System.Data.DataTable AgrupacionesArticulos;
        public static System.Data.DataTable AgrupacionesClientes;
        public static System.Data.DataTable AgrupacionesProveedores;
        public static System.Data.DataTable Formatos;

        /// <summary>
        /// NombresArchivos has 100 rows of 3 string cells, all null at start. Valid indices are
        /// [0..99, 0..2], so any row index of 100 or more, or column index of 3 or more, throws
        /// IndexOutOfRangeException. contadorarregloF starts at 0 alongside it.
        /// </summary>
        public static System.Data.DataTable FormatoDocumento; public static int contadorarregloF = 0; public static string[,] NombresArchivos = new string[100, 3];
        #endregion
        #region Title of Variable Integer
        /// <summary>
        /// Unlike the counters above, these integers have no initializer and so start at the
        /// default 0.
        /// </summary>
        public static int contador;
        public static int cuentasub;
        public static int cuenta1;
        public static int cuenta2;
        public static int cuenta3;
        public static int cuenta4;
        public static int cuenta5;
        public static int cuenta6;
        public static int cuenta7;
        public static int cuenta8;
        public static int cuenta9;
        public static int cuentaaux;
        #endregion
        #region Title of Variable Sting
        /// <summary>
        /// These strings start as null, so calling an instance method on one before it is assigned
        /// throws NullReferenceException.
        /// </summary>
        public static string nombre;
        public static string FechaArticulo_23;
        public static string nombreEmpresa;
        public static string tipoMov;
        public static string NombrePaquete;
        public static string sentenciaArt;
        /// <summary>
        /// doc is a single shared XmlDocument, so anything loaded into or appended to it is visible
        /// to every caller until the field is replaced with a new instance.
        /// </summary>
        public static XmlDocument doc;
        public static string id;
        public static string FechaCliente_21;
        public static string ruta;
        public static string nombreconexion;
        public static string conexiondependencia;
        public static string conexionnombre;
        public static string url;
        #endregion
        #region Title of Variable Boolean
        /// <summary>
        /// All these switches start false by default. Once set to true, each stays true until code
        /// assigns false again.
        /// </summary>
        public static bool Segmentos_24;
        public static bool UnidadBase_23;
        public static bool ListaPrecios_21;
        public static bool Ruta_21;
        public static bool DatosCreditos_21;
        public static bool Estatus_21;
        public static bool Contactos_21;
        public static bool Descuentos_24;
        public static bool Contactos_24;
        public static bool CostoPromedio_23;
        public static bool CostoDeReposicion_23;
        public static bool CostoUltimaCompra_23;
        public static bool NivelesInventario_23;
        public static bool ProveedorXArticulo_23;
        public static bool Paquetes_23;
        public static bool Paquetes_231;
        public static bool Puntos_22;
        public static bool Ticket_22;
        public static bool Autorizaciones_22;
        public static bool Unidades_22;
        public static bool FormasdePago_22;
        public static bool Servicios_22;
        public static bool PerfilesdeUsuarios_22;
        public static bool GruposdePlatillos_22;
        public static bool PlatillosporGrupo_22;
        public static bool AreasdeMesas_22;
        public static bool Notas_22;
        public static bool Motivos_22;
        public static bool PreciodeCatalogo_20;
        public static bool ListasdePrecios_20;
        public static bool Ofertas_20;
        public static bool Restricciones_20;
        public static bool Configuracion_21;
        public static bool FormatodeDocumento_19;//formatos de documentos

        public static bool PrecioCatalogo_25;

        /// <summary>
        /// The explicit false here matches the default, so these three behave exactly like the
        /// uninitialized flags above.
        /// </summary>
        public static bool Disparador = false;
        public static bool RegimenFiscal = false;
        public static bool Impuestos = false;

        #endregion
        #region Title of Variable PerfilesUsuario
        public static bool PerfilesUsuario;

        /// <summary>
        /// path is set once, when the class is first initialized, from
        /// AppDomain.CurrentDomain.BaseDirectory. That is the application's base directory, not the
        /// current working directory, so later changes to the working directory do not affect it.
        /// </summary>
        public static string path = AppDomain.CurrentDomain.BaseDirectory;
        #endregion
        #endregion
    }
}
