using System;
using System.Drawing;

namespace SelsaRen.Common.UI
{
    /// <summary>
    /// The screen's scale factors against 96 DPI; 1 where no display can be asked.
    /// </summary>
    public static class ScaleHelper
    {
        #region Fields

        private static float s_horz;

        #endregion

        #region Properties

        /// <summary>Horizontal DPI divided by 96.</summary>
        public static float ScaleFactorHorz
        {
            get
            {
                Measure();
                return s_horz;
            }
        }

        #endregion

        private static void Measure()
        {
            if (s_horz > 0)
            {
                return;
            }
            try
            {
                using (Graphics g = Graphics.FromHwnd(IntPtr.Zero))
                {
                    s_horz = g.DpiX / 96f;
                }
            }
            catch (Exception)
            {
                s_horz = 1f;
            }
            if (s_horz <= 0)
            {
                s_horz = 1f;
            }
        }
    }
}
