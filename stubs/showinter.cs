// Stand-in for the interstitial ad component (an ad service): it logs that an ad would show.
using UnityEngine;

public class showinter : MonoBehaviour
{
    public void goshowads()
    {
        Debug.Log("Publicité interstitielle");
    }
}
