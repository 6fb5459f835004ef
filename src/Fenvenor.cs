using DataBaseAccessLib;
using IntegracaoFenvenor.Entity;
using System.Data.SqlClient;


namespace IntegracaoFenvenor
{
    /// <summary>
    /// Selects the Content-Type media type in ExecutePostSoap.
    /// </summary>
    public enum ContentType
    {
        TextXml,
        Json,
        SoapXml
    }
    /// <summary>
    /// Selects the charset that ExecutePostSoap encodes the body in and declares in the header.
    /// </summary>
    public enum Charset
    {
        ISO_8859_1,
        ISO_8859_8,
        UTF_8
    }

}
