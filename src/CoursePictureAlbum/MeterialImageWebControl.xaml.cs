using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Newtonsoft.Json;
using Drabenex.Course.WPF.CoursePictureAlbum;

namespace Drabenex.Course.CoursePictureAlbum
{
    /// <summary>
    /// Shows the online templates as tiles and hands the clicked one over to the host,
    /// downloading its package first when it is not already in the Entity folder.
    /// </summary>
    public partial class MeterialImageWebControl : UserControl
    {
        public MeterialImageWebControl()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Asks the template server for the list without blocking the window. The answer comes
        /// back on the UI thread; when the list cannot be had, that is shown in its place.
        /// </summary>
        public void InitWebListData()
        {
            WebClient client = AppUtil.CreateWebClient();
            client.Encoding = Encoding.UTF8;
            client.DownloadStringCompleted += (sender, e) =>
            {
                wp.Children.Clear();
                if (e.Error != null)
                {
                    wp.Children.Add(new TextBlock() { Text = "无法获取模版列表", Margin = new Thickness(10) });
                    return;
                }

                foreach (TempletInfo templet in JsonConvert.DeserializeObject<List<TempletInfo>>(e.Result))
                {
                    wp.Children.Add(CreateTile(templet));
                }
            };
            client.DownloadStringAsync(new Uri("http://" + AppUtil.AppRemoteServe + "/PictureAlbum/TempletList"));
        }

        /// <summary>
        /// Fits the panel to the window width, less the vertical scroll bar.
        /// </summary>
        public void SetWpWidth()
        {
            wp.Width = AppUtil.AppWidth - SystemParameters.VerticalScrollBarWidth;
        }

        private FrameworkElement CreateTile(TempletInfo templet)
        {
            StackPanel tile = new StackPanel() { Width = 180, Margin = new Thickness(10), Background = Brushes.Transparent, Cursor = Cursors.Hand };
            tile.Children.Add(new Image() { Height = 135, Source = new BitmapImage(new Uri("http://" + AppUtil.PicUrl + templet.SuoluetuUrl)) });
            tile.Children.Add(new TextBlock() { Text = templet.Name, HorizontalAlignment = HorizontalAlignment.Center });
            tile.MouseLeftButtonDown += (sender, e) => ChooseTemplet(templet);
            return tile;
        }

        /// <summary>
        /// Uses the package saved for this template's Id when its file is still there. Otherwise
        /// the package is downloaded under a new GUID, with a BusyIndicator over the control, and
        /// the GUID is recorded in AppGuidDic.
        /// </summary>
        private void ChooseTemplet(TempletInfo templet)
        {
            string guid;
            if (AppUtil.AppGuidDic.TryGetValue(templet.Id, out guid)
                && File.Exists(AppUtil.AppoobImageEntityFolderPath + guid + ".ospa"))
            {
                AppUtil.MaterialMainWindow.HandOverCourse(AppUtil.AppoobImageEntityFolderPath + guid + ".ospa");
                return;
            }

            if (!Directory.Exists(AppUtil.AppoobImageEntityFolderPath))
            { Directory.CreateDirectory(AppUtil.AppoobImageEntityFolderPath); }

            guid = Guid.NewGuid().ToString();
            string path = AppUtil.AppoobImageEntityFolderPath + guid + ".ospa";

            // A transparent background lets the indicator take the clicks meant for the tiles under it.
            BusyIndicator busyIndicator = new BusyIndicator() { Background = Brushes.Transparent };
            busyIndicator.SetProgressTitle(templet.Name);
            LayoutRoot.Children.Add(busyIndicator);

            WebClient client = AppUtil.CreateWebClient();
            client.DownloadProgressChanged += (sender, e) => busyIndicator.SetProgressPercentage(e.ProgressPercentage);
            client.DownloadFileCompleted += (sender, e) =>
            {
                LayoutRoot.Children.Remove(busyIndicator);
                // A failed download leaves the list as it was, so the tile can be clicked again.
                if (e.Error != null)
                {
                    return;
                }

                AppUtil.AppGuidDic[templet.Id] = guid;
                AppUtil.SaveGuidDic();
                AppUtil.MaterialMainWindow.HandOverCourse(path);
            };
            client.DownloadFileAsync(new Uri("http://" + AppUtil.PicUrl + templet.EntityUrl), path);
        }
    }
}
