// Stand-in for the WPF image type that the ribbon takes: it only keeps the picture's address.
using System;

namespace System.Windows.Media.Imaging
{
    public class BitmapImage
    {
        public BitmapImage(Uri uriSource)
        {
            UriSource = uriSource;
        }

        public Uri UriSource { get; }
    }
}
