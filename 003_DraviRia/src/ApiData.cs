/// <summary>
/// Carries one document upload: tokens, file type, note and content.
/// </summary>
public class ApiData
{
    public string Token { get; set; }
    public string FileType { get; set; }
    public string APIToken { get; set; }
    public string Note { get; set; }
    public string FileDoc { get; set; }
}
