/*
 * Busy overlay that covers the main window and shows a title and a progress bar up to 400 pixels
 * wide.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;


namespace Drabenex.Course.CoursePictureAlbum
{
    public partial class BusyIndicator : UserControl
    {
        public BusyIndicator()
        {
            this.InitializeComponent();
            // Takes the main window's size at construction time; later resizing does not update
            // it.
            this.LayoutRoot.Width = Application.Current.MainWindow.RenderSize.Width;
            this.LayoutRoot.Height = Application.Current.MainWindow.RenderSize.Height;
        }

        private int maxWidth = 400;

        public void SetProgressPercentage(int value)
        {
            // Integer math, multiplying before dividing: 37 gives 37*400/100 = 148 pixels.
            imgProValue.Width = value * maxWidth / 100;
        }

        public void SetProgressTitle(string value)
        {
            tbTitle.Text = value;
        }
    }
}
