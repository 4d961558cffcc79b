/*
 * Exposes electronic-invoice operations to COM clients and forwards each one to a remote service.
 * The operations are pre-validation of a CFDi request, stamping, cancellation by two schemes,
 * fetching a printable version, re-sending by e-mail, status queries and answers to pending
 * cancellation requests. Every service method follows one path: build a new
 * ServiciosElectronicClient, wrap the caller's data in an OperationRequest, call
 * Channel.InvokeProcess once, and branch on the runtime type of the returned Result. The
 * OperationRequest's OperationHeader carries the action, the current local time, the user, the
 * encoded password and a version number. The methods report failure in different ways: some return
 * false with an ErrorResponse or a message, one returns null, and the OperationResult-returning
 * ones let exceptions reach the caller. GenerarSello works locally and keeps one static signer
 * plus a static key string shared by all instances.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.Contracts;
using System.Runtime.InteropServices;
using WcfContrib.Client;
using LansaNix.Framework.CFDi.Business.Entity.Contract;
using LansaNix.Framework.CFDi.Business.Entity.Contract.Services;
using LansaNix.Framework.CFDi.Engine.Client;
using LansaNix.Framework.CFDi.Engine.Interfaces;
using PS_Factura_Common.Crypto;

namespace LansaNix.Framework.CFDi.Engine
{    
    /// <summary>
    /// The fixed Guid and ProgId are the identity COM clients use to create this class, and
    /// AutoDispatch with ComDefaultInterface exposes its members for late binding through ICFDi;
    /// clients that create it by the current values will not find it if either changes.
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDispatch)]
    [Guid("dad3cbbb-3075-49a0-9bd9-a16e622ce030")]
    [ProgId("LansaNix.CFdi.Generacion")]
    [ComVisible(true)]
    [ComDefaultInterface(typeof(ICFDi))]
    public sealed class CFDi: ICFDi
    {
        #region ICFDi Members
      
       /// <summary>
       /// Obsoleto usar GenerarPrefacturaV3
       /// este metodo acepta un objeto de la version 1.0.0.0
       /// </summary>
        [Obsolete("Usar GenerarPrefacturaV3", true)]
        [ComVisible(true)]
        public bool GenerarPrefactura(CFDiRequest request,string user, string passwordEncoded, 
                                        out OperationResult resultado)
        {
            // Obsolete with true makes C# code that calls this method fail to compile, while COM
            // callers going through the dispatch interface are not affected by the attribute; a
            // new client is built on every call, so no channel state is shared between calls.
            ServiciosElectronicClient     client          = new ServiciosElectronicClient();
            // Header Version 1 goes with the CFDiRequest payload; the V2 and V3 methods send the
            // same ValidarCFDi action with Version 2 and 3 for their own request types.
            OperationRequest         operationRequest     = new OperationRequest
            {  
                DataOperation   = new OperationHeader { Action          = Operacion.ValidarCFDi,
                                                        DateOperation   = DateTime.Now,
                                                        PasswordEncoded = passwordEncoded,
                                                        UserName        = user,
                                                        Version         = 1
                                                      },
                                                      RequestData   = request
            };


            OperationResponse    operationResponse;
            ErrorResponse   errorResponse;
            

            try
            {
                // The answer is classified only by the runtime type of Result: ErrorResponse gives
                // false, CFDiResponse gives true, and anything else, including a null Result, is
                // turned into an exception.
                operationResponse = client.Channel.InvokeProcess(operationRequest);
                if (operationResponse.Result is ErrorResponse)
                {
                    resultado = operationResponse.Result;
                    return false;
                }
                else if (operationResponse.Result is CFDiResponse)
                {
                    resultado = operationResponse.Result;
                    return true;
                }
                else
                {
                    // This throw is caught by the catch below, so the caller never sees it; it
                    // surfaces as an ErrorResponse whose Mensaje names the unexpected type or says
                    // "Null Data".
                    throw new Exception("Error se obtuvo respuesta inesperada:" + (operationResponse.Result != null ? operationResponse.Result.GetType().FullName : "Null Data"));
                }

            }
            catch (Exception ex)
            {
                // Every exception is flattened into the single code CFDi-9999 carrying only the
                // exception message, and the exception type is not kept; this covers transport
                // failures, a null response and the throw above.
                errorResponse   = new ErrorResponse
                                      {
                                          ErrorID   = "CFDi-9999",
                                          Mensaje   = ex.Message
                                      };
                resultado       = errorResponse;
                return false;
            }
        }


       /// <summary>
       /// Obsoleto usar GenerarPrefacturaV3
       /// este metodo soporta un request de la version 2.0.0.0
       /// </summary>
        [Obsolete("Usar GenerarPrefacturaV3", false)]
       [ComVisible(true)]
       public bool GenerarPrefacturaV2(CFDiRequestV2 request, string user, string passwordEncoded,
                                    out OperationResult resultado)
       {
           // Same flow as GenerarPrefactura, but Obsolete with false only gives C# callers a
           // warning; header Version 2 accompanies the CFDiRequestV2 payload.
           ServiciosElectronicClient client = new ServiciosElectronicClient();
           OperationRequest operationRequest = new OperationRequest
           {
               DataOperation = new OperationHeader
               {
                   Action = Operacion.ValidarCFDi,
                   DateOperation = DateTime.Now,
                   PasswordEncoded = passwordEncoded,
                   UserName = user,
                   Version = 2
               },
               RequestData = request
           };


           OperationResponse operationResponse;
           ErrorResponse errorResponse;


           try
           {
               // Success still requires a CFDiResponse, the same type the version 1 method
               // expects, so callers handle the result the same way whatever request version they
               // send.
               operationResponse = client.Channel.InvokeProcess(operationRequest);
               if (operationResponse.Result is ErrorResponse)
               {
                   resultado = operationResponse.Result;
                   return false;
               }
               else if (operationResponse.Result is CFDiResponse)
               {
                   resultado = operationResponse.Result;
                   return true;
               }
               else
               {
                   throw new Exception("Error se obtuvo respuesta inesperada:" + (operationResponse.Result != null ? operationResponse.Result.GetType().FullName : "Null Data"));
               }
           }
           catch (Exception ex)
           {
               errorResponse = new ErrorResponse
               {
                   ErrorID = "CFDi-9999",
                   Mensaje = ex.Message
               };
               resultado = errorResponse;
               return false;
           }
       }

       /// <summary>
       /// Soporta CFDi Version 4.0 y 3.3
       /// </summary>
       [ComVisible(true)]
       public bool GenerarPrefacturaV3(CFDiRequestV3 request, string user, string passwordEncoded,
                                    out OperationResult resultado)
       {
           // Not marked Obsolete; this is the pre-validation path that sends header Version 3 with
           // a CFDiRequestV3 payload.
           ServiciosElectronicClient client = new ServiciosElectronicClient();
           OperationRequest operationRequest = new OperationRequest
           {
               DataOperation = new OperationHeader
               {
                   Action = Operacion.ValidarCFDi,
                   DateOperation = DateTime.Now,
                   PasswordEncoded = passwordEncoded,
                   UserName = user,
                   Version = 3
               },
               RequestData = request
           };


           OperationResponse operationResponse;
           ErrorResponse errorResponse;


           try
           {
               // On true the caller must cast resultado to CFDiResponse; on false it is an
               // ErrorResponse, either sent by the service or built locally with CFDi-9999.
               operationResponse = client.Channel.InvokeProcess(operationRequest);
               if (operationResponse.Result is ErrorResponse)
               {
                   resultado = operationResponse.Result;
                   return false;
               }
               else if (operationResponse.Result is CFDiResponse)
               {
                   resultado = operationResponse.Result;
                   return true;
               }
               else
               {
                   throw new Exception("Error se obtuvo respuesta inesperada:" + (operationResponse.Result != null ? operationResponse.Result.GetType().FullName : "Null Data"));
               }
           }
           catch (Exception ex)
           {
               errorResponse = new ErrorResponse
               {
                   ErrorID = "CFDi-9999",
                   Mensaje = ex.Message
               };
               resultado = errorResponse;
               return false;
           }
       }

       /// <summary>
       /// Key of the signer held in PKISigner.InstanceSigner, made of certificate, key and password
       /// joined with "|"; being static, it is shared by every CFDi instance in the process.
       /// Example: "C1", "K1", "P1" gives "C1|K1|P1".
       /// </summary>
       private static string datosSignerCompartido;

       /// <summary>
       /// Genera un sello valido,
       /// los datos se reciben en base 64.
       /// </summary>
       /// <param name="cadenaOriginal">Cadena Original en Version 3.3 o 4.0</param>
       /// <param name="certificateB64">Certicado DER en Base64</param>
       /// <param name="privateKeyB64">LLave Privada en Formato Der Convertida a Base64</param>
       /// <param name="passwordPrivateKeyB64">Contraseña de la llave en Base64</param>
       /// <returns>Sello Generado</returns>
       [ComVisible(true)]
       public string GenerarSello(string cadenaOriginal, string certificateB64, string privateKeyB64, string passwordPrivateKeyB64)
       {
           // Initial value only; every path that returns assigns a seal, or the method leaves
           // through an exception.
           string sello = string.Empty;
           try
           {
               // If a shared signer already exists but was not created here, datosSignerCompartido
               // is still null, no comparison below can match, and each call then builds its own
               // signer.
               if (PKISigner.InstanceSigner == null)
               {
                   // Only the first call creates the shared signer; once it exists, later calls
                   // reuse it only when their certificate, key and password match the ones it was
                   // created with.
                   PKISigner.GenerateInstance(certificateB64, privateKeyB64, passwordPrivateKeyB64, true);
                   // The key is recorded only after GenerateInstance returns; if that call throws,
                   // the key stays unset and the catch signs with a one-off signer.
                   datosSignerCompartido = certificateB64 + "|" + privateKeyB64 + "|" + passwordPrivateKeyB64;
               }
               // Worked case: a first call with C1/K1/P1 creates the shared signer and uses it. A
               // later call with C2/K2/P2 gives a different key, so a fresh PKISigner signs that
               // one string and is then dropped. The shared signer stays bound to C1/K1/P1.
               sello = datosSignerCompartido == certificateB64 + "|" + privateKeyB64 + "|" + passwordPrivateKeyB64
                   ? PKISigner.InstanceSigner.GenerateSeal(cadenaOriginal)
                   : new PKISigner(certificateB64, privateKeyB64, passwordPrivateKeyB64, true).GenerateSeal(cadenaOriginal);
           }
           catch
           {
               // Any failure above, including one from the shared signer, is retried once with a
               // signer built only for these inputs; the retry sits outside any try, so a second
               // failure propagates to the caller.
               var signerCurrent = new PKISigner(certificateB64, privateKeyB64, passwordPrivateKeyB64, true);
               sello = signerCurrent.GenerateSeal(cadenaOriginal);
           }
           return sello;
       }
       #endregion


       #region ICFDi Members


       /// <summary>
       /// Stamping request: action Timbrar with header Version 1; only a CFDiTimbradoResponse
       /// counts as success, and failures map to CFDi-9999 as in the pre-validation methods.
       /// </summary>
       [ComVisible(true)]
       public bool GenerarFactura(CFDiTimbradoRequest request, string user, string passwordEncoded,
                                        out OperationResult resultado)
       {
           ServiciosElectronicClient client = new ServiciosElectronicClient();
           OperationRequest operationRequest = new OperationRequest
           {
               DataOperation = new OperationHeader
               {
                   Action = Operacion.Timbrar,
                   DateOperation = DateTime.Now,
                   PasswordEncoded = passwordEncoded,
                   UserName = user,
                   Version = 1
               },
               RequestData = request
           };

           OperationResponse operationResponse;
           ErrorResponse errorResponse;
           try
           {
               // A CFDiResponse does not count as success here; it falls to the unexpected-type
               // branch and ends as a CFDi-9999 error.
               operationResponse = client.Channel.InvokeProcess(operationRequest);
               if (operationResponse.Result is ErrorResponse)
               {
                   resultado = operationResponse.Result;
                   return false;
               }
               else if (operationResponse.Result is CFDiTimbradoResponse)
               {
                   resultado = operationResponse.Result;
                   return true;
               }
               else
               {
                   throw new Exception("Error se obtuvo respuesta inesperada:" + (operationResponse.Result != null ? operationResponse.Result.GetType().FullName : "Null Data"));
               }
           }
           catch (Exception ex)
           {
               errorResponse = new ErrorResponse
               {
                   ErrorID = "CFDi-9999",
                   Mensaje = ex.Message
               };
               resultado = errorResponse;
               return false;
           }
       }
       #endregion

       #region ICFDi Members

       /// <summary>
       /// Permite realizar la cancelacion de una factura previamente timbrada
       /// En caso de exito regresa TRUE y en el parametro de error un valor vacio
       /// en caso contrario devuelve un FALSE y en el parametro de error los detalles del error.
       /// </summary>
       /// <param name="user">Usuario</param>
       /// <param name="passwordEncoded">Password en Base64</param>
       /// <param name="rfcemisor">Fiscal Id del Emisor asociado al CFDi</param>
       /// <param name="folioFactura">Folio del comprobante a cancelar</param>
       /// <param name="comprobanteId">GUID del comprobante timbrado en base64</param>
       /// <param name="error">Descripcion de la falla si ocurre algun error</param>
       [ComVisible(true)]
       public bool CancelarFactura(string user, string passwordEncoded,string rfcemisor, 
                                string comprobanteId, string folioFactura, 
                                out string error)
       {
           // Legacy cancellation through a CFDiExtraRequest with header Version 1; Data is sent
           // empty, and the comprobante is identified by ComprobanteID, folio and RFC.
           ServiciosElectronicClient    client          = new ServiciosElectronicClient();
           // new Guid(comprobanteId) runs while the request is built, before the try, so a
           // malformed or null id throws straight out of the method instead of being reported
           // through error.
           OperationRequest             operationRequest = new OperationRequest
                                           { 
                                               DataOperation = new OperationHeader 
                                                                   { Action            = Operacion.Cancelar,
                                                                     DateOperation     = DateTime.Now,
                                                                     PasswordEncoded   = passwordEncoded,
                                                                     UserName          = user,
                                                                     Version           = 1
                                                                   },
                                               RequestData = new CFDiExtraRequest
                                                                   {
                                                                       ComprobanteID     = new Guid(comprobanteId),
                                                                       FolioComprobante  = folioFactura,
                                                                       RFCEmisor         = rfcemisor,
                                                                       Data              = string.Empty
                                                                   }
                                           };


           OperationResponse operationResponse;
           ErrorResponse     errorResponse;
           CFDiExtraResponse extraResponse;

           // Default text; every branch below overwrites it before returning.
           error = "Error inesperado";
           try
           {
               operationResponse = client.Channel.InvokeProcess(operationRequest);
               if (operationResponse.Result is ErrorResponse)
               {
                   // Service-side errors reach the caller as ErrorID and Mensaje separated by a
                   // space, e.g. ErrorID "E1" and Mensaje "x" give "E1 x".
                   errorResponse = (ErrorResponse)operationResponse.Result;
                   error = errorResponse.ErrorID + " " + errorResponse.Mensaje;
                   return false;
               }
               else if (operationResponse.Result is CFDiExtraResponse)
               {
                   // The returned bool comes from EstatusOperacion, not from the response type;
                   // Data is copied into error even when the status is true, so on success error
                   // holds whatever text the service put there.
                   extraResponse = (CFDiExtraResponse)operationResponse.Result;
                   error = extraResponse.Data;
                   return extraResponse.EstatusOperacion;
               }
               else
               {
                   // GetType is called on Result, so a null Result throws here and the catch
                   // returns the exception message instead.
                   error = "Se recibio una respuesta inesperada: " + operationResponse.Result.GetType().FullName;
                   return false;
               }
           }
           catch (Exception ex)
           {
               error = ex.Message;
               return false;
           }
       }


       /// <summary>
       /// Fetches the printable version with action ObtenerVersionImpresa; Data carries the
       /// document-type name from TipoDeDocumentos.Factura.ToString(), which is the enum member
       /// name "Factura".
       /// </summary>
       [ComVisible(true)]
       public byte[] GenerarVersionImpresa(string user, string passwordEncoded, string rfcemisor,
                                string comprobanteId, string folioFactura, out string errorReturn)
       {
           ServiciosElectronicClient client = new ServiciosElectronicClient();
           OperationRequest operationRequest = new OperationRequest
           {
               DataOperation = new OperationHeader
                                   {
                                       Action = Operacion.ObtenerVersionImpresa,
                                       DateOperation = DateTime.Now,
                                       PasswordEncoded = passwordEncoded,
                                       UserName = user,
                                       Version = 1
                                   },
               RequestData = new CFDiExtraRequest
                                 {
                                     ComprobanteID = new Guid(comprobanteId),
                                     Data = TipoDeDocumentos.Factura.ToString(),
                                     RFCEmisor = rfcemisor,
                                     FolioComprobante = folioFactura
                                 }
           };


           OperationResponse operationResponse;
           ErrorResponse errorResponse;
           CFDiExtraResponse extraResponse;

           try
           {
               // An ErrorResponse is thrown as ApplicationException and caught immediately below,
               // so it ends as errorReturn "ErrorID Mensaje" and a null array.
               operationResponse = client.Channel.InvokeProcess(operationRequest);
               if (operationResponse.Result is ErrorResponse)
               {
                   errorResponse = (ErrorResponse)operationResponse.Result;
                   throw new ApplicationException(errorResponse.ErrorID + " " + errorResponse.Mensaje);
               }
               else if (operationResponse.Result is CFDiExtraResponse)
               {
                   extraResponse = (CFDiExtraResponse)operationResponse.Result;
                   // A true status means Data holds the file as Base64, decoded here to raw bytes;
                   // a false status means Data holds the error text. Malformed Base64 makes
                   // FromBase64String throw a FormatException, which the catch turns into a null
                   // return.
                   if(extraResponse.EstatusOperacion)
                   {
                       errorReturn = string.Empty;
                       return Convert.FromBase64String(extraResponse.Data);
                   }
                   errorReturn = extraResponse.Data;
                    return null;
               }
               else
               {
                   errorReturn = "Se recibio una respuesta inesperada: " + operationResponse.Result.GetType().FullName;
                   return null;
               }
           }
           catch (Exception ex)
           {
               // Callers detect failure by the null return; errorReturn is empty only on success.
               errorReturn = ex.Message;
               return null;
           }
       }

       /// <summary>
       /// Re-sends a comprobante to the address in email, which travels in the request's Data
       /// field; the bool is the only outcome, because service errors and exceptions all collapse
       /// to false and their details are discarded.
       /// </summary>
       [ComVisible(true)]
       public bool ReenviarFactura(string user, string passwordEncoded, string rfcEmisor, 
                                    string comprobanteId, string folioFactura, 
                                    string email)
       {
           ServiciosElectronicClient client = new ServiciosElectronicClient();
           OperationRequest operationRequest = new OperationRequest
           {
               DataOperation = new OperationHeader
                                   {
                                       Action = Operacion.ReenviarComprobanteElectronicos,
                                       DateOperation = DateTime.Now,
                                       PasswordEncoded = passwordEncoded,
                                       UserName = user,
                                       Version = 1
                                   },
               RequestData = new CFDiExtraRequest
                                 {
                                     ComprobanteID = new Guid(comprobanteId),
                                     Data = email,
                                     RFCEmisor = rfcEmisor,
                                     FolioComprobante = folioFactura
                                 }
           };


           OperationResponse operationResponse;
           ErrorResponse errorResponse;
           CFDiExtraResponse extraResponse;

           try
           {
               operationResponse = client.Channel.InvokeProcess(operationRequest);
               if (operationResponse.Result is ErrorResponse)
               {
                   errorResponse = (ErrorResponse)operationResponse.Result;
                   // The thrown ApplicationException is caught right below and turned into false,
                   // so its message never leaves the method.
                   throw new ApplicationException(errorResponse.ErrorID + " " + errorResponse.Mensaje);
               }
               else if (operationResponse.Result is CFDiExtraResponse)
               {
                   extraResponse = (CFDiExtraResponse)operationResponse.Result;
                   // Only EstatusOperacion decides the result; any text in the response's Data is
                   // ignored.
                   return extraResponse.EstatusOperacion;
               }
               else
               {
                   return false;
               }
           }
           catch (Exception)
           {
               return false;
           }

       }

       /// <summary>
       /// Nuevo metodo de cancelacion
       /// </summary>
       [ComVisible(true)]
       public OperationResult CancelarFactura(string user, string passwordEncoded, string rfcemisor,
                                    string comprobanteId, string folioFactura, 
                                    string passwordPFx, byte[] pfx)
       {
           // New-scheme cancellation overload: header Version 2 and a CFDiCancelacionRequest with
           // the PFX bytes, its password and a one-element UUID list built from comprobanteId.
           // Unlike the string overload, it returns the service's result object and lets
           // exceptions propagate.
           ServiciosElectronicClient client = new ServiciosElectronicClient();
           OperationRequest operationRequest = new OperationRequest
           {
               DataOperation = new OperationHeader
               {
                   Action = Operacion.Cancelar,
                   DateOperation = DateTime.Now,
                   PasswordEncoded = passwordEncoded,
                   UserName = user,
                   Version = 2
               },
               RequestData = new CFDiCancelacionRequest
               {
                   PasswordPFX = passwordPFx,
                   PFX = pfx,
                   RFC = rfcemisor,
                   UUIDs = new List<Guid>(new[] { new Guid(comprobanteId) })
               }
           };


           OperationResult resultado;
           OperationResponse operationResponse;
           ErrorResponse errorResponse;
           CFDiCancelacionResponse cancelacionResponse;


           try
           {
               // ErrorResponse and CFDiCancelacionResponse are both returned as OperationResult,
               // so callers must check the runtime type to tell success from failure.
               operationResponse = client.Channel.InvokeProcess(operationRequest);
               if (operationResponse.Result is ErrorResponse)
               {
                   errorResponse = (ErrorResponse)operationResponse.Result;
                   resultado = errorResponse;
               }
               else if (operationResponse.Result is CFDiCancelacionResponse)
               {
                   cancelacionResponse = (CFDiCancelacionResponse)operationResponse.Result;
                   resultado = cancelacionResponse;
               }
               else
               {
                   throw new Exception("Se obtuvo un tipo de resultado inesperado contacte a soporte");
               }
           }
           catch (Exception ex)
           {
               // Rethrows, so transport failures and the unexpected-type exception reach the COM
               // caller as errors rather than as a result object.
               throw ex;
           }

           return resultado;
       }

       [ComVisible(true)]
       public OperationResult ConsultarEstatusComprobante(string user, string passwordEncoded, string rfcemisor,
                                    string comprobanteId, byte[] certificado, byte[] archivoKey, string contrasenya)
       {
           // Status query for a comprobante pending cancellation, header Version 3; certificado
           // goes in CERT, archivoKey in PFX, and contrasenya is sent as its password.
           ServiciosElectronicClient client = new ServiciosElectronicClient();
           // UUIDRespuestas is given one empty string, one entry for the single UUID, because a
           // status query sends no answer.
           OperationRequest operationRequest = new OperationRequest
           {
               DataOperation = new OperationHeader
               {
                   Action = Operacion.ConsultarEstatusComprobantePendientePorCancelar,
                   DateOperation = DateTime.Now,
                   PasswordEncoded = passwordEncoded,
                   UserName = user,
                   Version = 3
               },
               RequestData = new CFDiCancelacionNuevoEsquemaRequest
               {
                   RFC = rfcemisor,
                   UUIDs = new List<Guid>(new[] { new Guid(comprobanteId) }),
                   UUIDRespuestas = new List<string>(new[] { string.Empty }),
                   CERT = certificado,
                   PFX = archivoKey,
                   PasswordPFX = contrasenya
               }
           };
           OperationResult resultado;
           OperationResponse operationResponse;
           ErrorResponse errorResponse;
           CFDiCancelacionResponse cancelacionResponse;

           try
           {
               // Result mapping is the same as in the PFX overload of CancelarFactura:
               // ErrorResponse or CFDiCancelacionResponse returned, anything else thrown.
               operationResponse = client.Channel.InvokeProcess(operationRequest);
               if (operationResponse.Result is ErrorResponse)
               {
                   errorResponse = (ErrorResponse)operationResponse.Result;
                   resultado = errorResponse;
               }
               else if (operationResponse.Result is CFDiCancelacionResponse)
               {
                   cancelacionResponse = (CFDiCancelacionResponse)operationResponse.Result;
                   resultado = cancelacionResponse;
               }
               else
               {
                   throw new Exception("Se obtuvo un tipo de resultado inesperado contacte a soporte");
               }
           }
           catch (Exception ex)
           {
               throw ex;
           }

           return resultado;
       }

       [ComVisible(true)]
       public OperationResult ConsultarPeticionesPendientes(string user, string passwordEncoded, string rfcemisor)
       {
           // Lists pending cancellation requests for rfcemisor alone; no certificate, key or
           // password is sent, and the UUID list is empty.
           ServiciosElectronicClient client = new ServiciosElectronicClient();
           OperationRequest operationRequest = new OperationRequest
           {
               DataOperation = new OperationHeader
               {
                   Action = Operacion.PeticionCancelacionCFDiPendiente,
                   DateOperation = DateTime.Now,
                   PasswordEncoded = passwordEncoded,
                   UserName = user,
                   Version = 3
               },
               RequestData = new CFDiCancelacionRequest
               {
                   PasswordPFX = null,
                   PFX = null,
                   RFC = rfcemisor,
                   UUIDs = new List<Guid>()
               }
           };
           OperationResult resultado;
           OperationResponse operationResponse;
           ErrorResponse errorResponse;
           CFDiCancelacionResponse cancelacionResponse;


           try
           {
               operationResponse = client.Channel.InvokeProcess(operationRequest);
               if (operationResponse.Result is ErrorResponse)
               {
                   errorResponse = (ErrorResponse)operationResponse.Result;
                   resultado = errorResponse;
               }
               else if (operationResponse.Result is CFDiCancelacionResponse)
               {
                   cancelacionResponse = (CFDiCancelacionResponse)operationResponse.Result;
                   resultado = cancelacionResponse;
               }
               else
               {
                   throw new Exception("Se obtuvo un tipo de resultado inesperado contacte a soporte");
               }
           }
           catch (Exception ex)
           {
               throw ex;
           }

           return resultado;

       }

       [ComVisible(true)]
       public OperationResult ResponderSolicitudCancelacion(string user, string passwordEncoded, string rfcEmisor, List<Guid> uuids,
                                                            List<string> respuestas, byte[] cer, byte[] pfx, string passwordPFx)
       {
           // Sends the issuer's answers to pending cancellation requests with header Version 3;
           // uuids and respuestas are forwarded as given, with no check here that they are
           // non-null or of equal length.
           ServiciosElectronicClient client = new ServiciosElectronicClient();
           OperationRequest operationRequest = new OperationRequest
           {
               DataOperation = new OperationHeader
               {
                   Action = Operacion.ResponderPeticionPendienteCancelacionCFDi,
                   DateOperation = DateTime.Now,
                   PasswordEncoded = passwordEncoded,
                   UserName = user,
                   Version = 3
               },
               RequestData = new CFDiCancelacionNuevoEsquemaRequest
               {
                   RFC = rfcEmisor,
                   UUIDs = uuids,
                   UUIDRespuestas = respuestas,
                   CERT = cer,
                   PFX = pfx,
                   PasswordPFX = passwordPFx
               }
           };
           OperationResult resultado;
           OperationResponse operationResponse;
           ErrorResponse errorResponse;
           CFDiCancelacionResponse cancelacionResponse;

           try
           {
               // Same mapping as the other cancellation methods: an ErrorResponse or
               // CFDiCancelacionResponse is returned, and any other type or exception is thrown to
               // the caller.
               operationResponse = client.Channel.InvokeProcess(operationRequest);
               if (operationResponse.Result is ErrorResponse)
               {
                   errorResponse = (ErrorResponse)operationResponse.Result;
                   resultado = errorResponse;
               }
               else if (operationResponse.Result is CFDiCancelacionResponse)
               {
                   cancelacionResponse = (CFDiCancelacionResponse)operationResponse.Result;
                   resultado = cancelacionResponse;
               }
               else
               {
                   throw new Exception("Se obtuvo un tipo de resultado inesperado contacte a soporte");
               }
           }
           catch (Exception ex)
           {
               throw ex;
           }

           return resultado;
       }
       #endregion
    }
}
