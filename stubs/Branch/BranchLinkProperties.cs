/*
 * Stand-in for the Branch SDK's BranchLinkProperties: the parameters of the link that opened the
 * app, in controlParams. ToJsonString writes its public fields as JSON.
 */
using System.Collections.Generic;
using LitJson;

public class BranchLinkProperties
{
    public Dictionary<string, string> controlParams = new Dictionary<string, string>();

    public string ToJsonString()
    {
        return JsonMapper.ToJson(this);
    }
}
