/*
 * Shows, hides or reports the overlay named "blackScreen" through the overlay manager singleton,
 * looking it up by name on every access rather than holding it.
 */
using Mogre;

namespace PuttVis3D
{
    class OverlayController
    {
        OverlayManager _om = OverlayManager.Singleton;

        public bool BlackScreen
        {
            get
            {
                return _om.GetByName("blackScreen").IsVisible;
            }
            set
            {
                if (value)
                {
                    _om.GetByName("blackScreen").Show();
                }
                else
                {
                    _om.GetByName("blackScreen").Hide();
                }
            }
        }
    }
}
