// Ejemplo de 017 BrivaRex: hace lo que haría el punto de venta con ClassMulticom. Fija la dirección del
// servicio con actualizarWSUrl (UrlMulticom del .config), hace la operación pedida e imprime los campos de
// resultado. Antes: ./run.sh Multicom &   (sustituto del proveedor en 127.0.0.1:8732)
//   ./run.sh BrivaRexEjemplo <operación> [datos...]
//   recarga pv pass producto telefono folio | reverso pv pass folio | consulta pv pass folio telefono
//   saldo pv tipo | recargatae pv pass producto telefono folio | reversotae pv pass folio | saldotae pv pass
//   mac | registramac pv pass | modificamac pv pass vieja nueva | eliminamac pv pass mac
//   registramactae pv pass | modificamactae pv pass vieja nueva | eliminamactae pv pass mac
//   pago pv pass producto monto referencia folio | consultapago pv pass referencia folio | carga idEmpresa
using System;
using System.Configuration;
using BrivaRex;

namespace BrivaRexEjemplo
{
    static class Program
    {
        static void Main(string[] a)
        {
            ClassMulticom m = new ClassMulticom();
            string url = ConfigurationManager.AppSettings["UrlMulticom"];
            Console.WriteLine("actualizarWSUrl(" + url + ") = " + m.actualizarWSUrl(url));
            string fecha = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            m.MacAddress();
            switch (a.Length > 0 ? a[0] : "")
            {
                case "recarga": m.solicitarTransaccion(a[1], a[2], a[3], fecha, a[4], a[5], fecha, m.MacAdd); break;
                case "reverso": m.solicitarReverso(a[1], a[2], fecha, a[3]); break;
                case "consulta": m.solicitarProcesamintoConsulta(a[1], a[3], a[2], a[4]); break;
                case "saldo": m.solicitaSaldo(a[1], fecha, a[2], ""); break;
                case "recargatae": m.solicitarecargaMulticom(a[1], a[2], a[3], fecha, a[4], a[5], m.MacAdd); break;
                case "reversotae": m.solicitaReversaMulticom(a[1], a[2], fecha, a[3]); break;
                case "saldotae": m.solicitaSaldoMulticom(a[1], a[2]); break;
                case "mac": break;
                case "registramac": m.RegistroMacAddress(a[1], a[2], m.MacAdd); break;
                case "modificamac": m.ModificacionMacAddress(a[1], a[2], a[3], a[4]); break;
                case "eliminamac": m.EliminaMacAddress(a[1], a[2], a[3]); break;
                case "registramactae": m.registroMacAddressMulticom(a[1], a[2], m.MacAdd); break;
                case "modificamactae": m.modificaMacAddressMulticom(a[1], a[2], a[3], a[4]); break;
                case "eliminamactae": m.eliminaMacAddressMulticom(a[1], a[2], a[3]); break;
                case "pago": m.SOLICITARPAGOSERVICIO(a[1], a[2], a[3], a[4], fecha, a[5], a[6], fecha); break;
                case "consultapago": m.CONSULTARPAGOSERVICIO(a[1], a[2], a[3], a[4]); break;
                case "carga": m.Carga(ConfigurationManager.AppSettings["Empresa"], a[1]); break;
                default: Console.WriteLine("Operación no reconocida; ver el comentario de Program.cs."); return;
            }
            foreach (var campo in typeof(ClassMulticom).GetFields())
                if (campo.FieldType != typeof(System.Data.DataTable))
                    Console.WriteLine(campo.Name + " = " + campo.GetValue(m));
        }
    }
}
