/*
 * Carries out one bill-payment transaction for a till and prints its receipt. solicitarServicio
 * drives the flow: it loads the carrier list as a communication check, reads the till's
 * credentials and the product SKU, and reserves a local folio. It then sends the payment request
 * and parses the reply into the shared Folio, Confirmacion and Descripcion fields. Finally it
 * prints the ticket and records the movement through the web service and the database helper. The
 * static idcaja and cajero must be set before a payment is requested, and the helpers below are
 * only reached through that flow.
 */
using System;
using System.Windows.Forms;
using JalbeVia.WServicios1;
using System.Text;
using System.Xml;
using System.Data;
using System.IO;
using System.Security.Cryptography;
using System.Net.NetworkInformation;
using PS_Folios;
using IxveRa;

namespace JalbeVia
{
    /// <summary>
    /// Groups the payment flow with its helpers; instances hold per-payment state in fields, so the
    /// reply fields persist between calls on the same instance.
    /// </summary>
    class clsFunciones
    {
        /// <summary>
        /// Web-service proxy used for the carrier list, user mode, commission, product lookup, the
        /// payment itself and the movement record.
        /// </summary>
        JalbeViaPDS serviciosdortavex = new JalbeViaPDS();
        /// <summary>
        /// Database helper used for till data, credentials, folio reservation and storage, and the
        /// company data printed on the ticket.
        /// </summary>
        clsBaseDatos funcionesbd = new clsBaseDatos();
        string respuestaxml = "";

        /// <summary>
        /// Filled by leeRespuestaXml from the payment reply and read back in solicitarServicio. If
        /// a later request throws before parsing, the values from the previous reply on this
        /// instance remain.
        /// </summary>
        string Folio = "";
        string Confirmacion = "";
        string Descripcion = "";
        
        /// <summary>
        /// Shared document reused by leeRespuestaXml; each LoadXml replaces its previous content.
        /// </summary>
        XmlDocument xmlDoc = new XmlDocument();

        /// <summary>
        /// Folio generator called by folio() to propose candidate receipt numbers against the
        /// global connection string.
        /// </summary>
        PS_Folios.clsFolios objFolios = new PS_Folios.clsFolios();
        PS_Mensajes.clsMensajes objMensajes = new PS_Mensajes.clsMensajes();

        /// <summary>
        /// Till id and cashier used by solicitarServicio and ticket; they are static, so they must
        /// be assigned before any payment and are shared by all instances.
        /// </summary>
        public static int idcaja;
        public static string cajero;

        /// <summary>
        /// Carrier table (IdCarrier, Nombre) rebuilt on every call to Carga.
        /// </summary>
        public DataTable dc;
        public DataTable dr;

        /// <summary>
        /// Holds the last folio that folio() reserved successfully.
        /// </summary>
        public static string folioprueba;


        /// <summary>
        /// KeyPress filter for numeric text boxes: digits are let through, while letters,
        /// punctuation (which includes ',' and '.'), whitespace and symbols are swallowed by
        /// setting Handled. Characters in none of these groups, such as backspace, keep whatever
        /// Handled value they arrived with.
        /// </summary>
        public static void SoloNumeros(KeyPressEventArgs e)
        {
            char s = e.KeyChar;
            if (s.ToString() != "," || e.KeyChar.ToString() != ".")
            {
                if (Char.IsNumber(e.KeyChar)) //Numeros
                {
                    e.Handled = false;
                }
                if (Char.IsLetter(e.KeyChar)) //Letras
                {
                    e.Handled = true;
                }
                if (Char.IsPunctuation(e.KeyChar)) //Puntuacion
                {
                    e.Handled = true;
                }
                if (Char.IsWhiteSpace(e.KeyChar)) //Espacios
                {
                    e.Handled =true;   
                }
                if (Char.IsSymbol(e.KeyChar)) //Simbolos
                {
                    e.Handled = true;
                }
            }
        }
        /// <summary>
        /// Cuts a value to a number of decimals without rounding: for 12.3456 with precision 2,
        /// step is 100, 1234.56 truncates to 1234, and 1234 / 100 gives 12.34. The intermediate
        /// goes through int, so step * value must fit in an int.
        /// </summary>
        private decimal TruncateDecimal(decimal value, int precision)
        {
            decimal step = (decimal)Math.Pow(10, precision);
            int tmp = (int)Math.Truncate(step * value);
            return tmp / step;
        }

