/*
 * Ribbon form painter that keeps all base painting but reports a zero-by-zero icon size from its
 * GetIconSize override.
 */
using DevExpress.Skins;
using DevExpress.Skins.XtraForm;
using DevExpress.XtraBars.Ribbon;
using System.Drawing;
using System.Windows.Forms;

namespace SelsaRen.Script.UI.Core
{
   public class RibbonFormPainterEx : RibbonFormPainter
   {
      public RibbonFormPainterEx(RibbonForm form, ISkinProvider provider)
         : base(form, provider)
      {
      }

      protected override Size GetIconSize()
      {
         // Size.Empty has zero width and height.
         return Size.Empty;
      }
   }
}
