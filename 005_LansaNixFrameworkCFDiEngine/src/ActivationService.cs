/*
 * Declares the COM contracts for licence activation: a late-bound dispatch interface taking
 * serial, credentials, RFC, branch and time zone, returning success plus an OperationResult, and
 * an import of the standard IObjectSafety interface through which hosts query and set safety
 * options.
 */
namespace LansaNix.Framework.CFDi.Engine
{
    using System;
    using System.Net.Sockets;
    using System.Runtime.InteropServices;
    using System.Security.Cryptography;

    using Microsoft.Win32;

    using LansaNix.Framework.CFDi.Business.Entity.Contract;

    [ComVisible(true)]
    [Guid("7c6f0d78-4a63-4495-9ce6-6f25da6fdcca")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IActivationService
    {
        bool ActivarLicencia(string serialNumber, string userName, string password, string RFC, string codigoSucursal, string nombreSucursal, string zonaHoraria, out OperationResult resultado);
    }

    [ComImport]
    [Guid("CB5BDC81-93C1-11cf-8F20-00805F2CD064")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    internal interface IObjectSafety
    {
        [PreserveSig]
        int GetInterfaceSafetyOptions(ref Guid riid, out int pdwSupportedOptions, out int
        pdwEnabledOptions);
        /// <summary>
        /// PreserveSig keeps the HRESULT as the int return instead of turning failures into
        /// exceptions.
        /// </summary>
        [PreserveSig]
        int SetInterfaceSafetyOptions(ref Guid riid, int dwOptionSetMask, int dwEnabledOptions);
    }
}
