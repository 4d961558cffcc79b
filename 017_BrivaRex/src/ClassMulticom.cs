/*
 * Sends top-up, reversal, balance, MAC-registration and bill-payment requests to remote web
 * services, and copies a remote carrier and amount catalog into local database tables. Each
 * request method builds an XML string and sends it through llamarWebServiceMulticom, which picks
 * one of two SOAP proxies by comparing sURLN with one fixed host. The matching Respuesta... method
 * then parses the reply into public fields instead of returning it. If a call throws, a local
 * reply with code 99 takes the place of the remote one. A second group of methods hands the same
 * operations to the ServicioTAE proxy. Carga drives the database sync through Conexiones and sets
 * the version field that ActualizaMonto reads later.
 */
using System;
using System.IO;
using System.Xml;
using System.Data;
using System.Net;
using System.Net.NetworkInformation;
using System.Windows.Forms;
using System.Data.Common;
using System.Globalization;
using System.Linq;
using PS_Conexiones;

namespace BrivaRex
{
    /// <summary>
    /// An instance keeps state between calls, and every request method overwrites the public result
    /// fields. Callers must read Confirmacion, Descripcion, Folio, Saldo and similar fields right
    /// after the call they need and before they start another.
    /// </summary>
    public class ClassMulticom
    {

        /// <summary>
        /// The only reader is the switch in returnCasosUso. llamarWebServiceMulticom sets it to 99
        /// just before building a failure reply and sets it back to 0 right after.
        /// </summary>
        public int iCodError;
        public string PuntoVenta;
        public string Confirmacion;
        public string Descripcion;
        public string Folio;
        public string MacAdd;
        /// <summary>
        /// RespuestaMAC sets this to true only when Confirmacion is "00". The three
        /// ...MacAddressMulticom methods copy the proxy's out result into it directly.
        /// </summary>
        public bool RespuestaMacAddress;
        public bool RespuestaUsuario;
        /// <summary>
        /// Carga sets this to false when it starts, so a failure partway through never leaves a
        /// true from an earlier run.
        /// </summary>
        public bool RespuestaCarga;
        public string Accion;
        public string Usuario;
        public string Saldo;
        /// <summary>
        /// RespuestaSaldo fills this, and uses "-1" when the reply has no "&lt;RESPUESTA&gt;" text.
        /// actualizarWSUrl reads it, so its return value depends on whether a balance query has
        /// already run.
        /// </summary>
        public string Tipo;
        /// <summary>
        /// Only actualizarWSUrl sets this. llamarWebServiceMulticom, Respuesta and solicitaSaldo
        /// compare it with one fixed host string. Until it is set it is null, so calls go to
        /// wsMulticomm at that proxy's default Url.
        /// </summary>
        public string sURLN;
        /// <summary>
        /// Holds the last request text. solicitaSaldo and the three MACADDRESS methods do not set
        /// it, so after those calls it may still hold an earlier request.
        /// </summary>
        public string sXmlEnvio;
        /// <summary>
        /// Holds the raw reply text. Each parser assigns it, some of them only after LoadXml
        /// succeeds.
        /// </summary>
        public string sXmlrecibido;

        /// <summary>
        /// Both proxies get the same Url in actualizarWSUrl. llamarWebServiceMulticom decides on
        /// each call which of them sends the request.
        /// </summary>
        WebServMulticoMac.Service wsMulticomm = new WebServMulticoMac.Service();
        WebServMulticomMacc.wsTransactions wsMulticom = new WebServMulticomMacc.wsTransactions();

        #region ServicioRecargaProcecom
        ServiciosTAE.ServicioTAE servicioPS = new ServiciosTAE.ServicioTAE();
        #endregion
        #region ServicioRecargaMulticom
        /// <summary>
        /// Carga and leeRespuestaXml share this document. Each LoadXml replaces its whole content,
        /// so neither method depends on what the other left in it.
        /// </summary>
        private XmlDocument xmlDoc = new XmlDocument();
        TAE.ServicioTAE servicioPSTemp = new TAE.ServicioTAE();
        #endregion

        /// <summary>
        /// Carga reads this from tblversion, or sets it to 0 when that read fails. ActualizaMonto
        /// also checks it, so it reflects the database only while ActualizaMonto runs inside Carga.
        /// </summary>
        private decimal version;
        /// <summary>
        /// Carga builds this table of carriers, with the columns IdCarrier, Nombre and color.
        /// </summary>
        public System.Data.DataTable dc;
        /// <summary>
        /// Carga builds this table of amounts. The reply's MontoMX attribute is stored in the
        /// column named Monto, and AgregaMonto and ActualizaMonto read that column when TA_CADENA
        /// is "0".
        /// </summary>
        public System.Data.DataTable dm;
        /// <summary>
        /// Holds the last result of monto: the rows of dm for one carrier.
        /// </summary>
        public System.Data.DataTable dr;
        public ClassMulticom()
        {  
            // The Timeout value is in milliseconds, so each web service call waits up to 60
            // seconds. After that the proxy throws, and llamarWebServiceMulticom turns the
            // exception into a code-99 reply.
            wsMulticom.Timeout = 60000;
            wsMulticomm.Timeout = 60000;
        }



