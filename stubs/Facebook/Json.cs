// Stand-in for the Facebook C# SDK's JSON result types: a Graph object as a dictionary, a Graph list as a list.
using System.Collections.Generic;

namespace Facebook
{
    public class JsonObject : Dictionary<string, object>
    {
    }

    public class JsonArray : List<object>
    {
    }
}
