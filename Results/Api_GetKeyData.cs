/*
 * Holds a partnerID and partnerKey pair as two plain strings.
 */
namespace Results;

public class Api_GetKeyData
{
    public string partnerID { get; set; }
    public string partnerKey { get; set; }
}
