// Stand-in for the in-house framework: the web API's result envelope and request helper types.
namespace Framework.Common;

public class ServiceResult<T>
{
    public T Result { get; set; }
    public int ItemsCount { get; set; }
}

public class IdResult
{
    public long Id { get; set; }
}

public class BoolResult
{
    public bool Result { get; set; }
}

public class QueryParameter(string name, string? value)
{
    public string Name { get; } = name;
    public string? Value { get; } = value;
}

public enum RequestType { POST, PUT, Post = POST, Put = PUT }
