using UnityEngine;

[RequireComponent(typeof(GUIText))]
/// <summary>
/// Temporary script ONLY for debugging, no optimization used
/// </summary>
public class HUDFPS : MonoBehaviour {
 
 public float  updateInterval = 0.5f;
 
 public float currentFrameRate = 50;
 private float  accum   = 0; // FPS accumulated over the interval
 private int    frames  = 0; // Frames drawn over the interval
 private float  timeleft; // Left time for current interval
 
 /// <summary>
 /// Adding HUDFPS also adds the GUIText that RequireComponent demands. Position (0,1,0) is in
 /// viewport units, which puts the text in the top-left corner.
 /// </summary>
 public static void CreateCounter()
 {
 	GameObject fps = new GameObject("FPSCounter");
	HUDFPS counter = fps.AddComponent<HUDFPS>();
	fps.transform.position = new Vector3(0,1,0);
	
	// Fades the text in from transparent over 2 s. It starts at 0.45 s, just before the first
	// reading at 0.5 s.
	iTween.FadeFrom(fps, iTween.Hash("alpha", 0, "delay", counter.updateInterval*0.9f, "time", 2));
 }
	
 void  Start ()
 {
   timeleft = updateInterval;  
 }
 
 void  Update ()
 {
   timeleft -= Time.deltaTime;
   // deltaTime is scaled by timeScale, so timeScale/deltaTime gives real frames per second at any
   // game speed. At 60 real fps and timeScale 0.5, 0.5/0.00833 = 60.
   accum += Time.timeScale/Time.deltaTime;
   frames++;
   
   // Interval ended - update GUI text and start new interval
   if( timeleft <= 0.0 )
   {
     // display two fractional digits (f2 format)
     currentFrameRate = (accum/frames);
     guiText.text = System.String.Format("{0:F2} FPS", currentFrameRate );
	
     
     if( guiText )
     {
       if( currentFrameRate < 10 )
         guiText.material.color = Color.red;
       else if( currentFrameRate < 30 )
         guiText.material.color = Color.yellow;
       else
         guiText.material.color = Color.green;
     }
     // Resets all three so each reading averages only its own interval.
     timeleft = updateInterval;
     accum = 0.0F;
     frames = 0;
   }
 }
}
