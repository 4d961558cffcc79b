// Sustituto de la biblioteca de tipos del ActiveX VIEWPR32 (ViewPro): solo los enumerados que llama el código.
namespace VIEWPR32Lib
{
    public enum enumAction
    {
        print,
        preview
    }

    public enum enumFontName
    {
        MSSansSerif,
        MSSerif
    }
}
