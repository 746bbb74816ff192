/*
 * Stand-in for the Branch SDK's session start. There is no Branch server: initSession answers its
 * callback at once, with the link parameters that the environment variable BRANCH_LINK_PARAMS holds
 * as a JSON object put into linkProperties.controlParams (none when it is unset), or with the parse
 * error's text when the value is not a JSON object.
 */
using System;
using LitJson;

public class Branch
{
    public delegate void BranchCallbackWithBranchUniversalObject(BranchUniversalObject universalObject, BranchLinkProperties linkProperties, string error);

    public static void initSession(BranchCallbackWithBranchUniversalObject callback)
    {
        BranchLinkProperties linkProperties = new BranchLinkProperties();
        string value = Environment.GetEnvironmentVariable("BRANCH_LINK_PARAMS");
        if (!string.IsNullOrEmpty(value))
        {
            try
            {
                JsonData data = JsonMapper.ToObject(value);
                foreach (string key in data.Keys)
                {
                    linkProperties.controlParams[key] = data[key].IsString ? (string)data[key] : data[key].ToJson();
                }
            }
            catch (Exception e)
            {
                callback(new BranchUniversalObject(), new BranchLinkProperties(), e.Message);
                return;
            }
        }
        callback(new BranchUniversalObject(), linkProperties, null);
    }
}
