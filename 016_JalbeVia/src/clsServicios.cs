/*
 * Reads and writes a client connection configuration (host, port, timeout, version, debug) under
 * HKEY_LOCAL_MACHINE, picking the 32-bit redirected key path when the OS is 64-bit, and opens the
 * service payment dialog after checking that a configured host name resolves through DNS. Database
 * work goes to clsBaseDatos: each public method makes its own instance, connects with the
 * connection string it is given, then checks or inserts data. The static folio is what both
 * Servicios overloads return, and it is set here only when the DNS check fails.
 */
using System.Windows.Forms;
using System.Data;
using System.Net;
using Microsoft.Win32;


namespace JalbeVia
{
    public class clsServicios
    {
        public clsServicios()
        {

        }
        clsBaseDatos funcion = new clsBaseDatos();
        /// <summary>
        /// Static, so it is shared by every instance and keeps its value between calls; it starts
        /// as an empty string.
        /// </summary>
        public static string folio="";

        public string host;
        public string port;
        public string timeout;
        public string version;
        public string debug;
        public int Comercio;
        public int Corresponsal;
        public string Sucursal;
        public string Codigo;
        private bool es64;

        public bool Is64bitOS
        {
            get
            {                
                // The ProgramFiles(x86) variable exists only on 64-bit Windows, so a non-null
                // value means a 64-bit OS; each read also stores the result in es64.
                return es64 = !(System.Environment.GetEnvironmentVariable("ProgramFiles(x86)") == null);
            }
        }

        public string ProgramFilesX86
        {
            get
            {
                string programPath = System.Environment.GetEnvironmentVariable("ProgramFiles(x86)");
                // When the variable is missing, as on 32-bit Windows, it falls back to
                // ProgramFiles, so either way the 32-bit program folder is returned.
                if (programPath == null)
                {
                    programPath = System.Environment.GetEnvironmentVariable("ProgramFiles");
                }
                return programPath;
            }
        }


        public void LeerDatosRegistro()
        {
            RegistryKey RegKeyLocalMachine = Registry.LocalMachine;
            // On 64-bit Windows, HKLM\SOFTWARE entries of 32-bit programs live under Wow6432Node,
            // so this path reaches the same key whatever bitness the process runs with.
            if (Is64bitOS)
            {
                RegKeyLocalMachine = RegKeyLocalMachine.OpenSubKey(@"SOFTWARE\Wow6432Node\RedEfectiva\Cliente", false);
            }
            else
            {
                RegKeyLocalMachine = RegKeyLocalMachine.OpenSubKey(@"SOFTWARE\RedEfectiva\Cliente", false);
            }
            // Values are read as objects and turned into strings; GuardaDatosRegistro stores them
            // all as strings.
            this.host = RegKeyLocalMachine.GetValue("Host").ToString();
            this.port = RegKeyLocalMachine.GetValue("Port").ToString();
            this.timeout = RegKeyLocalMachine.GetValue("Timeout").ToString();
            this.version = RegKeyLocalMachine.GetValue("Version").ToString();
            this.debug = RegKeyLocalMachine.GetValue("Debug").ToString();
        }