        /// <summary>
        /// Returns the hardware address of the first network interface whose physical address is
        /// not empty, as hex digits without separators. If none has one, it returns an empty
        /// string.
        /// </summary>
        public string GetMACAddress()
        {            
            NetworkInterface[] nics = NetworkInterface.GetAllNetworkInterfaces();
            String sMacAddress = string.Empty;
            foreach (NetworkInterface adapter in nics)
            {
                // Interfaces with an empty physical address, such as loopback, leave the string
                // empty, so the next adapter is tried.
                if (sMacAddress == String.Empty)// only return MAC Address from first card  
                {
                    IPInterfaceProperties properties = adapter.GetIPProperties();
                    sMacAddress = adapter.GetPhysicalAddress().ToString();
                }
            }
            return sMacAddress;
        }

        /// <summary>
        /// Decrypts with the fixed key string; Base64Decode uses this overload for the stored till
        /// passwords.
        /// </summary>
        public byte[] Decrypt(byte[] data)
        {
            return Decrypt(data, "DECRYPTION_KEY_PLACEHOLDER");
        }
        /// <summary>
        /// TripleDES decryption whose key and IV are both derived from a SHA-512 hash of keyRSA, so
        /// the same string must be used to encrypt. Any failure, such as bad padding or a wrong
        /// key, yields null instead of an exception.
        /// </summary>
        public byte[] Decrypt(byte[] data, string keyRSA)
        {
            byte[] returnVal;
            SHA512Managed sha = new SHA512Managed();
            byte[] hash = null; // Hash que se generará con base en el keyRSA
            CryptoStream cs = null;
            byte[] iv = new byte[8];
            byte[] encData = data;
            int index = 0, j = 0;


            try
            {
                TripleDES des = TripleDES.Create();

                // The 64-byte hash supplies all key material; the default TripleDES key size is
                // 192 bits, so bytes 0 to 23 become the key.
                hash = sha.ComputeHash(System.Text.Encoding.ASCII.GetBytes(keyRSA));
                sha.Clear();


                byte[] key = new byte[des.KeySize / 8];

                for (index = 0; index < (des.KeySize / 8); index++)
                {
                    key[index] = hash[index];
                }


                // The IV is hash bytes 1 to 8, which overlap the key bytes; changing either offset
                // breaks decryption of existing data.
                for (j = 0; j < 8; j++)
                {
                    iv[j] = hash[j + 1];
                }

                des.Key = key;
                des.IV = iv;

                MemoryStream msDec = new MemoryStream();

                // Ciphertext is pushed through a write-mode CryptoStream into msDec, so the
                // plaintext collects in the memory stream.
                cs = new CryptoStream(msDec, des.CreateDecryptor(), CryptoStreamMode.Write);

                cs.Write(encData, 0, encData.Length);
                // FlushFinalBlock processes the last block and strips padding; reading msDec
                // before it would miss the final bytes.
                cs.FlushFinalBlock();
                cs.Close();

                returnVal = msDec.ToArray();

            }
            catch (Exception ex)
            {
                returnVal = null;
            }
            return returnVal;
        }
        /// <summary>
        /// Despite its name, this does more than Base64 decoding: it Base64-decodes, decrypts with
        /// the fixed key and reads the result as UTF-8. Malformed Base64 throws from
        /// FromBase64String.
        /// </summary>
        public string Base64Decode(string str)
        {
            // convierte los datos de Base64 a un arreglo de bytes
            byte[] encDataByte = Convert.FromBase64String(str);
            return System.Text.Encoding.UTF8.GetString(Decrypt(encDataByte));
        }

