/*
 * Holds the on-screen arrows. A new parking goal retargets only the camera arrow.
 */
using UnityEngine;

public class HUD3D : Singleton<HUD3D> {

    #region Public Members

    public Arrow arrowCamera;

    public Arrow arrowGoal;

    #endregion
    #region MonoBehaviour Events
    #endregion
    #region Public Methods

    public void SetNewParkingGoal(Transform goal){
        arrowCamera.Target = goal;
    }

    #endregion

}