        public bool GuardaDatosRegistro()
        {
            bool guardado=false;
            try
            {   
                string reg = "";
                RegistryKey RegKeyLocalMachine = Registry.LocalMachine;
                if (Is64bitOS)
                {
                    reg = @"SOFTWARE\Wow6432Node\RedEfectiva";                   
                }
                else
                {
                    reg = @"SOFTWARE\RedEfectiva";
                }
                // CreateSubKey opens a key that already exists, so repeated calls don't fail;
                // writing under HKLM usually needs administrator rights, otherwise the exception
                // is shown and false is returned.
                RegKeyLocalMachine.CreateSubKey(reg);
                RegKeyLocalMachine.CreateSubKey(reg + @"\Cliente");
                // These create subkeys that share the value names, while the values themselves are
                // written on the Cliente key below.
                RegKeyLocalMachine.CreateSubKey(reg + @"\Cliente\Host");
                RegKeyLocalMachine.CreateSubKey(reg + @"\Cliente\Port");
                RegKeyLocalMachine.CreateSubKey(reg + @"\Cliente\Timeout");
                RegKeyLocalMachine.CreateSubKey(reg + @"\Cliente\Version");
                RegKeyLocalMachine.CreateSubKey(reg + @"\Cliente\Debug");
                // The key is opened writable because SetValue needs write access.
                RegKeyLocalMachine = RegKeyLocalMachine.OpenSubKey(reg + @"\Cliente", true);
                // Fixed defaults overwrite any values already present.
                RegKeyLocalMachine.SetValue("Host", "cert.redefectiva.net");
                RegKeyLocalMachine.SetValue("Port", "23201");
                RegKeyLocalMachine.SetValue("Timeout", "50000");
                RegKeyLocalMachine.SetValue("Version", "1");
                RegKeyLocalMachine.SetValue("Debug", "5");
                guardado = true;
            }
            catch (System.Exception exc)
            {
                MessageBox.Show(exc.ToString());
                guardado = false;
            }
            return guardado;
        }

        public string Servicios(string ConexionGlobal, int caja, string cajero, string usuarioPS, string clavePS)
        {
            // When the host does not resolve, no dialog opens and folio gets the no-connection
            // message instead.
            if (AccesoInternet())
            {
                try
                {
                    clsBaseDatos funcion = new clsBaseDatos();
                    funcion.ConectaBD(ConexionGlobal);
                    // Caja and cajero go into static clsFunciones fields before the modal dialog
                    // is created.
                    clsFunciones.idcaja = caja;
                    clsFunciones.cajero = cajero;
                    
                    JalbeVia.UserInterfaces.Servicios principal = new JalbeVia.UserInterfaces.Servicios();
                    principal.usuarioPS = usuarioPS;
                    principal.clavePS = clavePS;
                    // ShowDialog blocks until the form closes, and only then is folio returned.
                    principal.ShowDialog();
                }
                catch (System.Exception exc)
                {
                    // Any exception from connecting or from the dialog is reported as wrong portal
                    // user data, with the exception message and inner exception added.
                    MessageBox.Show("Datos incorrectos del usuario del portal." + System.Environment.NewLine + "Mensaje del sistema: " + exc.Message + "--" + exc.InnerException, "Mensaje", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
               
            }
            else
            {
                folio = "No hay conexión a internet.";
            }
            return folio;
        }        
        private bool AccesoInternet()
        {
            try
            {
                // Only name resolution is tried, with no connection opened; any exception, such as
                // an unknown host, gives false.
                System.Net.Dns.GetHostEntry(JalbeVia.Properties.Settings.Default.HostInternet);
                return true;
            }
            catch (System.Exception exc)
            {
                return false;
            }
        }

        public bool BDPagoServiciosCreada(string cadenaConexion)
        {
            clsBaseDatos funcion = new clsBaseDatos();
            funcion.ConectaBD(cadenaConexion);
            
            bool res = true;
            // The result is false only when the connection points to the global database, and true
            // otherwise.
            if (funcion.EsBaseDatosGlobal())
            {
                MessageBox.Show("La conexión pertenece a la base global.", "Mensaje", MessageBoxButtons.OK, MessageBoxIcon.Information);
                res = false;
            }
            
            return res;
        }

        public bool ActualizarEmpresasPSE(string cadenaConexionGlobal, string usuarioPS, string clavePS)
        {
            clsBaseDatos funcion = new clsBaseDatos();
            funcion.ConectaBD(cadenaConexionGlobal);
            return funcion.InsertaCarriers(usuarioPS, clavePS);
        }

        /// <summary>
        /// This overload has no DNS check and no dialog: it inserts carriers and returns the
        /// current folio, not the insert result.
        /// </summary>
        public string Servicios(string ConexionGlobal, string usuarioPS, string clavePS) 
        {
            clsBaseDatos conexion = new clsBaseDatos();
            conexion.ConectaBD(ConexionGlobal);
            conexion.InsertaCarriers(usuarioPS, clavePS);
            return folio;
        }
    }
}
