/*
 * Carries a single fileName string as one request object.
 */
namespace Results;

public class Api_PresignedUpload_Requests
{
    public string fileName { get; set; }
}
