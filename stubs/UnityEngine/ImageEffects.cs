// Stand-in for the camera's image effects, which belong to the renderer: plain components with the
// fields that the game sets.
using UnityEngine;

public class DepthOfField34 : MonoBehaviour {}
public class BloomAndLensFlares : MonoBehaviour {}
public class NoiseEffect : MonoBehaviour {}
public class SunShafts : MonoBehaviour {}
public class SSAOEffect : MonoBehaviour {}
public class ColorCorrectionEffect : MonoBehaviour {}
public class GrayscaleEffect : MonoBehaviour {}

public class DistortionAndNoise : MonoBehaviour
{
	public float grainIntensityMax;
	public float distortionAmplitudeScale;
}
