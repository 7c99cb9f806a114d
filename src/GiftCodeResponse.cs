/// <summary>
/// Holds a gift code outcome status, a message string and a diamond count.
/// </summary>
public class GiftCodeResponse
{
    public enum Status
    {
        Ok, NoCode, Invalid, Failed, Expired, Unknown
    }
    public Status status;
    public string message;
    public int diamond;
}
