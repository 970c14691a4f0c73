// Plain stand-in for the third-party skin library's SkinEngine, which no registry serves here.
// It only keeps the settings that Form_Main gives it and draws nothing: the forms keep their
// ordinary look.
using System.ComponentModel;
using System.Drawing;

namespace Sunisoft.IrisSkin
{
    public class SkinEngine : Component
    {
        public bool __DrawButtonFocusRectangle { get; set; }
        public Color DisabledButtonTextColor { get; set; }
        public Color DisabledMenuFontColor { get; set; }
        public Color InactiveCaptionColor { get; set; }
        public string SerialNumber { get; set; }
        public string SkinFile { get; set; }
    }
}
