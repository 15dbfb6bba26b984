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
        private static float s_vert;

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

        /// <summary>Vertical DPI divided by 96.</summary>
        public static float ScaleFactorVert
        {
            get
            {
                Measure();
                return s_vert;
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
                    s_vert = g.DpiY / 96f;
                }
            }
            catch (Exception)
            {
                s_horz = s_vert = 1f;
            }
            if (s_horz <= 0 || s_vert <= 0)
            {
                s_horz = s_vert = 1f;
            }
        }
    }
}
