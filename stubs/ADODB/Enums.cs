// Sustituto de ADODB (Microsoft ActiveX Data Objects 2.x, COM): las enumeraciones que usan 001 MonComandas y
// 007 EllaZo, con los valores numéricos de ADO.
namespace ADODB
{
    public enum ObjectStateEnum
    {
        adStateClosed = 0,
        adStateOpen = 1
    }

    public enum CursorLocationEnum
    {
        adUseServer = 2,
        adUseClient = 3
    }

    /// <summary>
    /// ADO also defines adOpenDynamic (2) and adOpenStatic (3), which this stub lacks.
    /// </summary>
    public enum CursorTypeEnum
    {
        adOpenUnspecified = -1,
        adOpenForwardOnly = 0,
        adOpenKeyset = 1
    }

    public enum LockTypeEnum
    {
        adLockUnspecified = -1,
        adLockReadOnly = 1
    }

    public enum DataTypeEnum
    {
        adSmallInt = 2,
        adInteger = 3,
        adSingle = 4,
        adDouble = 5,
        adCurrency = 6,
        adBoolean = 11,
        adVariant = 12,
        adTinyInt = 16,
        adUnsignedTinyInt = 17,
        adBigInt = 20,
        adGUID = 72,
        adVarBinary = 204,
        adNumeric = 131,
        adDBDate = 133,
        adDBTime = 134,
        adDBTimeStamp = 135,
        adVarWChar = 202
    }

    public enum FieldAttributeEnum
    {
        adFldUnspecified = -1
    }

    public enum AffectEnum
    {
        adAffectCurrent = 1
    }

    public enum PositionEnum
    {
        adPosUnknown = -1,
        adPosBOF = -2,
        adPosEOF = -3
    }

    public enum StringFormatEnum
    {
        adClipString = 2
    }
}
