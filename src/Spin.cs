using UnityEngine;

public class Spin : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
        Branch.initSession(this.CallbackWithBranchUniversalObject);
    }

    void CallbackWithBranchUniversalObject(BranchUniversalObject buo, BranchLinkProperties linkProps, string error)
    {
        if (error != null)
        {
            System.Console.WriteLine("Error : " + error);
        }
        else if (linkProps.controlParams.Count > 0)
        {
            // Deep linking params from Branch
            // you can receive many fields with whatever name used while creating the link.
            System.Console.WriteLine("Deeplink params : " + buo.ToJsonString() + linkProps.ToJsonString());
        }
    }

    // Update is called once per frame
    void Update()
    {
        transform.Rotate(Vector3.up * Time.deltaTime * 90);

    }
}
