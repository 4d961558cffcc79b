namespace PS_Factura_Common.Crypto
{
    using System;
    using System.Security.Cryptography;
    using System.Security.Cryptography.X509Certificates;
    using System.Text;

    /// <summary>
    /// Sella la cadena original de un CFDi con la llave privada del emisor (RSA, SHA-256, PKCS#1 v1.5).
    /// El certificado llega en DER y la llave en DER PKCS#8 cifrada (como el .key del SAT, PBES2),
    /// ambos en base64.
    /// </summary>
    public class PKISigner
    {
        private static PKISigner instanceSigner;
        private readonly RSAParameters llave;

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
            byte[] clave = passwordEnBase64 ? Convert.FromBase64String(password) : Encoding.UTF8.GetBytes(password);
            llave = LeerLlave(Descifrar(Convert.FromBase64String(privateKeyB64), clave));

            X509Certificate2 certificado = new X509Certificate2(Convert.FromBase64String(certificateB64));
            RSAParameters publica = ((RSA)certificado.PublicKey.Key).ExportParameters(false);
            if (Convert.ToBase64String(publica.Modulus) != Convert.ToBase64String(llave.Modulus))
                throw new CryptographicException("La llave privada no corresponde al certificado");
        }

        /// <summary>Sello digital en base64 de la cadena original (UTF-8).</summary>
        public string GenerateSeal(string cadenaOriginal)
        {
            using (RSACryptoServiceProvider rsa = new RSACryptoServiceProvider())
            {
                rsa.ImportParameters(llave);
                return Convert.ToBase64String(rsa.SignData(Encoding.UTF8.GetBytes(cadenaOriginal), "SHA256"));
            }
        }

        // EncryptedPrivateKeyInfo con PBES2 (PBKDF2 + des-ede3-cbc o aes-cbc) -> PrivateKeyInfo
        private static byte[] Descifrar(byte[] der, byte[] clave)
        {
            Der info = new Der(der).Secuencia();
            Der algoritmo = info.Secuencia();
            if (algoritmo.Oid() != "1.2.840.113549.1.5.13")
                throw new CryptographicException("La llave privada no esta cifrada con PBES2");
            Der parametros = algoritmo.Secuencia();
            Der kdf = parametros.Secuencia();
            if (kdf.Oid() != "1.2.840.113549.1.5.12")
                throw new CryptographicException("La llave privada no usa PBKDF2");
            Der pbkdf2 = kdf.Secuencia();
            byte[] sal = pbkdf2.Leer(0x04);
            int iteraciones = (int)pbkdf2.Entero();
            HashAlgorithmName prf = HashAlgorithmName.SHA1;
            while (pbkdf2.HayMas())
            {
                if (pbkdf2.Siguiente() == 0x02) { pbkdf2.Entero(); continue; }
                string oidPrf = pbkdf2.Secuencia().Oid();
                if (oidPrf == "1.2.840.113549.2.9") prf = HashAlgorithmName.SHA256;
                else if (oidPrf != "1.2.840.113549.2.7") throw new CryptographicException("PRF no soportada: " + oidPrf);
            }
            Der esquema = parametros.Secuencia();
            string oidCifrado = esquema.Oid();
            byte[] iv = esquema.Leer(0x04);
            SymmetricAlgorithm cifrado;
            int largo;
            switch (oidCifrado)
            {
                case "1.2.840.113549.3.7": cifrado = TripleDES.Create(); largo = 24; break;
                case "2.16.840.1.101.3.4.1.2": cifrado = Aes.Create(); largo = 16; break;
                case "2.16.840.1.101.3.4.1.42": cifrado = Aes.Create(); largo = 32; break;
                default: throw new CryptographicException("Cifrado no soportado: " + oidCifrado);
            }
            byte[] datos = info.Leer(0x04);
            using (Rfc2898DeriveBytes derivador = new Rfc2898DeriveBytes(clave, sal, iteraciones, prf))
            using (cifrado)
            {
                cifrado.Mode = CipherMode.CBC;
                cifrado.Padding = PaddingMode.PKCS7;
                cifrado.Key = derivador.GetBytes(largo);
                cifrado.IV = iv;
                using (ICryptoTransform t = cifrado.CreateDecryptor())
                {
                    try { return t.TransformFinalBlock(datos, 0, datos.Length); }
                    catch (CryptographicException) { throw new CryptographicException("Contraseña de la llave privada incorrecta"); }
                }
            }
        }

        // PrivateKeyInfo -> RSAPrivateKey -> RSAParameters
        private static RSAParameters LeerLlave(byte[] der)
        {
            Der info = new Der(der).Secuencia();
            info.Entero();
            if (info.Secuencia().Oid() != "1.2.840.113549.1.1.1")
                throw new CryptographicException("La llave privada no es RSA");
            Der rsa = new Der(info.Leer(0x04)).Secuencia();
            rsa.Entero();
            RSAParameters p = new RSAParameters();
            p.Modulus = rsa.Numero(0);
            p.Exponent = rsa.Numero(0);
            int n = p.Modulus.Length, m = (n + 1) / 2;
            p.D = rsa.Numero(n);
            p.P = rsa.Numero(m);
            p.Q = rsa.Numero(m);
            p.DP = rsa.Numero(m);
            p.DQ = rsa.Numero(m);
            p.InverseQ = rsa.Numero(m);
            return p;
        }

        /// <summary>Lector DER minimo (solo lo que piden las llaves PKCS#8).</summary>
        private class Der
        {
            private readonly byte[] datos;
            private int pos;
            private readonly int fin;

            public Der(byte[] datos) : this(datos, 0, datos.Length) { }

            private Der(byte[] datos, int inicio, int fin)
            {
                this.datos = datos; pos = inicio; this.fin = fin;
            }

            public bool HayMas() { return pos < fin; }

            public int Siguiente() { return datos[pos]; }

            private int Elemento(int etiqueta, out int largo)
            {
                if (pos >= fin || datos[pos] != etiqueta)
                    throw new CryptographicException("Formato DER invalido");
                pos++;
                largo = datos[pos++];
                if (largo > 0x80)
                {
                    int bytes = largo & 0x7F;
                    largo = 0;
                    for (int i = 0; i < bytes; i++) largo = (largo << 8) | datos[pos++];
                }
                int inicio = pos;
                pos += largo;
                return inicio;
            }

            public byte[] Leer(int etiqueta)
            {
                int largo;
                int inicio = Elemento(etiqueta, out largo);
                byte[] valor = new byte[largo];
                Array.Copy(datos, inicio, valor, 0, largo);
                return valor;
            }

            public Der Secuencia()
            {
                int largo;
                int inicio = Elemento(0x30, out largo);
                return new Der(datos, inicio, inicio + largo);
            }

            public long Entero()
            {
                long valor = 0;
                foreach (byte b in Leer(0x02)) valor = (valor << 8) | b;
                return valor;
            }

            /// <summary>Entero sin signo, sin ceros a la izquierda o rellenado a "tamano" bytes.</summary>
            public byte[] Numero(int tamano)
            {
                byte[] valor = Leer(0x02);
                int cero = 0;
                while (cero < valor.Length - 1 && valor[cero] == 0) cero++;
                int largo = Math.Max(valor.Length - cero, tamano);
                byte[] resultado = new byte[largo];
                Array.Copy(valor, cero, resultado, largo - (valor.Length - cero), valor.Length - cero);
                return resultado;
            }

            public string Oid()
            {
                byte[] v = Leer(0x06);
                StringBuilder texto = new StringBuilder((v[0] / 40) + "." + (v[0] % 40));
                long valor = 0;
                for (int i = 1; i < v.Length; i++)
                {
                    valor = (valor << 7) | (uint)(v[i] & 0x7F);
                    if ((v[i] & 0x80) == 0) { texto.Append('.').Append(valor); valor = 0; }
                }
                return texto.ToString();
            }
        }
    }
}
