/*
 * Holds the shared pictures by key. The game page fills the set and resets the usage counts before
 * each shuffle.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace MEMOX
{
    public static class PictureLib
    {
        public static Dictionary<string, Pict> images = new Dictionary<string, Pict>();

        public static void SetPicture(Uri pathToPicture, string key)
        {
            ImageSource img = new BitmapImage(pathToPicture);
            ImageBrush imgbrush = new ImageBrush();
            imgbrush.ImageSource = img;

            // Dictionary.Add throws on a key already present, so the set must be cleared before it
            // is filled again.
            images.Add(key, new Pict(imgbrush));
        }

        public static void ClearPictUsage()
        {
            foreach (KeyValuePair<string, Pict> iter in images)
            {
                iter.Value.UsageCount = 0;

            }
        }
    }
}
