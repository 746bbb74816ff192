/*
 * Stand-in for the Branch SDK's BranchUniversalObject, the content a link points at. The stand-in
 * session carries no content, so it has no fields; ToJsonString writes its public fields as JSON.
 */
using LitJson;

public class BranchUniversalObject
{
    public string ToJsonString()
    {
        return JsonMapper.ToJson(this);
    }
}
