/*
 * Carries inputNdsFile and mainFile as two strings in one request object.
 */
namespace Results;

public class Api_InsertTask_Requests
{
    public string inputNdsFile { get; set; }
 
    public string mainFile { get; set; }
}
