using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace ReportExchange
{
    /// <summary>
    /// Draws steel pictures into PNG images carried as Base64 strings, as FileSerializer.ImageData
    /// holds them.
    /// </summary>
    public class CSteelPicStringFormat
    {
        private CSteelPicLibFace m_PicLibFace = new CSteelPicLibFace();

        /// <summary>
        /// Draws strPicInfo into an nWidth x nHeight 32-bit bitmap, one pixel a point; a description
        /// that does not parse gives a blank picture.
        /// </summary>
        public string DrawString(int nWidth, int nHeight, string strPicInfo)
        {
            using (Bitmap fmtImage = new Bitmap(nWidth, nHeight, PixelFormat.Format32bppArgb))
            using (MemoryStream ms = new MemoryStream())
            {
                ARSteelGraphInfo SteelGraphInfo = new ARSteelGraphInfo();
                if (m_PicLibFace.GetARSteelGraphInfo(strPicInfo, new RectangleF(0, 0, m_PicLibFace.ToInch(nWidth), m_PicLibFace.ToInch(nHeight)), SteelGraphInfo))
                {
                    using (Graphics gdiGraphics = Graphics.FromImage(fmtImage))
                    {
                        new ActiveReports.SteelDrawControl().DrawSteel(gdiGraphics, SteelGraphInfo);
                    }
                }
                SteelGraphInfo._Dispose();
                fmtImage.Save(ms, ImageFormat.Png);
                return Convert.ToBase64String(ms.ToArray());
            }
        }
    }
}
