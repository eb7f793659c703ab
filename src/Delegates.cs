/// <summary>
/// Callback type that takes two integers and returns nothing.
/// </summary>
public delegate void MyAction(int _a, int b);
