/// <summary>
/// The SDK's answer to a state query: the state ("0" none, "1" to "3" the slot's modes) and the
/// interval in seconds before the next query.
/// </summary>
public class AndroidMessage
{
    public string state;
    public string timeInterval;
}
