// Stand-in for the HUD radar (a renderer in the game): a plain behaviour that draws nothing, which
// the scripts switch on and off.
using UnityEngine;

public class RadarSystem : MonoBehaviour { }
