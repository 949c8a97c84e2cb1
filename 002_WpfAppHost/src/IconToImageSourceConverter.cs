/*
 * Converts a System.Drawing.Icon into a WPF BitmapSource through the icon's native handle so an
 * Image can show it. Any value that is not an Icon, null included, yields null, and the conversion
 * only runs one way.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Interop;
using System.Windows.Media.Imaging;

namespace WpfAppHost
{
    /// <summary>
    /// Shows a System.Drawing.Icon, such as an add-in's TrayIcon, in a WPF Image.
    /// </summary>
    public class IconToImageSourceConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var icon = value as System.Drawing.Icon;
            if (icon == null)
                return null;
            // Int32Rect.Empty takes the whole icon, and the empty size options keep the icon's own
            // size.
            return Imaging.CreateBitmapSourceFromHIcon(icon.Handle, Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions());
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
