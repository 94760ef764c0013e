/*
 * Carries a single taskID string as one request object.
 */
namespace Results;

public class Api_QueryTask_Requests
{
    public string taskID { get; set; }
}
