/*
 * A single image reference made of a web root, an image name and an optional zone, which GetWebUrl
 * turns into a template page URL.
 */
using System;

namespace Welrevio.Apps.Viewer.EventSummary.Models
{
    public class CmImageUri : CmImageInfo
    {
        /// <summary>
        /// All three parts start empty, so GetWebUrl throws until WebRoot and ImageName are set.
        /// </summary>
        public CmImageUri()
        {
            WebRoot = string.Empty;
            ImageName = string.Empty;
            ImageZone = string.Empty;
        }

        public override CmImageInfoTag Tag
        {
            get { return CmImageInfoTag.CmImageUri; }
        }

        public string WebRoot { get; set; }
        public string ImageName { get; set; }
        public string ImageZone { get; set; }

        public string GetWebUrl()
        {
            if (String.IsNullOrEmpty(WebRoot))
                throw new ArgumentException("WebRoot not set");

            if (String.IsNullOrEmpty(ImageName))
                throw new ArgumentException("ImageName not set");

            // Only null is rejected here; an empty zone is valid and means the image has no zone.
            if (ImageZone == null)
                throw new ArgumentException("ImageZone is null");

            // With WebRoot "root" and ImageName "A", an empty zone gives
            // "root/template.html?file=~A.rci" and zone "Z" gives
            // "root/template.html?file=~A/Z.rciz".
            string imageCanvas = String.IsNullOrEmpty(ImageZone) ? String.Format("{0}.rci", ImageName) :
                                    String.Format("{0}/{1}.rciz", ImageName, ImageZone);
            return String.Format("{0}/template.html?file=~{1}", WebRoot, imageCanvas);
        }
    }
}
