// Stand-in for the Facebook Audience Network native ad component: no ad network, so loading,
// cancelling and hiding only say which ad they reach.
using UnityEngine;

public class FacebookNativeAd : MonoBehaviour
{
    public void LoadAd()
    {
        Engine.Print("native ad " + transform.Path() + " load: no ad network");
    }

    public void CancelLoading()
    {
        Engine.Print("native ad " + transform.Path() + " cancel");
    }

    public void HideNativeAd()
    {
        Engine.Print("native ad " + transform.Path() + " hide");
    }
}