        #region SolicitarRecargaYpagoDeServicios
        /// <summary>
        /// Points both proxies at sURL and keeps it in sURLN for the later branches. The return
        /// value does not depend on the URL: it is true only while Tipo is null or empty, as on a
        /// new instance, and false after RespuestaSaldo has set Tipo, even to "-1".
        /// </summary>
        public bool actualizarWSUrl(string sURL)
        {

            sURLN = sURL;
            wsMulticom.Url = sURL;
            wsMulticomm.Url = sURL;

            try
            {
                if (Tipo == "" || Tipo == null)
                {
                    return true;
                }
                else
                {
                    return false;
                }
 
            }
            catch 
            {
                MessageBox.Show("Dirección Web no disponible", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        /// <summary>
        /// Puts each argument as element text inside a SOLICITARTRANSACCION request, exactly as
        /// given. A value that contains &lt;, &gt; or &amp; therefore changes the structure of the
        /// document the service receives.
        /// </summary>
        public void solicitarTransaccion(string sPuntoVentaID, string sPass, string sProductoID, string sFechaVenta, string sTelefono, string sFolio, string sFechaInicio,string sMacAddress)
        {


            string SolicitaOperacion = "<?xml version='1.0' encoding='utf-8' ?>" +
                "<SOLICITARTRANSACCION>" +
                    "<PuntoVenta>" + sPuntoVentaID + "</PuntoVenta>" +
                    "<Password>" + sPass + "</Password>" +
                    "<Producto>" + sProductoID + "</Producto>" +
                    "<FechaVenta>" + sFechaVenta + "</FechaVenta>" +
                    "<Telefono>" + sTelefono + "</Telefono>" +
                    "<Folio>" + sFolio + "</Folio>" +
                    "<FechaInicio>" + sFechaInicio + "</FechaInicio>" +
                    "<Mac_Address>" + sMacAddress + "</Mac_Address>" +
                "</SOLICITARTRANSACCION>";

            sXmlEnvio = SolicitaOperacion;
            // Respuesta parses the reply. If the call fails, the reply is the local code-99
            // document, and it carries sFolio because this request has a <Folio> element.
            Respuesta(llamarWebServiceMulticom(SolicitaOperacion));         

        }

        /// <summary>
        /// Builds a REVERSARTRANSACCION request and uses the same send-and-parse path as
        /// solicitarTransaccion. It also has a &lt;Folio&gt; element, so a failure reply repeats
        /// the folio.
        /// </summary>
        public void solicitarReverso(string sPuntoVentaID, string sPass, string sFechaVenta, string sFolio)
        {


            string SolicitaReverso = "<?xml version='1.0' encoding='utf-8' ?>" +
                "<REVERSARTRANSACCION>" +
                    "<PuntoVenta>" + sPuntoVentaID + "</PuntoVenta>" +
                    "<Password>" + sPass + "</Password>" +
                    "<FechaVenta>" + sFechaVenta + "</FechaVenta>" +
                    "<Folio>" + sFolio + "</Folio>" +
                "</REVERSARTRANSACCION>";

            sXmlEnvio = SolicitaReverso;
            Respuesta(llamarWebServiceMulticom(SolicitaReverso));         

        }

        /// <summary>
        /// Routing needs an exact, case-sensitive match with the fixed host string, so the same
        /// host written with a trailing slash goes to wsMulticomm. Any exception, not only a
        /// timeout, becomes a "&lt;Respuesta&gt;" document with code "99", the text "ERROR POR
        /// TIMEOUT." and the folio copied from the request.
        /// </summary>
        private string llamarWebServiceMulticom(string sXML)
        {
            try {
            if (sURLN == "https://h2h.m3rcurio.com")
            {
                    return wsMulticom.wsTransaction(sXML);
                }
            else {
                    return wsMulticomm.wsTransaction(sXML); 
                }
            
            }
            catch (Exception)
            {

                // The order matters. iCodError must be 99 while returnCasosUso runs so that its
                // switch picks the timeout case, and it is reset afterwards so the field does not
                // keep 99.
                iCodError = 99;
                sXML=returnCasosUso(sXML);
                iCodError=0;
                return sXML;
            }
        }

        /// <summary>
        /// LoadXml throws XmlException when the reply text is malformed. When a named element is
        /// missing, SelectSingleNode returns null and reading .InnerText throws
        /// NullReferenceException. Neither exception is caught here. The uppercase RESPUESTA path
        /// is used only when sURLN equals the fixed host and that element exists; every other
        /// reply, including the local failure reply, is read through the lowercase Respuesta path.
        /// </summary>
        private void Respuesta(string respuestaXML)
        {
            XmlDocument responseXML = new XmlDocument(); 
            responseXML.LoadXml(respuestaXML);
            // This line runs after LoadXml, so when the reply is malformed, sXmlrecibido keeps the
            // previous reply.
            sXmlrecibido = respuestaXML;
            if (sURLN == "https://h2h.m3rcurio.com" && responseXML.SelectSingleNode("//RESPUESTA") != null)
            {
                Confirmacion = responseXML.SelectSingleNode("//RESPUESTA/Confirmacion").InnerText;
                Descripcion = responseXML.SelectSingleNode("//RESPUESTA/Descripcion").InnerText;
                Folio = responseXML.SelectSingleNode("//RESPUESTA/Folio").InnerText;
            }
            else {
                Confirmacion = responseXML.SelectSingleNode("//Respuesta/Confirmacion").InnerText;
                Descripcion = responseXML.SelectSingleNode("//Respuesta/Descripcion").InnerText;
                Folio = responseXML.SelectSingleNode("//Respuesta/Folio").InnerText;
            }

        }

        /// <summary>
        /// Builds a reply in the same shape the parsers expect: root Respuesta, no XML declaration,
        /// and Confirmacion, Descripcion and Folio elements. A code that no case matches keeps the
        /// initial "00" and "TRANSACCION EXITOSA". That text has no final period, unlike the text
        /// set in case 0.
        /// </summary>
        private string returnCasosUso(string sXML) {
            string sCodigo = "00";
            string sDescripcion = "TRANSACCION EXITOSA";

            // The +7 skips the length of "<Folio>". When the tag is missing, IndexOf returns -1
            // and the result is 6, which the > 6 test on the next line rejects. Example: in
            // "<x><Folio>A1</Folio></x>" the start is 3+7=10 and "</Folio>" is at 12, so
            // Substring(10, 2) gives "A1". Requests that only have <FolioCaja> do not match
            // "<Folio>", so they get an empty folio.
            int posicionI = sXML.IndexOf("<Folio>")+7;
            int posicionF = sXML.IndexOf("</Folio>");
            string sFolio = (posicionI > 6 && posicionF >= posicionI) ? sXML.Substring(posicionI, posicionF - posicionI) : "";
            switch (iCodError)
	        {
                case 0:
                    sCodigo="00";
                    sDescripcion="TRANSACCION EXITOSA.";	
                    break;
                case 1:
                     sCodigo="01"; 
                     sDescripcion="TELEFONO INVALIDO REVISAR TELEFONIA.";
                     break;
                case 2:
                    sCodigo="02";
                    sDescripcion="TELEFONO NO EXISTE, NO PERTENECE A LA TELEFONIA O NO ENCONTRO DESTINO.";
                    break;
                case 3:
                    sCodigo="03";
                    sDescripcion="PRODUCTO NO DISPONIBLE (TEMPORAL).";
                    break;
                case 4:
                    sCodigo="04";
                    sDescripcion="NO SE PUEDE ABONAR, TELEFONO BLOQUEADO.";
                    break;
                case 5:
                    sCodigo="05";
                    sDescripcion="SALDO INSUFICIENTE.";
                    break;
                case 6:
                    sCodigo="06";
                    sDescripcion="MANTENIMIENTO OPERADORA EN CURSO.";
                    break;
                case 7:
                    sCodigo="07";
                    sDescripcion="RECHAZO TABLA DE TRANSACCIONES LLENA, REINTENTE MAS TARDE.";
                    break;
                case 8:
                    sCodigo="08";
                    sDescripcion="SE TERMINO EL TIEMPO DE ESPERA, TIME-OUT OPERADORA.";
                    break;
                case 9:
                    sCodigo="09";
                    sDescripcion="SISTEMA VALIDADOR MULTICOM NO DISPONIBLE.";
                    break;
                case 10:
                    sCodigo="10";
                    sDescripcion="INTERMITENCIA EN SERVICIO, VOLVER A INTENTAR.";
                    break;
                case 11:
                    sCodigo="11";
                    sDescripcion="OPERADORA NO DISPONIBLE";
                    break;
                case 12:
                    sCodigo="12";
                    sDescripcion="DATOS INCORRECTOS, CADENA MAL FORMADA.";
                    break;
                case 13:
                    sCodigo="13";
                    sDescripcion="FECHA PDV NO VALIDA, FUERA DEL RANGO DE +-2 HORAS.";
                    break;
                case 14:
                    sCodigo="14";
                    sDescripcion="USUARIO BLOQUEADO / SUSPENDIDO.";
                    break;
                case 15:
                    sCodigo="15";
                    sDescripcion="REINTENTO NO VALIDO, ESPERAR 5 MINUTOS PARA REINTENTOS.";
                    break;
                case 16:
                    sCodigo="16";
                    sDescripcion="PRODUCTO NO DISPONIBLE.";
                    break;
                case 17:
                    sCodigo="17";
                    sDescripcion="MOVIMIENTO NO ENCONTRADO.";
                    break;
                case 18:
                    sCodigo="18";
                    sDescripcion="MOVIMIENTO YA REVERSADO.";
                    break;
                case 19:
                    sCodigo="19";
                    sDescripcion="MOVIMIENTO NO AUTORIZADO.";
                    break;
                case 20:
                    sCodigo="20";
                    sDescripcion="ERROR INDETERMINADO.";
                    break;
                case 21:
                    sCodigo="21";
                    sDescripcion="NO SE PUDO REVERSAR, NO SE PERMITE REVERSO.";
                    break;
                case 22:
                    sCodigo="22";
                    sDescripcion="SOSPECHA DE FRAUDE.";
                    break;
                case 23:
                    sCodigo="23";
                    sDescripcion="ERROR DE LA BASE DE DATOS OPERADORA.";
                    break;
                case 99:
                    sCodigo = "99";
                    sDescripcion = "ERROR POR TIMEOUT.";
                    break;
            }
            // The folio is copied as raw text from between the request's tags and placed in the
            // reply unchanged.
            return "<Respuesta><Confirmacion>" + sCodigo + "</Confirmacion><Descripcion>" + sDescripcion + "</Descripcion><Folio>" + sFolio + "</Folio></Respuesta>";
        }
        #endregion


        #region MacAddress

        /// <summary>
        /// Stores the result of MAC1 in MacAdd, where callers read it. Nothing else in this class
        /// assigns MacAdd.
        /// </summary>
        public void MacAddress()
        {
            MacAdd = MAC1();
        }

        /// <summary>
        /// Takes interfaces in the order the OS reports them, so on a machine with several
        /// adapters, adding or enabling one can change the result. If no interface qualifies, the
        /// result is an empty string. An interface with no hardware address gives "" as well, and
        /// it still wins if it comes first. PhysicalAddress.ToString returns bare hex digits such
        /// as "001122AABBCC", and the Replace removes any colons that remain.
        /// </summary>
        private string MAC1()
        {
            // La primera interfaz activa que no es loopback (WMI no existe en Mono).
            string MacAddress = NetworkInterface.GetAllNetworkInterfaces().Where(n => n.OperationalStatus == OperationalStatus.Up && n.NetworkInterfaceType != NetworkInterfaceType.Loopback).Select(n => n.GetPhysicalAddress().ToString()).FirstOrDefault() ?? string.Empty;
            return MacAddress.Replace(":", "");

        }

        #endregion


        #region Saldo

        /// <summary>
        /// Only the request for the fixed host includes Password; for any other URL the password
        /// argument is not sent. sXmlEnvio is not updated, and the reply goes to RespuestaSaldo.
        /// </summary>
        public void solicitaSaldo(string sPuntoVentaID, string sFechaInicio, string sTipo, string password)
        {
            string SolicitaSaldo = "";
            if (sURLN == "https://h2h.m3rcurio.com")
            {
                SolicitaSaldo = "<?xml version='1.0' encoding='utf-8' ?>" +
                    "<SALDO>" +
                        "<PuntoVenta>" + sPuntoVentaID + "</PuntoVenta>" +
                        "<Password>" + password + "</Password>" +
                        "<Tipo>" + sTipo + "</Tipo>" +
                        "<FechaInicio>" + sFechaInicio + "</FechaInicio>" +
                    "</SALDO>";  
            }
            else {
                SolicitaSaldo = "<?xml version='1.0' encoding='utf-8' ?>" +
                    "<SALDO>" +
                        "<PuntoVenta>" + sPuntoVentaID + "</PuntoVenta>" +
                        "<Tipo>" + sTipo + "</Tipo>" +
                        "<FechaInicio>" + sFechaInicio + "</FechaInicio>" +
                    "</SALDO>"; 
            
                }



            RespuestaSaldo(llamarWebServiceMulticom(SolicitaSaldo));

        }
        /// <summary>
        /// Clears Usuario, Tipo and Saldo first, so values from an earlier query never survive. The
        /// check is a plain substring search for "&lt;RESPUESTA&gt;". A lowercase Respuesta reply,
        /// including the local failure reply, or an element with attributes therefore goes to the
        /// else branch. The comma replacement turns "150,75" into "150.75".
        /// </summary>
        private void RespuestaSaldo(string respuestaXML)
        {
            sXmlrecibido = respuestaXML;
            this.Usuario = "";
            this.Tipo = "";
            this.Saldo = "";
            if (respuestaXML.IndexOf("<RESPUESTA>") != -1)
            {
                XmlDocument responseXML = new XmlDocument();
                responseXML.LoadXml(respuestaXML);
                this.Usuario = responseXML.SelectSingleNode("//RESPUESTA/PuntoVenta").InnerText;
                this.Tipo = responseXML.SelectSingleNode("//RESPUESTA/Tipo").InnerText;
                this.Saldo = responseXML.SelectSingleNode("//RESPUESTA/Saldo").InnerText;
                this.Saldo = this.Saldo.Replace(",", ".");
            }
            else
            {
                // Tipo "-1" tells callers that the reply had no RESPUESTA element. Usuario and
                // Saldo stay empty.
                this.Tipo = "-1";
            }
        }
        #endregion

        #region RegistroMacAddress

        /// <summary>
        /// Requires a RESPUESTA element with PuntoVenta, Accion and Confirmacion children. If any
        /// of them is missing, the .InnerText read throws to the caller. Fields are cleared before
        /// parsing, so a failed parse leaves them empty rather than stale.
        /// </summary>
        private void RespuestaMAC(string respuestaXML)
        {
            sXmlrecibido = respuestaXML;

            this.Usuario = "";
            this.Accion = "";
            this.Confirmacion = "";

            XmlDocument responseXML = new XmlDocument();
            responseXML.LoadXml(respuestaXML);
            this.Usuario = responseXML.SelectSingleNode("//RESPUESTA/PuntoVenta").InnerText;
            this.Accion = responseXML.SelectSingleNode("//RESPUESTA/Accion").InnerText;
            this.Confirmacion = responseXML.SelectSingleNode("//RESPUESTA/Confirmacion").InnerText;
            if (this.Confirmacion == "00")
            {
                RespuestaMacAddress = true;
            }
            else
            {
                RespuestaMacAddress = false;
            }
        }

        /// <summary>
        /// Sends Accion "01" with the current address and a MacAddressNueva of twelve zeros. The
        /// three MACADDRESS methods differ only in Accion and in which address goes in
        /// MacAddressNueva, and all three share RespuestaMAC.
        /// </summary>
        public void RegistroMacAddress(string Usuario, string PassWord, string MacAddress)
        {
            string Macn = "<?xml version='1.0' encoding='utf-8' ?>" +
                 "<MACADDRESS>" +
                     "<PuntoVenta>" + Usuario + "</PuntoVenta>" +
                     "<Password>" + PassWord + "</Password>" +
                     "<MacAddressActual>" + MacAddress + "</MacAddressActual>" +
                     "<MacAddressNueva>000000000000</MacAddressNueva>" +
                     "<Accion>01</Accion>" +
                 "</MACADDRESS>";

            RespuestaMAC(llamarWebServiceMulticom(Macn));
        }

        /// <summary>
        /// Sends Accion "02" and is the only one of the three that puts a caller-supplied address
        /// in MacAddressNueva.
        /// </summary>
        public void ModificacionMacAddress(string Usuario, string PassWord, string MacAddressViejo, string MacAddressNuevo)
        {
            string Macn = "<?xml version='1.0' encoding='utf-8' ?>" +
                 "<MACADDRESS>" +
                     "<PuntoVenta>" + Usuario + "</PuntoVenta>" +
                     "<Password>" + PassWord + "</Password>" +
                     "<MacAddressActual>" + MacAddressViejo + "</MacAddressActual>" +
                     "<MacAddressNueva>" + MacAddressNuevo + "</MacAddressNueva>" +
                     "<Accion>02</Accion>" +
                 "</MACADDRESS>";

            RespuestaMAC(llamarWebServiceMulticom(Macn));
        }

        /// <summary>
        /// Sends Accion "03" with the current address and the same twelve-zero MacAddressNueva as
        /// RegistroMacAddress.
        /// </summary>
        public void EliminaMacAddress(string Usuario, string PassWord, string MacAddress)
        {
            string Macn = "<?xml version='1.0' encoding='utf-8' ?>" +
                 "<MACADDRESS>" +
                     "<PuntoVenta>" + Usuario + "</PuntoVenta>" +
                     "<Password>" + PassWord + "</Password>" +
                     "<MacAddressActual>" + MacAddress + "</MacAddressActual>" +
                     "<MacAddressNueva>000000000000</MacAddressNueva>" +
                     "<Accion>03</Accion>" +
                 "</MACADDRESS>";

            RespuestaMAC(llamarWebServiceMulticom(Macn));
        }

        /// <summary>
        /// Follows up to 10 redirects and waits up to 100 seconds. The result is true only when the
        /// final response's StatusDescription is exactly "OK". GetResponse throws WebException for
        /// error statuses, which the catch turns into false, and a successful status with any other
        /// description text also gives false.
        /// </summary>
        private bool UrlIsValid(string urlHost)
        {
            bool resultado = false;
            HttpWebRequest request = (HttpWebRequest)HttpWebRequest.Create(urlHost);
            request.UserAgent = "Mozilla/4.0 (compatible; MSIE 6.0; Windows NT 5.1; .NET CLR 1.0.3705)";
            request.AllowAutoRedirect = true;
            request.MaximumAutomaticRedirections = 10;
            request.Timeout = 100000;
            try
            {
                HttpWebResponse result = (HttpWebResponse)request.GetResponse();
                if (result.StatusDescription == "OK")
                {
                    resultado = true;
                }
                result.Close();
            }
            catch (Exception)
            {

                resultado = false;
            }

            return resultado;

        }

        #endregion

        #region CONSULTARTRANSACCION
        
         /// <summary>
         /// Uses a FolioCaja element instead of Folio, so if the call fails, the local failure
         /// reply carries an empty folio.
         /// </summary>
         public void solicitarProcesamintoConsulta(string sPuntoVentaID, string sFolio, string sPassWord, string sTelefono)
         {
            string ConsultarOperacion = "<?xml version='1.0' encoding='utf-8' ?>" +
                "<CONSULTARTRANSACCION>" +
                    "<PuntoVenta>" + sPuntoVentaID + "</PuntoVenta>" +
                    "<Password>" + sPassWord + "</Password>" +
                    "<Telefono>" + sTelefono + "</Telefono>" +
                    "<FolioCaja>" + sFolio + "</FolioCaja>" +
                "</CONSULTARTRANSACCION>";

            sXmlEnvio = ConsultarOperacion;
            RespuestaProcesamintoConsulta(llamarWebServiceMulticom(ConsultarOperacion));         
         }
        /// <summary>
        /// Always reads the uppercase RESPUESTA path, whatever sURLN is. Any reply without
        /// RESPUESTA/Descripcion, Confirmacion and Folio makes .InnerText throw to the caller.
        /// </summary>
        private void RespuestaProcesamintoConsulta(string respuestaXML)
        {
            XmlDocument responseXML = new XmlDocument();
            responseXML.LoadXml(respuestaXML);

            sXmlrecibido = respuestaXML;

            Descripcion = responseXML.SelectSingleNode("//RESPUESTA/Descripcion").InnerText;
            Confirmacion = responseXML.SelectSingleNode("//RESPUESTA/Confirmacion").InnerText;
            Folio = responseXML.SelectSingleNode("//RESPUESTA/Folio").InnerText;
        }
        #endregion 

        #region CPRODUCTOREGION


        #region Carga
        /// <summary>
        /// Rebuilds dc and dm from the remote catalog, adds any missing carriers to tblEmpresasTA,
        /// then writes every amount: new product keys go through AgregaMonto and existing ones
        /// through ActualizaMonto. Any exception along the way shows its message and returns false,
        /// and writes already run stay in the database. version must be set here before the amounts
        /// are processed, because ActualizaMonto reads it.
        /// </summary>
        public bool Carga(string conexion, string idEmpresa)
        {
            RespuestaCarga = false;

            try
            {
                dc = new System.Data.DataTable();
                dc.Columns.Add("IdCarrier", typeof(String));
                dc.Columns.Add("Nombre", typeof(String));
                dc.Columns.Add("color", typeof(String));
                dm = new System.Data.DataTable();
                dm.Columns.Add("IdProducto", typeof(String));
                dm.Columns.Add("IdCarrier", typeof(String));
                dm.Columns.Add("Monto", typeof(String));
                dm.Columns.Add("MontoUSA", typeof(String));
                DbConnection conexionDB = null;
                conexionDB = Conexiones.Conexion(conexion);
                Byte manejadorBD = Conexiones.DevuelveManejadorBaseDeDatos(conexion);

                try
                {
                    // Convert.ToDecimal parses the returned text with the current culture. Any
                    // failure, such as a missing table or non-numeric text, sets version to 0,
                    // which selects the Empresas call and skips the catalog-name update in
                    // ActualizaMonto.
                    version =Convert.ToDecimal(Conexiones.DevuelveValorConSentencia(conexionDB, "SELECT VER FROM tblversion;"));
                }
                catch 
                {
                    version = 0;
                }

                // Versions above 862 use Empresas861 on servicioPSTemp; all others use Empresas on
                // servicioPS. ActualizaMonto checks the same threshold.
                if (version > 862)
                {
                    xmlDoc.LoadXml(servicioPSTemp.Empresas861(idEmpresa.ToString()));
                }
                else
                {
                    xmlDoc.LoadXml(servicioPS.Empresas(idEmpresa.ToString()));
                }   

                //Variables de uso para procesar la información del resultado
                XmlNodeList nodeElements = xmlDoc.GetElementsByTagName("Empresas");

                // If the reply has no Empresas element, element is null and the next line throws
                // NullReferenceException. The outer catch handles it, so Carga returns false.
                Object element = nodeElements[0];
                XmlNodeList empresas = ((System.Xml.XmlElement)element).GetElementsByTagName("Empresa");

                // Each Empresa adds one row to dc. GetElementsByTagName searches all descendants,
                // so every Monto under that Empresa adds a row to dm. GetAttribute returns "" for
                // a missing attribute, and an empty IdCarrier later makes Entero throw.
                foreach (XmlElement empresa in empresas)
                {
                    string Id = empresa.GetAttribute("Id").ToString();
                    string Nombre = empresa.GetAttribute("Nombre").ToString();
                    string color = empresa.GetAttribute("Color").ToString();
                    dc.Rows.Add(Id, Nombre, color);

                    string _montos = "Monto";

                    XmlNodeList _montosProductos = empresa.GetElementsByTagName(_montos);

                    foreach (XmlElement _monto in _montosProductos)
                    {
                        
                        //Variables para obtener los valores de cada uno de los atributos del 
                        //tercer nodo, Montos 
                        string IdProducto = _monto.GetAttribute("IdProducto").ToString();
                        string IdCarrier = _monto.GetAttribute("IdCarrier").ToString();
                        string MontoMX = _monto.GetAttribute("MontoMX").ToString();
                        string MontoUSA = _monto.GetAttribute("MontoUSA").ToString();
                        dm.Rows.Add(IdProducto, IdCarrier, MontoMX, MontoUSA);
                    }
                }

                string sComando = "";
                string sResultado = "";


                // An empty result is taken to mean the carrier is missing. Carriers already in
                // tblEmpresasTA are never renamed or recolored.
                foreach (DataRow row in dc.Rows)
                {
                    sResultado = "";
                    sComando = "SELECT NOM_EMPRESA FROM tblEmpresasTA WHERE COD_EMPRESA=" + Entero(row["IdCarrier"]);


                    sResultado = Conexiones.DevuelveValorConSentencia(conexionDB, sComando);
                    if (sResultado.Length <= 0)
                    {
                        sComando = "INSERT INTO tblEmpresasTA (COD_EMPRESA, NOM_EMPRESA, IMAGEN_EMPRESA) VALUES(" + Entero(row["IdCarrier"]) + ", '" + row["Nombre"].ToString().Replace("'", "''") + "', '" + row["color"].ToString().Replace("'", "''") + "');";
                        Conexiones.EjecutaSentencia(conexionDB, sComando);
                    }

                }

                // Only the first row of tblParametrosGenerales is used. If the table is empty,
                // Rows[0] throws and Carga returns false. TA_CADENA is passed as tipoMonto,
                // TA_IMPTO as the tax code, and TA_GRUPO and TA_AGR as the group and grouping.
                sComando = "SELECT TA_CADENA, TA_AGR, TA_IMPTO, TA_GRUPO FROM tblParametrosGenerales;";

                DataTable dtParametrosGenerales = Conexiones.DevuelveDataTable(conexionDB, sComando);
               
                foreach (DataRow row in dm.Rows)
                {
                    sResultado = "";
                    sComando = "SELECT COUNT(COD_EMPRESA) FROM tblMontosTA WHERE CLAVE_TA='" + Literal(row["IdProducto"].ToString()) + "' AND COD_EMPRESA=" + Entero(row["IdCarrier"]) + ";";
                    sResultado = Conexiones.DevuelveValorConSentencia(conexionDB, sComando);

                    // Only the exact text "0" sends a product to AgregaMonto; any other result, a
                    // positive count for example, sends it to ActualizaMonto.
                    if (sResultado == "0")
                    {
                        AgregaMonto(conexionDB, manejadorBD, row, dtParametrosGenerales.Rows[0]["TA_CADENA"].ToString(), dtParametrosGenerales.Rows[0]["TA_IMPTO"].ToString(), dtParametrosGenerales.Rows[0]["TA_GRUPO"].ToString(), dtParametrosGenerales.Rows[0]["TA_AGR"].ToString());
                    }
                    else
                    {
                        ActualizaMonto(conexionDB, row, dtParametrosGenerales.Rows[0]["TA_CADENA"].ToString(), dtParametrosGenerales.Rows[0]["TA_IMPTO"].ToString());
                    }
                }
                RespuestaCarga = true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                RespuestaCarga = false;
            }
            return RespuestaCarga;
        }

        /// <summary>
        /// Updates an existing product in place. It derives the net price, upserts the rows for the
        /// key in tblUndCosPreArt, tblPrecios and tblMontosTA, and, when version is above 862,
        /// rewrites the description in tblCatArticulos. It never deletes rows.
        /// </summary>
        private void ActualizaMonto(DbConnection conexionDB, DataRow rows, string tipoMonto, string codigoImpuesto)
        {
            string sComando = "";
            string sCADPRECIO = "0.00";
            string sIMpuesto = "SELECT POR_IMP FROM tblimpuestos WHERE COD_IMP = " + codigoImpuesto;

            string _impuesto = Conexiones.DevuelveValorConSentencia(conexionDB, sIMpuesto);
            if (_impuesto == "")
            {
                _impuesto = "0";
            }
            // The tax percentage becomes a fraction: POR_IMP 16 gives Impto 0.16. A price of 116
            // then gives monto 116 / 1.16 = 100. When the tax code is not found, the rate is 0 and
            // monto equals precioVenta.
            var Impto = ((Convert.ToDecimal(_impuesto) / 100));

            // Declaración de variables de uso interno
            decimal precioVenta = 0;
            decimal monto = 0;

            // Any tipoMonto other than "0" selects MontoUSA. Both columns are parsed with the
            // current culture, and a value that is empty or not numeric throws, which stops the
            // whole Carga.
            if (tipoMonto == "0")
            {
                //Si el valor de la variable 'tipoMonto' es '0' (cero), entonces
                //se obtiene el monto para México
                precioVenta = Convert.ToDecimal(rows["Monto"].ToString());
                monto = (precioVenta / (Impto + 1));
            }
            else
            {
                //Si el valor es 1, entonces
                //se obtiene el monto para EEUU
                precioVenta = Convert.ToDecimal(rows["MontoUSA"].ToString());
                monto = (precioVenta / (Impto + 1));
            }

            // The raw product id is kept for NombreCatalogo. The quote-escaped sClave goes into
            // SQL text, and sCarrier is the carrier normalized to an integer.
            sCADPRECIO = rows["IdProducto"].ToString();
            string sClave = Literal(sCADPRECIO);
            string sCarrier = Entero(rows["IdCarrier"]);

            sComando = "SELECT COD1_ART FROM tblUndCosPreArt WHERE COD1_ART='" + sClave + "';";
            string existe = Conexiones.DevuelveValorConSentencia(conexionDB, sComando);

            // An empty result means no row exists for the key, so an INSERT is chosen; otherwise
            // the same prices are written with an UPDATE. The same rule repeats for tblPrecios and
            // tblMontosTA.
            if (existe == "")
            {
                sComando = "INSERT INTO tblUndCosPreArt (COD_UND,COD1_ART,EQV_UND,PRE_UND,IMPTO_IMP,PRE_IVA,COS_PRO,COS_REP,COS_UCO,CVE_OFR,COD_BARRAS,PCIO_PUNTOS) VALUES ('PZA','" + sClave + "',1," + monto + ",0," + precioVenta + ",0,0,0,'','',0);";
            }
            else
            {
                sComando = "UPDATE tblUndCosPreArt SET PRE_UND=" + monto + ",PRE_IVA=" + precioVenta + " WHERE COD1_ART='" + sClave + "';";
            }

            Conexiones.EjecutaSentencia(conexionDB, sComando);



            sComando = "SELECT COD1_ART FROM tblPrecios WHERE COD1_ART='" + sClave + "';";
            existe = Conexiones.DevuelveValorConSentencia(conexionDB, sComando);

            if (existe == "")
            {
                sComando = "INSERT INTO tblPrecios (COD1_ART,COD_LISTA,PRE_ART,IMPTO_IMP,PRE_IVA,COD_UND,PTO_MAR,COD_PRECIO,FOR_PRECIO,EQV_UND,AGRUPACIONES) VALUES ('" + sClave + "',1," + monto + ",0," + precioVenta + ",'PZA',0,'','',1,'');";
            }
            else
            {
                sComando = "UPDATE tblPrecios SET PRE_ART=" + monto + ",PRE_IVA=" + precioVenta + " WHERE COD1_ART='" + sClave + "';";
            }

            Conexiones.EjecutaSentencia(conexionDB, sComando);

            sComando = "SELECT CLAVE_TA FROM tblMontosTA WHERE CLAVE_TA='" + sClave + "';";
            existe = Conexiones.DevuelveValorConSentencia(conexionDB, sComando);

            if (existe == "")
            {
                sComando = "INSERT INTO tblMontosTA (COD_EMPRESA, MONTO_TA, CLAVE_TA) VALUES(" + sCarrier + ", " + precioVenta + ", '" + sClave + "');";
            }
            else
            {
                sComando = "UPDATE tblMontosTA SET MONTO_TA=" + precioVenta + " WHERE CLAVE_TA='" + sClave + "' AND COD_EMPRESA=" + sCarrier + ";";
            }


            Conexiones.EjecutaSentencia(conexionDB, sComando);

            // Only databases above the version threshold have their catalog name rewritten. The
            // name is built the same way AgregaMonto builds it for a new product.
            if (version > 862)
            {
                string sNombreRecarga = Conexiones.DevuelveValorConSentencia(conexionDB, "SELECT NOM_EMPRESA FROM tblEmpresasTA WHERE COD_EMPRESA = " + sCarrier);

                sNombreRecarga = NombreCatalogo(sCADPRECIO, sNombreRecarga, precioVenta.ToString());

                sComando = "UPDATE tblCatArticulos SET DES1_ART='" + sNombreRecarga.Replace("'", "''") + "' WHERE COD1_ART='" + sClave + "'";
                Conexiones.EjecutaSentencia(conexionDB, sComando);
            }
        
        }

        /// <summary>
        /// Builds a product from nothing. It deletes every row for the key in the catalog, group,
        /// extra-code, not-found, unit-price, price, volume-price and amount tables, then inserts a
        /// new catalog row, group row, unit-price row, price row and amount row. Prices are derived
        /// as in ActualizaMonto.
        /// </summary>
        private void AgregaMonto(DbConnection conexionDB, byte manejadorBD, DataRow rows, string tipoMonto, string codigoImpuesto, string iCodigoGpo, string codAgrupacionTA)
        {
            string sComando = "";
            string sIdMonto = "";
            string sCADPRECIO = "";

            // Declaración de variables de uso interno
            decimal precioVenta = 0; // Almacena el precio de venta a publico dependiendo 
            // del TipoMonto en este caso México y EEUU
            decimal monto = 0;
            // Most connections get a quoted yyyyMMdd text literal. When manejadorBD is 2, the date
            // becomes a #yyyy/MM/dd# literal instead. The same value is written to all four date
            // columns.
            string fecUCO = "'" + DateTime.Now.ToString("yyyyMMdd") + "'";

            if (manejadorBD == 2)
            {
                fecUCO = "#" + DateTime.Now.ToString("yyyy/MM/dd") + "#";
            }

            sCADPRECIO = rows["IdProducto"].ToString();

            string sIMpuesto = "SELECT POR_IMP FROM tblimpuestos WHERE COD_IMP = " + codigoImpuesto;

            string _impuesto = Conexiones.DevuelveValorConSentencia(conexionDB, sIMpuesto);
            if (_impuesto == "")
            {
                _impuesto = "0";
            }
            var Impto = ((Convert.ToDecimal(_impuesto) / 100));


            if (tipoMonto == "0")
            {
                //Si el valor de la variable 'tipoMonto' es '0' (cero), entonces
                //se obtiene el monto para México
                precioVenta = Convert.ToDecimal(rows["Monto"].ToString());
                monto = (precioVenta / (Impto + 1));
            }
            else
            {
                //Si el valor es 1, entonces
                //se obtiene el monto para EEUU
                precioVenta = Convert.ToDecimal(rows["MontoUSA"].ToString());
                monto = (precioVenta / (Impto + 1));
            }


            sIdMonto = rows["IdProducto"].ToString();
            string sClave = Literal(sIdMonto);
            string sCarrier = Entero(rows["IdCarrier"]);

            // Deleting before inserting means each table ends with only the rows written below for
            // this key, whatever was there before.
            sComando = "DELETE FROM tblCatArticulos WHERE COD1_ART='" + sClave + "';";

            Conexiones.EjecutaSentencia(conexionDB, sComando);

            string sNombreRecarga = Conexiones.DevuelveValorConSentencia(conexionDB, "SELECT NOM_EMPRESA FROM tblEmpresasTA WHERE COD_EMPRESA = " + sCarrier);

            sNombreRecarga = NombreCatalogo(sIdMonto, sNombreRecarga, precioVenta.ToString());

            sComando = "INSERT INTO tblCatArticulos (COD1_ART,FEC_UCO,FEC_VEN,FEC_ING,FEC_UCP,DES1_ART,DES2_ART,COD_MON,PTO_MAR,COD_IMP,IMP2_ART,ARCHIVO,EXI_ACT,ES_SERVICIO,COD_AIM,REST_PTOS,ART_PAQ,COD_TIPO,COD_EMPRESA,VTA_SOLOBASE,ART_CAD,UND_CFDI,EQV_IMP1,EQV_IMP2,CVE_CFDI) VALUES ('" + sClave + "'," + fecUCO + "," + fecUCO + "," + fecUCO + "," + fecUCO + ",'" + sNombreRecarga.Replace("'", "''") + "','',1,0," + codigoImpuesto + ",0,'',0,1,0,1,0,1,0,1,0,1,0,1,'83111603');";

            Conexiones.EjecutaSentencia(conexionDB, sComando);

            sComando = "DELETE FROM tblArtNoEncontrado WHERE COD_ART='" + sClave + "';";

            Conexiones.EjecutaSentencia(conexionDB, sComando);

            sComando = "DELETE FROM tblCodArticuloExtra WHERE COD_ART='" + sClave + "' OR CODART_EXTRA='" + sClave + "';";

            Conexiones.EjecutaSentencia(conexionDB, sComando);

            sComando = "DELETE FROM tblGpoArticulos WHERE COD1_ART='" + sClave + "';";

            Conexiones.EjecutaSentencia(conexionDB, sComando);

            // iCodigoGpo and codAgrupacionTA are placed in the SQL without quotes, so they must
            // hold numeric text taken from tblParametrosGenerales.
            sComando = "INSERT INTO tblGpoArticulos (COD1_ART,COD_GPO,COD_AGR) VALUES ('" + sClave + "'," + iCodigoGpo + "," + codAgrupacionTA + ");";
           
            Conexiones.EjecutaSentencia(conexionDB, sComando);

            // These three deletes clear the price tables before the inserts that follow, so the
            // new monto and precioVenta rows stand alone for the key.
            sComando = "DELETE FROM tblUndCosPreArt WHERE COD1_ART='" + sClave + "';";

            Conexiones.EjecutaSentencia(conexionDB, sComando);

            sComando = "DELETE FROM tblPrecios WHERE COD1_ART='" + sClave + "';";

            Conexiones.EjecutaSentencia(conexionDB, sComando);

            sComando = "DELETE FROM tblPrecVolum WHERE COD1_ART='" + sClave + "';";

            Conexiones.EjecutaSentencia(conexionDB, sComando);

            sComando = "DELETE FROM tblMontosTA WHERE CLAVE_TA='" + sClave + "';";

            Conexiones.EjecutaSentencia(conexionDB, sComando);



            sComando = "INSERT INTO tblUndCosPreArt (COD_UND,COD1_ART,EQV_UND,PRE_UND,IMPTO_IMP,PRE_IVA,COS_PRO,COS_REP,COS_UCO,CVE_OFR,COD_BARRAS,PCIO_PUNTOS) VALUES ('PZA','" + sClave + "',1," + monto + ",0," + precioVenta + ",0,0,0,'','',0);";
            Conexiones.EjecutaSentencia(conexionDB, sComando);

            sComando = "INSERT INTO tblPrecios (COD1_ART,COD_LISTA,PRE_ART,IMPTO_IMP,PRE_IVA,COD_UND,PTO_MAR,COD_PRECIO,FOR_PRECIO,EQV_UND,AGRUPACIONES) VALUES ('" + sClave + "',1," + monto + ",0," + precioVenta + ",'PZA',0,'','',1,'');";
            Conexiones.EjecutaSentencia(conexionDB, sComando);

            sComando = "INSERT INTO tblMontosTA (COD_EMPRESA, MONTO_TA, CLAVE_TA) VALUES(" + sCarrier + ", " + precioVenta + ", '" + sClave + "');";
            Conexiones.EjecutaSentencia(conexionDB, sComando);
        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside a SQL string literal: "a'b"
        /// becomes "a''b".
        /// </summary>
        private static string Literal(string valor)
        {
            return valor.Replace("'", "''");
        }

        /// <summary>
        /// Parses with NumberStyles.Integer and the invariant culture, so "007" becomes "7" and "
        /// 12 " becomes "12". "12.5" or "" throws FormatException, which stops Carga.
        /// </summary>
        private static string Entero(object valor)
        {
            return long.Parse(valor.ToString(), NumberStyles.Integer, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Codes that do not start with "INT" become "RECARGA " plus the carrier name, or the code
        /// itself when the name is empty, followed by the price. For example, carrier "X" and price
        /// "10.00" give "RECARGA X 10.00". A code shorter than three characters makes Substring
        /// throw ArgumentOutOfRangeException.
        /// </summary>
        private string NombreCatalogo(string sCodigoArticuloMonto, string sNombreRecarga, string precios)
        {
            string sNombre = "";

            if (sCodigoArticuloMonto.Substring(0, 3) != "INT")
            {
                if (sNombreRecarga.Length == 0)
                {
                    sNombre = "RECARGA " + sCodigoArticuloMonto + " " + precios;
                }
                else
                {
                    sNombre = "RECARGA " + sNombreRecarga + " " + precios;
                }

            }
            else
            {
                // Only the listed INT codes get a name. Any other code that starts with "INT"
                // returns "", and that empty text is stored as the description.
                switch (sCodigoArticuloMonto)
                {
                    case "INT5":
                        sNombre = "RECARGA INTERNET AMIGO 10MB $ " + precios;
                        break;
                    case "INT20":
                        sNombre = "RECARGA INTERNET AMIGO 50MB $ " + precios;
                        break;

                    case "INT30":
                        sNombre = "RECARGA INTERNET AMIGO 100MB $ " + precios;
                        break;

                    case "INT50":
                        sNombre = "RECARGA INTERNET AMIGO 200MB $ " + precios;
                        break;

                    case "INT100":
                        sNombre = "RECARGA INTERNET AMIGO 400MB $ " + precios;
                        break;

                    case "INT150":
                        sNombre = "RECARGA INTERNET AMIGO 700MB $ " + precios;
                        break;

                    case "INT200":
                        sNombre = "RECARGA INTERNET AMIGO 1GB $ " + precios;
                        break;

                    case "INT300":
                        sNombre = "RECARGA INTERNET AMIGO 2GB $ " + precios;
                        break;

                    case "INT500":
                        sNombre = "RECARGA INTERNET AMIGO 4GB $ " + precios;
                        break;
                }
            }
            return sNombre;
        }

        #endregion
        /// <summary>
        /// Selects the rows of dm whose IdCarrier text equals id, which needs dm from an earlier
        /// Carga. CopyToDataTable throws InvalidOperationException when no row matches. The empty
        /// table created on the first line is replaced right away.
        /// </summary>
        private DataTable monto(int id)
        {
            dr = new DataTable();
            DataRow[] MontosC = dm.Select("IdCarrier = '" + id + "'");
            dr = System.Data.DataTableExtensions.CopyToDataTable(MontosC);
            return dr;
        }
        #endregion 



        #region ServiciosRecargaPROCESACOM

        #region RecargasMaych
        /// <summary>
        /// Sends the top-up request through the servicioPS proxy, not through the XML path above,
        /// and parses the reply with leeRespuestaXml. Exceptions from the proxy are not caught
        /// here.
        /// </summary>
        public void solicitarecargaMulticom(string usuario, string password, string idmonto, string fecha, string telefono, string NumTransaccion, string macc)
        {
            string xmlrecarga = servicioPS.RecargaMulticom(usuario, password, idmonto, fecha, telefono, NumTransaccion,macc);

            leeRespuestaXml(xmlrecarga);
        }

        /// <summary>
        /// Sends the reversal request through the same proxy and parser as solicitarecargaMulticom.
        /// </summary>
        public void solicitaReversaMulticom(string usuario, string password, string fecha, string NumTransaccion)
        {
            string xmlReverso = servicioPS.ReversoMulticom(usuario, password, fecha, NumTransaccion);
            leeRespuestaXml(xmlReverso);
        }
        /// <summary>
        /// Reads only the first TAE element. Each RespuestaRecarga overwrites Folio, Confirmacion
        /// and Descripcion, so the last one wins, and when there are none the fields keep their
        /// earlier values. A missing child makes Item(0) null, and the .InnerText read then throws.
        /// </summary>
        private void leeRespuestaXml(string xml)
        {
            xmlDoc.LoadXml(xml);

            //Variables de uso para procesar la información del resultado
            XmlNodeList nodeElements = xmlDoc.GetElementsByTagName("TAE");

            Object element = nodeElements[0];//Obtenemos el primer elemento etiqyuqtado como TAE

            XmlNodeList recargaList = ((System.Xml.XmlElement)element).GetElementsByTagName("RespuestaRecarga");

            foreach (XmlElement xrecarga in recargaList)
            {//Este for recorrerá todos los elementos etiquetados como "RespuestaRecarga"
                this.Folio = xrecarga.GetElementsByTagName("Folio").Item(0).InnerText;
                this.Confirmacion = xrecarga.GetElementsByTagName("Confirmacion").Item(0).InnerText;
                this.Descripcion = xrecarga.GetElementsByTagName("Descripcion").Item(0).InnerText;
            }
        }
        #endregion

        #region SaldoMultll
        /// <summary>
        /// Saldo is stored exactly as the proxy returns it, without the comma-to-dot change
        /// RespuestaSaldo makes. Usuario is taken from the argument, not from the reply.
        /// </summary>
        public void solicitaSaldoMulticom(string usuario, string password)
        {
            this.Saldo = servicioPS.solicitaSaldoMulticom(usuario, password);

            this.Usuario = usuario;
        }
        #endregion

        #region RegistroMacAddress
        /// <summary>
        /// Only resultado is kept: it is copied into RespuestaMacAddress and returned. The
        /// eliminada out value is discarded.
        /// </summary>
        public bool registroMacAddressMulticom(string radtxtUTAE, string radtxtPTAE, string funciones)
        {
            bool resultado;
            bool eliminada;
            servicioPS.RegistroMacAddressMulticom(radtxtUTAE, radtxtPTAE, funciones, out resultado, out eliminada);
            RespuestaMacAddress = resultado;
            return resultado;
        }

        /// <summary>
        /// Works like registroMacAddressMulticom but calls EliminarAddressMulticom; eliminada is
        /// discarded here too.
        /// </summary>
        public bool eliminaMacAddressMulticom(string Usuario, string PassWord, string MacAddress)
        {
            bool resultado;
            bool eliminada;
            servicioPS.EliminarAddressMulticom(Usuario, PassWord, MacAddress, out resultado, out eliminada);
            RespuestaMacAddress = resultado;
            return resultado;
        }

        /// <summary>
        /// Works like registroMacAddressMulticom but calls ModificaAddressMulticom with both the
        /// old and the new address.
        /// </summary>
        public bool modificaMacAddressMulticom(string Usuario, string PassWord, string MacAddressViejo, string MacAddressNuevo)
        {
            bool resultado;
            bool eliminada;
            servicioPS.ModificaAddressMulticom(Usuario, PassWord, MacAddressViejo, MacAddressNuevo, out resultado, out eliminada);
            RespuestaMacAddress = resultado;
            return resultado;
        }
        #endregion

        #region guardagMovimiento
        /// <summary>
        /// monto is parsed as a decimal with the current culture and throws on text that is not
        /// numeric. caja is narrowed to Int16 and throws OverflowException outside -32768 to 32767.
        /// Only resultado is returned; movimiento is discarded.
        /// </summary>
        public bool guardaMovimiento(string folio, string fechahora, int Idcarrier, string Idproducto, string codrespuesta, string respuestaexitosa, string numtelefono, string numautorizacion, string monto, int tipodetransaccion, int caja, int idproveedor, string usuario)
        {
            bool resultado;
            bool movimiento;
            servicioPS.GuardaMovimiento(folio, fechahora, Idcarrier, true, Idproducto, codrespuesta, respuestaexitosa, numtelefono, numautorizacion, Convert.ToDecimal(monto), true, tipodetransaccion, true, Convert.ToInt16(caja), true, idproveedor, true, usuario, out resultado, out movimiento);
            return resultado;
        }

        #endregion
        #endregion

        #region ServiciosPagoservicio
        /// <summary>
        /// Builds a SOLICITARPAGOSERVICIO request and sends it the same way as
        /// solicitarTransaccion. Because the request has a &lt;Folio&gt; element, a failure reply
        /// repeats the caller's folio.
        /// </summary>
        public void SOLICITARPAGOSERVICIO(string PuntoVenta, string Password, string Producto, string Monto, string FhechaVenta, string Referencia, string Folio, string FechaInicio)
        {

            string SolicitarOperacion = "<?xml version='1.0' encoding='utf-8' ?>" +
                "<SOLICITARPAGOSERVICIO>" +
                    "<PuntoVenta>" + PuntoVenta + "</PuntoVenta>" +
                    "<Password>" + Password + "</Password>" +
                    "<Producto>" + Producto + "</Producto>" +
                    "<Monto>" + Monto + "</Monto>" +
                    "<FechaVenta>" + FhechaVenta + "</FechaVenta>" +
                    "<Referencia>" + Referencia + "</Referencia>" +
                    "<Folio>" + Folio + "</Folio>" +
                    "<FechaInicio>" + FechaInicio + "</FechaInicio>" +
                "</SOLICITARPAGOSERVICIO>";
            sXmlEnvio = SolicitarOperacion;
            Respuesta(llamarWebServiceMulticom(SolicitarOperacion));         
        }

        /// <summary>
        /// Puts the folio in FolioCaja, so if the call fails, the code-99 reply parsed by Respuesta
        /// has an empty Folio.
        /// </summary>
        public void CONSULTARPAGOSERVICIO(string PuntoVenta, string Password, string Referencia, string FolioCaja)
        {

            string COnsultarPago = "<?xml version='1.0' encoding='utf-8' ?>" +
                "<CONSULTARPAGOSERVICIO>" +
                    "<PuntoVenta>" + PuntoVenta + "</PuntoVenta>" +
                    "<Password>" + Password + "</Password>" +
                    "<Referencia>" + Referencia + "</Referencia>" +
                    "<FolioCaja>" + FolioCaja + "</FolioCaja>" +
                "</CONSULTARPAGOSERVICIO>";
            sXmlEnvio = COnsultarPago;
            Respuesta(llamarWebServiceMulticom(COnsultarPago));         
        }
        #endregion
    }
}
