/*
 * Wraps a SOAP web service and the bytes it moves. AC_Service sends each call through
 * SoapHttpClientProtocol.Invoke to the address read from the application settings. TransferFile
 * reads or writes a whole local file under a folder, and the CompletedEventArgs classes carry only
 * the error, cancel flag and user state of an asynchronous call. A file read with ReadBinaryFile
 * can be passed to UploadFile, and bytes from DownloadFile can be saved with WriteBinaryFile.
 */
namespace BribeVio.Tranferencia {
    using System;
    using System.ComponentModel;
    using System.Web.Services;
    using System.Web.Services.Protocols;

    // Proxy del servicio web de transferencia de la AC (referencia web),
    // según sus llamadas: la dirección sale del ajuste BribeVio_Tranferencia_AC_Service.
    [WebServiceBinding(Name = "AC_ServiceSoap", Namespace = "http://tempuri.org/")]
    public class AC_Service : SoapHttpClientProtocol {

        public AC_Service() {
            // The URL is copied once at construction, so changing the setting afterwards does not
            // affect an existing instance, although its Url can still be set directly.
            this.Url = global::BribeVio.Properties.Settings.Default.BribeVio_Tranferencia_AC_Service;
        }

        [SoapDocumentMethod("http://tempuri.org/DarClick", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/",
            Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string DarClick() {
            // Invoke blocks until the response arrives and returns the response values in order,
            // so element 0 is the method's return value. A SOAP fault comes back as an exception,
            // not as a result.
            object[] results = this.Invoke("DarClick", new object[0]);
            return ((string)(results[0]));
        }

        [SoapDocumentMethod("http://tempuri.org/UploadFile", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/",
            Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string UploadFile([System.Xml.Serialization.XmlElementAttribute(DataType = "base64Binary")] byte[] f, string fileName) {
            // The byte array travels base64-encoded inside the XML request, so the message is
            // about a third larger than the file itself.
            object[] results = this.Invoke("UploadFile", new object[] { f, fileName });
            return ((string)(results[0]));
        }

        [SoapDocumentMethod("http://tempuri.org/DownloadFile", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/",
            Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType = "base64Binary")]
        public byte[] DownloadFile(string fileName) {
            // The serializer decodes the reply's base64 element back into the byte array returned
            // here.
            object[] results = this.Invoke("DownloadFile", new object[] { fileName });
            return ((byte[])(results[0]));
        }
    }

    // Segundo proxy de transferencia de archivos: lee y escribe los archivos que van y vienen del servicio.
    public class TransferFile {
        public byte[] ReadBinaryFile(string carpeta, string nombre) {
            // Reads the whole file into memory at once. A missing file or folder throws rather
            // than returning null.
            return System.IO.File.ReadAllBytes(System.IO.Path.Combine(carpeta, nombre));
        }

        public void WriteBinaryFile(byte[] datos, string carpeta, string nombre) {
            // Creates the file, or overwrites it if it already exists.
            System.IO.File.WriteAllBytes(System.IO.Path.Combine(carpeta, nombre), datos);
        }
    }

    public class DarClickCompletedEventArgs : AsyncCompletedEventArgs {
        internal DarClickCompletedEventArgs(Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { }
    }

    public class DP_RegistraNombrePAQ_ACCompletedEventArgs : AsyncCompletedEventArgs {
        internal DP_RegistraNombrePAQ_ACCompletedEventArgs(Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { }
    }

    public class DownloadFileCompletedEventArgs : AsyncCompletedEventArgs {
        internal DownloadFileCompletedEventArgs(Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { }
    }

    public class Robot_RegistraClientePublico_ACCompletedEventArgs : AsyncCompletedEventArgs {
        internal Robot_RegistraClientePublico_ACCompletedEventArgs(Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { }
    }

    public class Robot_RegistroSucursalCompletedEventArgs : AsyncCompletedEventArgs {
        internal Robot_RegistroSucursalCompletedEventArgs(Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { }
    }

    public class UploadFileCompletedEventArgs : AsyncCompletedEventArgs {
        internal UploadFileCompletedEventArgs(Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { }
    }

    public class pathserverCompletedEventArgs : AsyncCompletedEventArgs {
        internal pathserverCompletedEventArgs(Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { }
    }
}
