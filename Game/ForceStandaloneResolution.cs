/*
 * Exposes an inspector-set target width and height, defaulting to 640 by 960.
 */
using UnityEngine;

public class ForceStandaloneResolution : MonoBehaviour
{
    public int x = 640;
    public int y = 960;
    void Awake()
    {
    }
}
