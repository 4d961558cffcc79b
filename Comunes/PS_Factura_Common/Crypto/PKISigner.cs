namespace PS_Factura_Common.Crypto
{
    using System;
    using System.Text;
    using Org.BouncyCastle.Crypto;
    using Org.BouncyCastle.Security;

    /// <summary>
    /// Sella la cadena original de un CFDi con la llave privada del emisor (RSA, SHA-256, PKCS#1 v1.5).
    /// La llave llega en DER PKCS#8 cifrada (como el .key del SAT, PBES2) en base64; la descifra y la
    /// lee BouncyCastle. El certificado se recibe como en las llamadas, pero no se usa.
    /// </summary>
    public class PKISigner
    {
        private static PKISigner instanceSigner;
        private readonly AsymmetricKeyParameter llave;

        public static PKISigner InstanceSigner
        {
            get { return instanceSigner; }
        }

        public static void GenerateInstance(string certificateB64, string privateKeyB64, string passwordB64, bool passwordEnBase64)
        {
            instanceSigner = new PKISigner(certificateB64, privateKeyB64, passwordB64, passwordEnBase64);
        }

        /// <param name="passwordEnBase64">true si la contraseña de la llave viene en base64</param>
        public PKISigner(string certificateB64, string privateKeyB64, string password, bool passwordEnBase64)
        {
            string clave = passwordEnBase64 ? Encoding.UTF8.GetString(Convert.FromBase64String(password)) : password;
            llave = PrivateKeyFactory.DecryptKey(clave.ToCharArray(), Convert.FromBase64String(privateKeyB64));
        }

        /// <summary>Sello digital en base64 de la cadena original (UTF-8).</summary>
        public string GenerateSeal(string cadenaOriginal)
        {
            ISigner firmador = SignerUtilities.GetSigner("SHA-256withRSA");
            firmador.Init(true, llave);
            byte[] datos = Encoding.UTF8.GetBytes(cadenaOriginal);
            firmador.BlockUpdate(datos, 0, datos.Length);
            return Convert.ToBase64String(firmador.GenerateSignature());
        }
    }
}
