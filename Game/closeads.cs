/*
 * On press-down rather than release, restores normal time scale, destroys the banner ad and
 * removes the object named ShowAds.
 */
using UnityEngine;

[AddComponentMenu( "NGUI/Interaction/Button" )]
public class closeads : UIButtonColor
{
    #region Event functions
    public virtual void OnPress(bool isPressed)
    {
        if (isPressed)
        {
            
        Time.timeScale = 1f;
            
        print("close ads");
            
            AdmobAd.Instance().DestroyBannerAd();
            Destroy(GameObject.Find("ShowAds"));
            
        }
            

    }
    #endregion
}
