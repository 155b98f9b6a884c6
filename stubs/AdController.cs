// Stand-in for the ad network's controller: it shows no ad and never grants a reward.
using UnityEngine;

public class AdController : MonoBehaviour
{
    public void ChangeState()
    {
        Debug.Log("No ad is shown for " + AdConstants.currentState);
    }
}
