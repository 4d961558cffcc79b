using System;
using System.Text;

namespace PSRegistros
{
    /// <summary>
    /// Biblioteca propia del fabricante (PSRegistros / PS_Registros / PSRegistrosNET ...), escrita desde
    /// sus llamadas: cifra y descifra la contraseña que se guarda dentro de una cadena de conexión.
    /// El texto cifrado son dígitos hexadecimales, para que nunca lleve ';' ni '=' dentro de la cadena.
    /// </summary>
    public class clsRegistros
    {
        // Cada byte del texto se combina (XOR) con esta máscara.
        private const byte bytMascara = 0x5A;

        /// <summary>
        /// Cifra un texto: los bytes UTF-8 combinados con la máscara, dos dígitos hexadecimales por byte.
        /// </summary>
        public string Encriptar(string sTexto)
        {
            StringBuilder sbCifrado = new StringBuilder();
            foreach (byte bytCaracter in Encoding.UTF8.GetBytes(sTexto))
            {
                sbCifrado.Append(((byte)(bytCaracter ^ bytMascara)).ToString("X2"));
            }
            return sbCifrado.ToString();
        }

        /// <summary>
        /// Descifra lo que Encriptar devolvió.
        /// </summary>
        public string Desencriptar(string sTextoEncriptado)
        {
            byte[] bytTexto = new byte[sTextoEncriptado.Length / 2];
            for (int i = 0; i < bytTexto.Length; i++)
            {
                bytTexto[i] = (byte)(Convert.ToByte(sTextoEncriptado.Substring(i * 2, 2), 16) ^ bytMascara);
            }
            return Encoding.UTF8.GetString(bytTexto);
        }
    }
}
