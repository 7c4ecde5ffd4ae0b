/*
 * Main window of the album picker. On load it publishes itself and its image control through
 * AppUtil, has the control load its list, restores AppGuidDic and opens maximized, topmost and
 * without a taskbar entry. In owner mode a local .ospa package can be chosen: its path goes to a
 * temp file, the window hides, and a timer ends the process once that file is gone. Title clicks
 * drag the window, and a timed double click switches between maximized and a centered 1000×727
 * window. The close control kills the process.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Windows.Threading;
using System.Net.Sockets;
using System.IO;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Windows.Interop;
using System.Management;
using System.Reflection;
using Microsoft.Win32;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Drabenex.Course.CoursePictureAlbum
{
    //屏蔽警告
#pragma warning disable CS0649
#pragma warning disable CS0168
#pragma warning disable CS0414

    public partial class MaterialMainWindow : Window
    {

        private bool isLocal = false;

        private bool IsCloseApplication = false;

        public MaterialMainWindow()
        {
            InitializeComponent();

            this.MouseLeftButtonDown += new MouseButtonEventHandler(MainWindow_MouseLeftButtonDown);
            this.Loaded += new RoutedEventHandler(MaterialMainWindow_Loaded);
            this.tbChooseLocal.MouseLeftButtonDown += new MouseButtonEventHandler(tbChooseLocal_MouseLeftButtonDown);
        }

        /// <summary>
        /// Only opened when Owner is "true". The chosen package is handed over to the host.
        /// </summary>
        void tbChooseLocal_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            OpenFileDialog openFileDialog1 = new OpenFileDialog();
            openFileDialog1.Multiselect = false;
            openFileDialog1.Filter = "画册模版(*.ospa)|*.ospa";
            bool? result = openFileDialog1.ShowDialog();
            if ((bool)result)
            {
                HandOverCourse(openFileDialog1.FileName);
            }
        }

        /// <summary>
        /// Writes a GUID-named temp file holding "LocalCourse|" plus the package path, then hides
        /// the window and waits for the host.
        /// </summary>
        public void HandOverCourse(string fileName)
        {
            // The Temp folder may not exist yet on first use.
            if (!Directory.Exists(AppUtil.AppoobImageTempPath))
            { Directory.CreateDirectory(AppUtil.AppoobImageTempPath); }

            // A fresh GUID name keeps each hand-over file apart from any other file in Temp.
            string temppath = AppUtil.AppoobImageTempPath + Guid.NewGuid().ToString();
            using (StreamWriter sw = File.CreateText(temppath))
            {
                sw.Write("LocalCourse|" + fileName);
            }

            Application.Current.MainWindow.Hide();
            HideMe(temppath);
        }

        /// <summary>
        /// Kills the process as soon as the hand-over file no longer exists. new TimeSpan(300) is
        /// 300 ticks, or 30 microseconds, so the check runs on almost every dispatcher pass. Once
        /// started, the timer is kept alive by the dispatcher even though no field holds it.
        /// </summary>
        private void HideMe(string temppath)
        {
            DispatcherTimer timer = new DispatcherTimer();
            timer.Tick += (sender, e) =>
            {
                if (File.Exists(temppath) == false)
                {
                    Process.GetCurrentProcess().Kill();
                }
            };
            timer.Interval = new TimeSpan(300);
            timer.Start();
        }

        private void MaterialMainWindow_Loaded(object sender, RoutedEventArgs e)
        {
            // Owner mode is on when cms/owner reads "true" in any letter case.
            if (AppUtil.Owner.ToLower() == "true")
            {
                this.tbChooseLocal.Visibility = System.Windows.Visibility.Visible;
            }

            // Both AppUtil assignments must come before InitWebListData, which reaches the control
            // through AppUtil.MeterialImageWebControl.
            AppUtil.MaterialMainWindow = this;
            AppUtil.MeterialImageWebControl = this.imageWebControl;
            InitWebListData();
            AppUtil.LoadGuidDic();
            Application.Current.MainWindow.WindowStartupLocation = WindowStartupLocation.CenterScreen;
            Application.Current.MainWindow.Topmost = true;
            ShowInTaskbar = false;
            // Toggles the window state, so from the normal state this opens the window maximized.
            Max_MouseLeftButtonDown(null, null);
        }

        private void MainWindow_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // DragMove is valid only while the left button is held; otherwise it throws
            // InvalidOperationException.
            if (e.LeftButton == MouseButtonState.Pressed)
            {
                this.DragMove();
            }
        }

        private void InitWebListData()
        {
            AppUtil.MeterialImageWebControl.InitWebListData();
        }

        private void Image_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Kill ends the process at once, so no Closing or Exit handlers run.
            System.Diagnostics.Process.GetCurrentProcess().Kill();
        }

        /// <summary>
        /// A missing key returns null from the JToken indexer, so ToString then throws
        /// NullReferenceException.
        /// </summary>
        private MeterialImageTypeInfo ConvertToMeterialImageTypeInfo(JToken item)
        {
            MeterialImageTypeInfo mediatype = new MeterialImageTypeInfo()
            {
                Id = item["id"].ToString(),
                Name = item["name"].ToString(),
                Module = item["module"].ToString(),
                Code = item["code"].ToString()
            };

            return mediatype;

        }

        #region 窗体代码  最小化，最大化，关闭

        //最小化
        private void Mini_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            Application.Current.MainWindow.WindowState = System.Windows.WindowState.Minimized;
        }

        //最大化
        private void Max_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (Application.Current.MainWindow.WindowState == System.Windows.WindowState.Maximized)
            {
                try
                {
                    // The offsets are taken from the maximized size before the state changes;
                    // 1920×1080 gives Left 460 and Top 176.5, centering the 1000×727 window.
                    double screenLeft = (Application.Current.MainWindow.ActualWidth - 1000) / 2;
                    double screenTop = (Application.Current.MainWindow.ActualHeight - 727) / 2;
                    Application.Current.MainWindow.WindowState = System.Windows.WindowState.Normal;
                    Application.Current.MainWindow.Width = 1000;
                    Application.Current.MainWindow.Height = 727;
                    Application.Current.MainWindow.Left = screenLeft;
                    Application.Current.MainWindow.Top = screenTop;
                }
                catch (Exception ex)
                {

                }
                // bdMaxfanhui shows while maximized and bdMax while normal.
                bdMaxfanhui.Visibility = System.Windows.Visibility.Hidden;
                bdMax.Visibility = System.Windows.Visibility.Visible;
            }
            else
            {
                Application.Current.MainWindow.WindowState = System.Windows.WindowState.Maximized;
                bdMaxfanhui.Visibility = System.Windows.Visibility.Visible;
                bdMax.Visibility = System.Windows.Visibility.Hidden;
            }

            // SetWpWidth runs last, after the new size has been stored in AppUtil.
            AppUtil.AppWidth = Application.Current.MainWindow.Width;
            AppUtil.AppHeight = Application.Current.MainWindow.Height;
            imageWebControl.SetWpWidth();
        }

        //关闭
        private void Close_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            System.Diagnostics.Process.GetCurrentProcess().Kill();
        }

        /// <summary>
        /// Holds the first click of a possible double click for StackPanel_MouseLeftButtonDown;
        /// being static, it is shared by all instances.
        /// </summary>
        static DateTime? _lastClickTime = null;
        private const int MaxClickInterval = 400;

        private void OnMouseButtonDoubleClickTitleGird(object o, MouseButtonEventArgs e)
        {
            Max_MouseLeftButtonDown(null, null);
        }

        #endregion

        /// <summary>
        /// Clicks at 0 and 300 ms toggle the size and clear the stamp, so a third click starts a
        /// new pair. Clicks at 0 and 450 ms do not toggle, and 450 becomes the new first click.
        /// </summary>
        private void StackPanel_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (_lastClickTime != null)
            {
                if ((DateTime.Now.Subtract((DateTime)_lastClickTime).TotalMilliseconds <= MaxClickInterval))
                {
                    Max_MouseLeftButtonDown(null, null);
                    _lastClickTime = null;
                    return;
                }
            }
            _lastClickTime = DateTime.Now;
        }
    }
}
