/// <summary>
/// Exception type that adds no message, fields or behaviour to System.Exception.
/// </summary>
public class AlgorithmException : System.Exception
{
    public AlgorithmException()
    {
    }

};