        /// <summary>
        /// Runs a full payment: checks communication, gathers credentials and amounts, reserves a
        /// folio, calls the service, shows the result, prints the ticket and stores the movement.
        /// The function returns early without a message box only when no folio could be reserved;
        /// that case gets its own message from folio().
        /// </summary>
        public void solicitarServicio(string referencia1, string referencia2, string referencia3, string total, System.Data.DataTable dtCarrier, bool doble, string concepto, string idCarrier, string usuarioPS, string clavePS)
        {
            bool respuesta = false;

            // Carga doubles as a connectivity test; any exception there, including a malformed
            // carrier list, ends the payment with the communication message.
            try
            {
                Carga(usuarioPS, clavePS);
                respuesta = true;
            }
            catch
            {
                respuesta = false;
                MessageBox.Show("No es posible tener comunicación con el servicio.", "MENSAJE", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            if (respuesta)
            {
                int caja = idcaja;
                int carrier = int.Parse(idCarrier);
                int modalidad = 0;
                bool ticketHabilitado = true;
                // modalidad selects below where the till's service user and password are read
                // from; ticketHabilitado is obtained but not consulted in this method.
                serviciosdortavex.usuarioP(usuarioPS, out modalidad, out ticketHabilitado);


                System.Data.DataTable drCaja = funcionesbd.DatosCaja(caja);
                object[] respuestaMet = new object[8];
                // Without a row for the till, nothing is charged and only a notice is shown.
                if (drCaja.Rows.Count > 0)
                {
                    funcionesbd.sSucursal();
                    int operacion;
                    // doble picks the second charge row of dtCarrier instead of the first, so
                    // dtCarrier must have two rows when doble is true.
                    if (doble)
                    {
                        operacion = 1;
                    }
                    else
                    {
                        operacion = 0;
                    }
                    // MontoCargo is parsed as an integer; it is later divided by 100 with integer
                    // division, so a value of 1550 becomes a charge of 15.
                    int importe = Convert.ToInt32(dtCarrier.Rows[operacion]["MontoCargo"].ToString());
                    string comisionstr = serviciosdortavex.ComisionPS(usuarioPS, carrier, true);
                    // The commission arrives as text with a currency sign; "$10.50" becomes 10.50
                    // after stripping, parsed with the current culture.
                    string comisionstrRes = comisionstr.Replace("$", "");

                    decimal comision = Convert.ToDecimal(comisionstrRes);

                    string ref1 = referencia1;
                    string ref2 = referencia2;
                    string ref3 = referencia3;
                    string user = cajero;

                    string importeG = total;

                    decimal importeD = Convert.ToDecimal(importeG);



                    DateTime fechaactual = DateTime.Now;
                    string fecha = fechaactual.ToString("yyyy-MM-dd HH:mm:ss"); //"2013-03-21 12:13:30"

                    // Reserves a unique local folio; an empty result means the retries were
                    // exhausted and the user was already told, so the payment is abandoned.
                    string folioN = folio(fecha, comision);
                    if (folioN == "") return;
                    // The service receives a 10-digit numeric form of the folio, not the folio
                    // itself.
                    string folioEnv = folioEnvia(folioN);
                    string auto = "";
                    string descripResp = "";

                    System.Data.DataTable dt = new System.Data.DataTable();
                    string usuario = "";
                    string password = "";

                    DateTime fechaa = DateTime.Now;
                    string fechab = fechaa.ToString("yyyy-MM-dd HH:mm:ss");
                    string mac = GetMACAddress();
                    // Mode 1 reads user and password from tblcajas and mode 4 reads them from the
                    // COMERCIO and SUCURSAL columns of tblCajasPSE. Any other mode leaves both
                    // empty. Mode 4 needs a row for the till, or Rows[0] throws.
                    switch (modalidad)
                    {
                        case 1:
                            usuario = funcionesbd.DevuelveUnSoloRegistro("SELECT USUARIO_SER FROM tblcajas where cod_caj=" + idcaja + ";");
                            password = funcionesbd.DevuelveUnSoloRegistro("SELECT PASWD_SER FROM tblcajas where cod_caj=" + idcaja + ";");
                            break;
                        case 4:
                            dt = funcionesbd.ObtieneDatosParaDataTable("SELECT COMERCIO, SUCURSAL FROM tblCajasPSE WHERE COD_CAJA=" + caja);
                            usuario = dt.Rows[0]["COMERCIO"].ToString();
                            password = dt.Rows[0]["SUCURSAL"].ToString();
                            break;

                    }
                    // The reply is XML; the SKU attribute of the last Dato element replaces it. If
                    // no Dato element exists, sku keeps the raw XML text, and a reply that is not
                    // XML throws from LoadXml.
                    string sku = serviciosdortavex.ProductoPS(usuarioPS, clavePS, Convert.ToString(carrier));

                    XmlDocument sku1 = new XmlDocument();
                    sku1.LoadXml(sku);
                    XmlTextReader readers = new XmlTextReader(new StringReader(sku1.OuterXml));
                    try
                    {
                        while (readers.Read())
                        {
                            // Read errors inside this loop are swallowed, so a partially read
                            // reply keeps whatever SKU was found so far.
                            if (readers.Name == "Dato" && readers.NodeType == XmlNodeType.Element)
                            {
                                sku = readers.GetAttribute("SKU");
                            }
                        }
                    }
                    catch (Exception)
                    {

                    }


                    DateTime fechaCorrecta = Convert.ToDateTime(fechab);
                    // The stored password is always run through decryption, whichever mode
                    // supplied it, so both sources must hold encrypted Base64 text.
                    password = Base64Decode(password);


                    int error = 0;

                    try
                    {
                        // The same timestamp is sent twice and folioEnv is the padded numeric
                        // folio. On success, leeRespuestaXml overwrites the shared reply fields.
                        string resp = serviciosdortavex.SolicitarPagoServicio(usuarioPS, clavePS, usuario, password, sku, importeG, fechab, ref1, folioEnv, fechab);
                        leeRespuestaXml(resp);
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message);
                    }

                    // Only confirmation "00" counts as success; other codes, or a reply that never
                    // arrived, go to the error branch.
                    if (Confirmacion == "00")
                    {
                        error = 0;
                        respuestaMet[0] = Folio;
                        respuestaMet[1] = Confirmacion;
                        respuestaMet[2] = Folio;
                        respuestaMet[3] = Descripcion;
                        respuestaMet[6] = ref1;
                        respuestaMet[4] = ref2;
                        respuestaMet[5] = ref3;
                    }
                    else
                    {
                        // On failure slot 2 is emptied, which prevents the ticket-message XML
                        // parse below.
                        error = 1;
                        respuestaMet[0] = Folio;
                        respuestaMet[1] = Confirmacion;
                        respuestaMet[2] = "";
                        respuestaMet[3] = Descripcion;
                        respuestaMet[6] = ref1;
                        respuestaMet[4] = ref2;
                        respuestaMet[5] = ref3;
                    }
                    // Local document shadowing the field, so parsing the folio text does not
                    // disturb the reply document.
                    XmlDocument xmlDoc = new XmlDocument();
                    string msjLargo = "";
                    // The folio text is treated as XML holding MsgTicket/Msg entries; if it is not
                    // XML the parse error is ignored and msjLargo stays empty.
                    if (respuestaMet[2].ToString().Length > 0)
                    {
                        try
                        {
                            xmlDoc.LoadXml(respuestaMet[2].ToString());
                            System.Xml.XPath.XPathNavigator navigator = xmlDoc.CreateNavigator();

                            msjLargo = GetStringValues("", navigator, "//MsgTicket/Msg");
                        }
                        catch { }
                    }
                    // Slots 6, 4 and 5 hold references 1, 2 and 3, which is why the message lists
                    // them in that order.
                    MessageBox.Show("Folio " + respuestaMet[0] + "\nAutorización " + respuestaMet[1] + "\nMensaje " + respuestaMet[2] + "\nRespuesta " + respuestaMet[3] + "\nRef 1 " + respuestaMet[6] + "\nRef 2 " + respuestaMet[4] + "\nRef 3 " + respuestaMet[5]);

                    short sim = 0;

                    if (error == 0)
                    {
                        sim = 1;
                    }
                    else
                    {
                        // A failed payment stores sim 0 and zero commission, so the ticket skips
                        // the commission section and both records show no commission.
                        sim = 0;
                        comision = 0;
                    }
                    auto = Confirmacion;
                    descripResp = Descripcion;
                    try
                    {
                        // Printing errors are shown but do not stop the movement and folio from
                        // being recorded below.
                        ticket(drCaja.Rows[0]["PRINT_SER"].ToString(), folioN, DateTime.Now.ToString("dd-MM-yyyy"), DateTime.Now.ToString("HH:mm:ss"), Convert.ToDouble(importeD), concepto, Convert.ToDouble(comision), ref1, ref2, ref3, auto, Folio.ToString(), descripResp, msjLargo, importe / 100);
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message);
                    }
                    // The movement is stored through the service with the till user, the reply
                    // fields and the local folio, whether or not the payment succeeded.
                    serviciosdortavex.GuardaMovimiento(idCarrier, usuario, "31", Folio, Confirmacion, Descripcion, "", "", "", "", fechab, Convert.ToDecimal(total), true, ref1, ref2, ref3, comision, true, folioN);
                    funcionesbd.GurdaFolioResto(folioN, fecha, Folio.ToString(), Convert.ToInt16(idcaja), sim, importeD, Convert.ToInt16(carrier), comision);
                    // The reserved folio is published to clsServicios for use outside this class.
                    clsServicios.folio = folioN;
                }
                else
                {
                    MessageBox.Show("No hay datos del usuario.", "Mensaje", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
        }
        /// <summary>
        /// Fetches the carrier list from the service and rebuilds dc from it. A reply without an
        /// Empresas element makes modName[0] null and the call throws.
        /// </summary>
        public void Carga(string usuarioPS, string clavePS)
        {
            string empresas = serviciosdortavex.Empresas(usuarioPS, clavePS);
            dc = new DataTable();
            dc.Columns.Add("IdCarrier", typeof(String));
            dc.Columns.Add("Nombre", typeof(String));
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.LoadXml(empresas);
            XmlNodeList modName = xmlDoc.GetElementsByTagName("Empresas");
            // Only Empresa elements under the first Empresas element are read; one row is added
            // per element, with missing attributes giving empty strings.
            XmlNodeList mod = ((XmlElement)modName[0]).GetElementsByTagName("Empresa");
            foreach (XmlElement node in mod)
            {
                String IdCarrier = node.GetAttribute("Id").ToString();
                String NombreCarrier = node.GetAttribute("Nombre").ToString();

                dc.Rows.Add(IdCarrier, NombreCarrier);
            }
        }

        //*************************************************
        //******leer respuesta pago de servicio
        private void leeRespuestaXml(string xml)
        {
            xmlDoc.LoadXml(xml);
            XmlNodeList modName = xmlDoc.GetElementsByTagName("PDS");
            XmlNodeList mod = ((XmlElement)modName[0]).GetElementsByTagName("Respuesta");
            foreach (XmlElement node in mod)
            {
                Folio = node.GetElementsByTagName("Folio").Item(0).InnerText;
                Confirmacion = node.GetElementsByTagName("Confirmacion").Item(0).InnerText;
                Descripcion = node.GetElementsByTagName("Descripcion").Item(0).InnerText;
            }//Fin for
        }//Fin leeRespuestaXmlSolicitarpagoServicio
        /// <summary>
        /// Turns a two-digit service code into its Spanish description; codes outside the table,
        /// including null, return an empty string.
        /// </summary>
        public static string DescripCodigoRespuesta(string codigo)
        {
            string retorna = "";
            switch (codigo)
            {
                case "00":
                    retorna = "TRANSACCION EXITOSA.";
                    break;
                case "01":
                    retorna = "TELEFONO NO VALIDO.";
                    break;
                case "02":
                    retorna = "DESTINO NO DISPONIBLE.";
                    break;
                case "03":
                    retorna = "MONTO NO VALIDO.";
                    break;
                case "04":
                    retorna = "TELEFONO NO SUSCEPTIBLE DE ABONO.";
                    break;
                case "05":
                    retorna = "SALDO INSUFICIENTE.";
                    break;
                case "06":
                    retorna = "MANTENIMIENTO OPERADORA EN CURSO.";
                    break;
                case "07":
                    retorna = "OPERADORA REGISTRA TABLA TRANSACCIONES LLENA.";
                    break;
                case "08":
                    retorna = "TIME-OUT OPERADORA.";
                    break;
                case "09":
                    retorna = "AUTORIZADOR NO DISPONIBLE.";
                    break;
                case "10":
                    retorna = "INTERMITENCIA EN SERVICIO.";
                    break;
                case "11":
                    retorna = "DATOS INCORRECTOS.";
                    break;
                case "12":
                    retorna = "RECARGA DUPLICADA., REVISAR CORTE.";
                    break;
                case "13":
                    retorna = "TRANSACCION YA REVERSADA.";
                    break;
                case "14":
                    retorna = "REVERSO NO AUTORIZADO.";
                    break;
                case "15":
                    retorna = "REINTENTO NO VALIDO, INTENTE EN 3 MIN.";
                    break;
                case "16":
                    retorna = "TRANSACCION EN PROCESO.";
                    break;
                case "17":
                    retorna = "MOVIMIENTO NO ENCONTRADO.";
                    break;
                case "18":
                    retorna = "MOVIMIENTO YA REVERSADO.";
                    break;
                case "19":
                    retorna = "MOVIMIENTO NO AUTORIZADO.";
                    break;
                case "20":
                    retorna = "ERROR INDETERMINADO.";
                    break;
                case "21":
                    retorna = "NO SE PUDO REVERSAR.";
                    break;
                case "22":
                    retorna = "SOSPECHA DE FRAUDE.";
                    break;
                case "23":
                    retorna = "ERROR DE LA BASE DE DATOS OPERADORA.";
                    break;
                case "24":
                    retorna = "CONEXION NO DISPONIBLE.";
                    break;
                case "25":
                    retorna = "REQUERIMIENTO EN PROGRESO.";
                    break;
                case "26":
                    retorna = "FECHA PDV NO VALIDA.";
                    break;
                case "27":
                    retorna = "USUARIO BLOQUEADO.";
                    break;
                case "28":
                    retorna = "PRODUCTO NO DISPONIBLE.";
                    break;
            }
            return retorna;
        }
        /// <summary>
        /// Starts with description and appends the value of every node matched by xpath, each
        /// followed by a space. Values "A" and "B" with an empty description give "A B ".
        /// </summary>
        private string GetStringValues(string description, System.Xml.XPath.XPathNavigator navigator,
       string xpath)
        {
            StringBuilder builder = new StringBuilder();
            builder.Append(description);

            System.Xml.XPath.XPathNodeIterator iterator = navigator.Select(xpath);
            while (iterator.MoveNext())
            {
                builder.Append(String.Format("{0} ",
                   iterator.Current.Value));
            }
            return builder.ToString();
        }
        /// <summary>
        /// Reserves a folio that is not yet stored: it asks the generator for a candidate, checks
        /// it in the database and saves it with fecha. Every failed pass calls the generator with
        /// true and counts a cycle, so the fourth failed lookup shows a message and returns "".
        /// comispago is not used.
        /// </summary>
        private string folio(string fecha, Decimal comispago)
        {
            string foliocode = "PSER";
            int folio1 = 0;
            int intentosfolio = 0;
            int cuentaciclos = 0;
            string folioenv;
            string existefolio;
            string folio = "";

            do
            {
                folioenv = ((PS_Folios.clsFolios)objFolios).GeneraFolio(false, foliocode, clsBaseDatos.conexionglobal.ConnectionString, 1, false);

                existefolio = funcionesbd.sBuscaFolio(folioenv);
                // A null or empty lookup means the candidate is free; a save error closes the
                // global connection and the loop tries again.
                if (existefolio == null || existefolio == "")
                {
                    try
                    {
                        funcionesbd.GurdaFolio(folioenv, fecha);
                        folio = folioenv;
                        folioprueba = folio;
                        folio1 = 1;
                    }
                    catch
                    {
                        clsBaseDatos.conexionglobal.Close();
                    }
                }

                // On success intentosfolio is still below 40, so a failed pass is what reaches the
                // cycle counting.
                if (intentosfolio >= 40 || folio1 == 0)
                {
                    // Trace: failures one, two and three raise cuentaciclos to 1, 2 and 3. The
                    // fourth failure finds it at 3 and gives up.
                    if (cuentaciclos == 3)
                    {
                        MessageBox.Show(objMensajes.RecursosDeMensajes(146, (PS_Mensajes.TipoIdiomaDortavex)PS_Mensajes.TipoIdiomaDortavex.Idioma_Spanish) + "\n" + objMensajes.RecursosDeMensajes(817, (PS_Mensajes.TipoIdiomaDortavex)PS_Mensajes.TipoIdiomaDortavex.Idioma_Spanish), objMensajes.RecursosDeMensajes(100, (PS_Mensajes.TipoIdiomaDortavex)PS_Mensajes.TipoIdiomaDortavex.Idioma_Spanish), MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return "";
                    }
                    folioenv = ((PS_Folios.clsFolios)objFolios).GeneraFolio(true, foliocode, clsBaseDatos.conexionglobal.ConnectionString, 1, false);
                    cuentaciclos++;
                    intentosfolio = 0;
                }
                else
                {
                    folioenv = ((PS_Folios.clsFolios)objFolios).GeneraFolio(false, foliocode, clsBaseDatos.conexionglobal.ConnectionString, 1, false);
                }
                intentosfolio++;
            }
            while (folio1 == 0);
            // After a successful reservation the generator is called once more with true; its
            // returned value is not used.
            if (folio.Length > 0)
            {
                folioenv = ((PS_Folios.clsFolios)objFolios).GeneraFolio(true, foliocode, clsBaseDatos.conexionglobal.ConnectionString, 1, false);
            }
            return folio;
        }
        /// <summary>
        /// Prints the receipt to the given printer. The first part holds the company header,
        /// operator, amounts with tax breakdown, references, folio and messages, followed by a cut.
        /// A second part repeats the folio line and, when there is a commission, its breakdown and
        /// a second cut.
        /// </summary>
        private void ticket(string Impresora, string Tickets, string fecha, string hora, double monto, string concepto, double comision, string ref1, string ref2, string ref3, string auto, string folio, string mensaje, string mensajelargo, double cargo)
        {
            CreaTicket ticket = new CreaTicket();
            DataTable dt;
            dt = funcionesbd.DatosEmpresa();
            string CALLE_NUMERO;
            string COLONIA;
            CALLE_NUMERO = "";
            COLONIA = "";
            ticket.impresora = Impresora;
            // Company data comes from the first row of DatosEmpresa, so that table must hold at
            // least one row.
            ticket.TextoCentro(dt.Rows[0]["NOM_EMP"].ToString());

            CALLE_NUMERO = dt.Rows[0]["EXT_EMP"].ToString();
            COLONIA = dt.Rows[0]["INT_EMP"].ToString();
            // The outside and inside numbers are added after the postal code only when present,
            // for example "C.P. 12345 # 10 # int. 3".
            if (CALLE_NUMERO.Length > 0)
            {
                CALLE_NUMERO = " # " + CALLE_NUMERO;
            }
            if (COLONIA.Length > 0)
            {
                COLONIA = " # int. " + COLONIA;
            }
            ticket.TextoCentro(dt.Rows[0]["DIR1_EMP"].ToString());
            ticket.TextoCentro("Col. " + dt.Rows[0]["COL_EMP"].ToString() + ". C.P. " + dt.Rows[0]["CP_EMP"].ToString() + CALLE_NUMERO + COLONIA);
            ticket.TextoCentro(dt.Rows[0]["COD_CD"].ToString() + ".  " + dt.Rows[0]["COD_EDO"].ToString() + ".  " + dt.Rows[0]["COD_PAIS"].ToString());
            if (dt.Rows[0]["RFC1_EMP"].ToString().Length > 0)
            {
                ticket.TextoCentro("RFC: " + dt.Rows[0]["RFC1_EMP"].ToString());
            }
            ticket.TextoCentro("");
            ticket.TextoCentro("Operador");
            ticket.TextoCentro(funcionesbd.sBuscaUsuario(cajero));
            ticket.LineasGuion();
            ticket.TextoIzquierda("No " + Tickets + " " + fecha + " " + hora);
            ticket.LineasGuion();
            ticket.EncabezadoVenta();

            ticket.AgregaArticulo("Pago Servicio", 0, 0, monto);

            ticket.TextoIzquierda(concepto);
            double iva;
            // The tax rate is stored as a percentage; 16 becomes 0.16.
            iva = Convert.ToDouble(funcionesbd.sBuscaIVA());
            iva = iva / 100;
            ticket.LineasTotales();
            // monto already includes tax, so it is split backwards: 116 at 0.16 gives a subtotal
            // of 100 and tax of 16.
            ticket.AgregaArticulo("Subtotal", 0, 0, monto / (1 + iva));
            ticket.AgregaArticulo("IVA", 0, 0, monto - monto / (1 + iva));
            ticket.AgregaArticulo("IMPORTE", 0, 0, monto);
            ticket.TextoCentro("IMPORTE TOTAL:" + monto.ToString("c"));
            ticket.LineasTotales();
            if (ref1.Length > 0)
            {
                ticket.TextoCentro("Referencia 1:");
                ticket.TextoCentro(ref1);
            }
            if (ref2.Length > 0)
            {
                ticket.TextoCentro("Referencia 2:");
                ticket.TextoCentro(ref2);
            }
            if (ref3.Length > 0)
            {
                ticket.TextoCentro("Referencia 3:");
                ticket.TextoCentro(ref3);
            }
            ticket.TextoCentro("");
            if (folio != "")
            {
                ticket.TextoCentro("Folio:");
                ticket.TextoCentro(folio);
            }
            // The service message is printed in 40-character lines; 95 characters print as lines
            // of 40, 40 and 15. Each pass advances letra1 by the chunk length until the whole text
            // is consumed.
            int letra1 = 0;
            int longitud1 = mensaje.Length;
            int final1 = 0;
            for (int letra = 0; letra < mensaje.Length; letra = letra1)
            {
                if (longitud1 > 40)
                {
                    final1 = 40;
                }
                else
                {
                    final1 = longitud1;
                }
                ticket.TextoCentro(mensaje.Substring(letra1, final1));
                letra1 = letra1 + final1;
                longitud1 = longitud1 - final1;
            }
            // The long message collected from MsgTicket/Msg is wrapped in the same 40-character
            // lines.
            letra1 = 0;
            longitud1 = mensajelargo.Length;
            final1 = 0;
            for (int letra = 0; letra < mensajelargo.Length; letra = letra1)
            {
                if (longitud1 > 40)
                {
                    final1 = 40;
                }
                else
                {
                    final1 = longitud1;
                }
                ticket.TextoCentro(mensajelargo.Substring(letra1, final1));
                letra1 = letra1 + final1;
                longitud1 = longitud1 - final1;
            }
            ticket.TextoCentro("");
        
            ticket.TextoCentro("  Servicio proporcionado por Multired");
            ticket.TextoCentro(" Global, dudas 01800 3660674");            
            // The first cut separates the customer receipt from the part that follows.
            ticket.CortaTicket();
            ticket.TextoCentro("");
            ticket.TextoIzquierda("No " + Tickets + " " + fecha + " " + hora);

            // The commission part is printed only for a nonzero commission, which
            // solicitarServicio zeroes on failed payments.
            if (comision != 0)
            {
                // The commission and the charge are added and split like the amount: 10 + 15 = 25
                // at 0.16 gives about 21.55 plus 3.45 tax.
                double totalrespaldo = comision + cargo;
                ticket.LineasTotales();               
                ticket.AgregaArticulo("Comision: M.N.  ", 0, 0, totalrespaldo / (1 + iva));
                ticket.AgregaArticulo("IVA de Comision: M.N.  ", 0, 0, totalrespaldo - totalrespaldo / (1 + iva));
                ticket.AgregaArticulo("Total Comision: M.N. ", 0, 0, totalrespaldo);
                ticket.LineasTotales();
                ticket.TextoCentro("IMPORTE TOTAL:" + totalrespaldo.ToString("c"));
                ticket.CortaTicket();
            }
        }
        /// <summary>
        /// Builds the 10-digit numeric folio sent to the service. The folio is left-padded with
        /// zeros and its last ten characters are copied in order, with any non-digit becoming 0.
        /// "PSER123" becomes "000PSER123" and then "0000000123"; longer folios keep only their last
        /// ten characters.
        /// </summary>
        private string folioEnvia(string folio)
        {
            string res = "";
            folio = folio.PadLeft(10, '0');
            for (int i = 0; i < 10; i++)
            {
                int x = 0;
                // Digits are read from the right and prepended, so the original order is kept;
                // TryParse leaves x at 0 for non-digits.
                int.TryParse(folio.Substring(folio.Length - 1 - i, 1), out x);
                res = x + res;
            }
            return res;
        }
    }
}
