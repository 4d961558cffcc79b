/*
 * Evaluates numeric formulas from a table of named values. EvalModificarSimbolo fills the table.
 * EvalEvaluar resets the lexer, then parses the formula by recursive descent from the lowest
 * precedence (comparisons) through sums, products, powers and unary signs down to literals,
 * symbols, dates and parentheses. Lexer and parser share the same position and current-token
 * fields, so an evaluation discards any token walk that a caller started with EvalInitLex and
 * EvalGetToken.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace LansaNixDLL
{
    /// <summary>
    /// Evaluador de fórmulas de precios y ofertas (antes el COM LansaNix, en lugar de delfinDLL.ocx),
    /// escrito desde sus llamadas en 007 y 008. Los símbolos (PL, PI, CP, MU, I1, FUCA, ...) reciben su
    /// valor con EvalModificarSimbolo y la fórmula se evalúa con EvalEvaluar: números, símbolos,
    /// + - * / ^, paréntesis, menos unario y comparaciones (= &lt;&gt; &lt; &gt; &lt;= &gt;=, 1 ó 0).
    /// Las fechas entre comillas son cadenas (C_STRING); los llamadores las cambian por su número OLE
    /// recorriendo los tokens con EvalInitLex / EvalGetToken / EvalToken / EvalContenido.
    /// </summary>
    public interface LansaNix
    {
        short C_NULO { get; }
        short C_NUMERO { get; }
        short C_STRING { get; }
        /// <summary>
        /// Holds one of the kinds C_NULO, C_NUMERO, C_STRING or C_FIN, or one of the private kinds
        /// below; EvalContenido holds its text.
        /// </summary>
        short EvalToken { get; }
        string EvalContenido { get; }
        void EvalInicia();
        void EvalModificarSimbolo(ref string simbolo, ref string valor);
        string EvalEvaluar(ref string formula, ref short posicion, ref short tipoResultado, ref string error);
        void EvalInitLex(ref string formula);
        void EvalGetToken();
    }

    public class LansaNixClass : LansaNix
    {
        /// <summary>Fin de la fórmula: EvalToken vale 13 (los llamadores lo comparan con el carácter 13).</summary>
        public const short C_FIN = 13;
        /// <summary>
        /// Internal token kinds. An error token is never matched by the parser, so it surfaces as
        /// "Operador inesperado".
        /// </summary>
        const short C_SIMBOLO = 3, C_OPERADOR = 4, C_ERROR = 5;

        /// <summary>
        /// Case-insensitive, so a symbol defined as PL also answers to pl.
        /// </summary>
        readonly Dictionary<string, string> simbolos = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        string texto = "";
        int pos;
        short token;
        string contenido = "";
        /// <summary>
        /// Where the current token starts; EvalEvaluar reports this as the error position.
        /// </summary>
        int inicioToken;

        public short C_NULO { get { return 0; } }
        public short C_NUMERO { get { return 1; } }
        public short C_STRING { get { return 2; } }
        public short EvalToken { get { return token; } }
        public string EvalContenido { get { return contenido; } }

        /// <summary>Olvida los símbolos definidos.</summary>
        public void EvalInicia()
        {
            simbolos.Clear();
        }

        public void EvalModificarSimbolo(ref string simbolo, ref string valor)
        {
            // The name is trimmed and a repeated name overwrites the old value. The value is kept
            // as given and is only converted when it is used.
            simbolos[simbolo.Trim()] = valor;
        }

        public void EvalInitLex(ref string formula)
        {
            // A null formula is treated as empty, so the first token is C_FIN.
            texto = formula ?? "";
            pos = 0;
            token = C_NULO;
            contenido = "";
        }

        public void EvalGetToken()
        {
            while (pos < texto.Length && char.IsWhiteSpace(texto[pos])) pos++;
            inicioToken = pos;
            if (pos >= texto.Length) { token = C_FIN; contenido = ""; return; }
            char c = texto[pos];
            // A number may start with a dot if a digit follows, as in .5. Digits and dots are then
            // taken greedily.
            if (char.IsDigit(c) || (c == '.' && pos + 1 < texto.Length && char.IsDigit(texto[pos + 1])))
            {
                while (pos < texto.Length && (char.IsDigit(texto[pos]) || texto[pos] == '.')) pos++;
                // An exponent is taken only when E is followed by a digit or a sign. For 1.5E-3,
                // pos skips both E and '-' and the digits that follow finish the token.
                if (pos < texto.Length && (texto[pos] == 'E' || texto[pos] == 'e') && pos + 1 < texto.Length
                    && (char.IsDigit(texto[pos + 1]) || texto[pos + 1] == '-' || texto[pos + 1] == '+'))
                {
                    pos += 2;
                    while (pos < texto.Length && char.IsDigit(texto[pos])) pos++;
                }
                token = C_NUMERO;
                contenido = texto.Substring(inicioToken, pos - inicioToken);
            }
            else if (char.IsLetter(c) || c == '_')
            {
                while (pos < texto.Length && (char.IsLetterOrDigit(texto[pos]) || texto[pos] == '_')) pos++;
                token = C_SIMBOLO;
                contenido = texto.Substring(inicioToken, pos - inicioToken);
            }
            else if (c == '"' || c == '\'')
            {
                // A string ends at the next quote of the same kind and has no escapes. An unclosed
                // string becomes an error token holding the rest of the text.
                int fin = texto.IndexOf(c, pos + 1);
                if (fin < 0) { token = C_ERROR; contenido = texto.Substring(pos); pos = texto.Length; return; }
                token = C_STRING;
                contenido = texto.Substring(pos + 1, fin - pos - 1);
                pos = fin + 1;
            }
            else
            {
                // Two-character operators are checked first, so <= is not split into < and =.
                string dos = pos + 1 < texto.Length ? texto.Substring(pos, 2) : "";
                if (dos == "<=" || dos == ">=" || dos == "<>") { contenido = dos; pos += 2; }
                else if ("+-*/^()=<>".IndexOf(c) >= 0) { contenido = c.ToString(); pos++; }
                else { token = C_ERROR; contenido = c.ToString(); pos++; return; }
                token = C_OPERADOR;
            }
        }

        /// <summary>
        /// Evalúa la fórmula. Devuelve el resultado como texto (número en la cultura actual) y deja en
        /// tipoResultado C_NUMERO, o C_NULO si la fórmula está vacía. Con un error deja el mensaje en
        /// error y en posicion el carácter donde ocurrió.
        /// </summary>
        public string EvalEvaluar(ref string formula, ref short posicion, ref short tipoResultado, ref string error)
        {
            string f = formula;
            EvalInitLex(ref f);
            EvalGetToken();
            error = "";
            // An empty or blank formula is not an error. It returns an empty string with C_NULO
            // and leaves posicion unchanged.
            if (token == C_FIN) { tipoResultado = C_NULO; return ""; }
            try
            {
                double valor = Comparacion();
                // Leftover input is an error, so "1 2" fails at the token 2.
                if (token != C_FIN) throw new FormatException("Se esperaba el fin de la fórmula en '" + contenido + "'");
                // Overflow or NaN, for example from ^, is reported with the same message as a
                // division by zero.
                if (double.IsNaN(valor) || double.IsInfinity(valor)) throw new DivideByZeroException("División entre cero");
                tipoResultado = C_NUMERO;
                // The result uses the current culture, so 2.5 is written as 2,5 in a culture that
                // uses a comma as the decimal separator.
                return valor.ToString(CultureInfo.CurrentCulture);
            }
            catch (Exception ex)
            {
                error = ex.Message;
                // The start of the token where parsing stopped. For "1 + x" with x undefined,
                // posicion is 4.
                posicion = (short)inicioToken;
                tipoResultado = C_NULO;
                return "";
            }
        }

        bool EsOperador(string op) { return token == C_OPERADOR && contenido == op; }

        double Comparacion()
        {
            double a = Suma();
            while (token == C_OPERADOR && (contenido == "=" || contenido == "<>" || contenido == "<" || contenido == ">" || contenido == "<=" || contenido == ">="))
            {
                string op = contenido;
                EvalGetToken();
                double b = Suma();
                // A comparison becomes 1 or 0 and chaining is left to right, so 1<2=1 is (1<2)=1,
                // which gives 1.
                bool r = op == "=" ? a == b : op == "<>" ? a != b : op == "<" ? a < b : op == ">" ? a > b : op == "<=" ? a <= b : a >= b;
                a = r ? 1 : 0;
            }
            return a;
        }

        double Suma()
        {
            double a = Producto();
            while (EsOperador("+") || EsOperador("-"))
            {
                bool mas = contenido == "+";
                EvalGetToken();
                double b = Producto();
                // Left-associative: 10-3-2 is (10-3)-2 = 5.
                a = mas ? a + b : a - b;
            }
            return a;
        }

        double Producto()
        {
            double a = Potencia();
            while (EsOperador("*") || EsOperador("/"))
            {
                bool por = contenido == "*";
                EvalGetToken();
                double b = Potencia();
                // Division by zero is rejected here before dividing, so 5/0 is an error rather
                // than Infinity.
                if (!por && b == 0) throw new DivideByZeroException("División entre cero");
                a = por ? a * b : a / b;
            }
            return a;
        }

        double Potencia()
        {
            double a = Unario();
            if (EsOperador("^"))
            {
                EvalGetToken();
                // The recursion makes powers right-associative: 2^3^2 = 2^9 = 512. Because Unario
                // binds tighter, -2^2 is (-2)^2 = 4.
                a = Math.Pow(a, Potencia());
            }
            return a;
        }

        double Unario()
        {
            if (EsOperador("-")) { EvalGetToken(); return -Unario(); }
            if (EsOperador("+")) { EvalGetToken(); return Unario(); }
            return Primario();
        }

        double Primario()
        {
            double v;
            if (EsOperador("("))
            {
                EvalGetToken();
                // Parentheses restart at the lowest level, so (1<2)*5 gives 5.
                v = Comparacion();
                if (!EsOperador(")")) throw new FormatException("Falta ')'");
                EvalGetToken();
                return v;
            }
            if (token == C_NUMERO)
            {
                v = Numero(contenido, "");
                EvalGetToken();
                return v;
            }
            if (token == C_SIMBOLO)
            {
                string valor;
                if (!simbolos.TryGetValue(contenido, out valor)) throw new FormatException("Símbolo no definido: " + contenido);
                v = Numero(valor, contenido);
                EvalGetToken();
                return v;
            }
            if (token == C_STRING)
            {
                // Una fecha entre comillas vale su número OLE.
                DateTime fecha;
                // Parsed in the current culture. For example, "1/1/2000" gives 36526.
                if (!DateTime.TryParse(contenido, out fecha)) throw new FormatException("Fecha no válida: " + contenido);
                EvalGetToken();
                return fecha.ToOADate();
            }
            if (token == C_FIN) throw new FormatException("Fórmula incompleta");
            throw new FormatException("Operador inesperado: " + contenido);
        }

        /// <summary>Valor numérico de un número o de un símbolo (vacío vale 0; "True"/"False" valen 1/0).</summary>
        static double Numero(string s, string simbolo)
        {
            double v;
            s = (s ?? "").Trim();
            // An empty value counts as 0. The current culture is tried before the invariant one,
            // then True and False give 1 and 0. Anything else fails, and the error names the
            // symbol, e.g. "Valor no numérico en PL: abc".
            if (s == "") return 0;
            if (double.TryParse(s, NumberStyles.Float, CultureInfo.CurrentCulture, out v)) return v;
            if (double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out v)) return v;
            bool b;
            if (bool.TryParse(s, out b)) return b ? 1 : 0;
            throw new FormatException("Valor no numérico" + (simbolo == "" ? "" : " en " + simbolo) + ": " + s);
        }
    }
}
