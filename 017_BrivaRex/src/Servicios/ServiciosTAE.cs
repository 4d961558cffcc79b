/*
 * Client for the time-air service. Each public method names one operation and passes its arguments
 * as name/value pairs to Invoca, in the order listed. It then turns the Response element into a
 * string or into a pair of out booleans through the matching Resultado overload.
 */
namespace BrivaRex.ServiciosTAE
{
    /// <summary>Proxy del servicio propio de tiempo aire ServicioTAE (WCF, contrato IServicioTAE).</summary>
    public class ServicioTAE : ClienteSoap
    {
        /// <summary>
        /// The endpoint is read from the settings when the object is built, so a settings change
        /// does not reach an instance that already exists. The prefix makes the SOAPAction the
        /// contract path followed by the operation name.
        /// </summary>
        public ServicioTAE() : base(Properties.Settings.Default.BrivaRex_ServiciosTAE_ServicioTAE, "http://tempuri.org/IServicioTAE/") { }

        public string Empresas(string idEmpresa)
        {
            return Resultado(Invoca("Empresas", "idEmpresa", idEmpresa), "Empresas");
        }

        public string RecargaMulticom(string usuario, string password, string idmonto, string fecha, string telefono, string numTransaccion, string mac)
        {
            // Null arguments are left out of the request rather than sent empty, so a null mac
            // produces no mac element.
            return Resultado(Invoca("RecargaMulticom", "usuario", usuario, "password", password, "idmonto", idmonto, "fecha", fecha, "telefono", telefono, "numTransaccion", numTransaccion, "mac", mac), "RecargaMulticom");
        }

        public string ReversoMulticom(string usuario, string password, string fecha, string numTransaccion)
        {
            return Resultado(Invoca("ReversoMulticom", "usuario", usuario, "password", password, "fecha", fecha, "numTransaccion", numTransaccion), "ReversoMulticom");
        }

        public string solicitaSaldoMulticom(string usuario, string password)
        {
            return Resultado(Invoca("solicitaSaldoMulticom", "usuario", usuario, "password", password), "solicitaSaldoMulticom");
        }

        /// <summary>
        /// The second out value tells whether the response carried a result at all. When it is
        /// false, the first one is false too.
        /// </summary>
        public void RegistroMacAddressMulticom(string usuario, string password, string mac, out bool RegistroMacAddressMulticomResult, out bool RegistroMacAddressMulticomResultSpecified)
        {
            Resultado(Invoca("RegistroMacAddressMulticom", "usuario", usuario, "password", password, "mac", mac), "RegistroMacAddressMulticom", out RegistroMacAddressMulticomResult, out RegistroMacAddressMulticomResultSpecified);
        }

        public void EliminarAddressMulticom(string usuario, string password, string mac, out bool EliminarAddressMulticomResult, out bool EliminarAddressMulticomResultSpecified)
        {
            Resultado(Invoca("EliminarAddressMulticom", "usuario", usuario, "password", password, "mac", mac), "EliminarAddressMulticom", out EliminarAddressMulticomResult, out EliminarAddressMulticomResultSpecified);
        }

        public void ModificaAddressMulticom(string usuario, string password, string macVieja, string macNueva, out bool ModificaAddressMulticomResult, out bool ModificaAddressMulticomResultSpecified)
        {
            Resultado(Invoca("ModificaAddressMulticom", "usuario", usuario, "password", password, "macVieja", macVieja, "macNueva", macNueva), "ModificaAddressMulticom", out ModificaAddressMulticomResult, out ModificaAddressMulticomResultSpecified);
        }

        public void GuardaMovimiento(string folio, string fechahora, int idCarrier, bool idCarrierSpecified, string idProducto, string codRespuesta, string respuestaExitosa, string telefono, string autorizacion, decimal monto, bool montoSpecified, int tipo, bool tipoSpecified, short caja, bool cajaSpecified, int idProveedor, bool idProveedorSpecified, string usuario, out bool GuardaMovimientoResult, out bool GuardaMovimientoResultSpecified)
        {
            // Each value-type argument is sent only when its Specified flag is true. Otherwise
            // null is passed and Invoca leaves the element out, so cajaSpecified false means no
            // caja element. Numbers go out in invariant culture, so a monto of 150.5m becomes
            // 150.5.
            Resultado(Invoca("GuardaMovimiento", "folio", folio, "fechahora", fechahora, "idCarrier", idCarrierSpecified ? (object)idCarrier : null, "idProducto", idProducto,
                "codRespuesta", codRespuesta, "respuestaExitosa", respuestaExitosa, "telefono", telefono, "autorizacion", autorizacion, "monto", montoSpecified ? (object)monto : null,
                "tipo", tipoSpecified ? (object)tipo : null, "caja", cajaSpecified ? (object)caja : null, "idProveedor", idProveedorSpecified ? (object)idProveedor : null, "usuario", usuario),
                "GuardaMovimiento", out GuardaMovimientoResult, out GuardaMovimientoResultSpecified);
        }
    }
}
