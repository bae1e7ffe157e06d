// Plain stand-in of the image-effect asset: one empty component per effect that
// SettingsPopupScript applies to the cameras.
using UnityEngine;

namespace MorePPEffects
{
    /// <summary>
    /// Every effect here is an empty component, so adding one leaves the camera image unchanged,
    /// whereas the asset's effects alter it.
    /// </summary>
    public class Wiggle : MonoBehaviour { }
    public class NightVision : MonoBehaviour { }
    public class Waves : MonoBehaviour { }
    public class ThermalVision : MonoBehaviour { }
    public class Sobel : MonoBehaviour { }
    public class Shadows2D : MonoBehaviour { }
    public class Scanner : MonoBehaviour { }
    public class Ripple : MonoBehaviour { }
    public class RadialBlur : MonoBehaviour { }
    public class Posterization : MonoBehaviour { }
    public class NormalMapDistortion : MonoBehaviour { }
    public class Negative : MonoBehaviour { }
    public class LowResolution : MonoBehaviour { }
    public class Lens : MonoBehaviour { }
    public class Laplacian : MonoBehaviour { }
    public class Headache : MonoBehaviour { }
    public class Emboss : MonoBehaviour { }
    public class DuoTone : MonoBehaviour { }
    public class Drunk : MonoBehaviour { }
    public class Dreamy : MonoBehaviour { }
    public class Colorization : MonoBehaviour { }
    public class ColoredRays : MonoBehaviour { }
    public class CircularBlur : MonoBehaviour { }
    public class BleachBypass : MonoBehaviour { }
    public class BlackAndRed : MonoBehaviour { }
    public class BlackAndWhite : MonoBehaviour { }
    public class Anaglyph3D : MonoBehaviour { }
}
