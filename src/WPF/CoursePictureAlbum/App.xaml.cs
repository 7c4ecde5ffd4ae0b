/*
 * Startup for the album tool. The first argument text, "width|height", sets the page size and
 * orientation. Skin, site addresses and proxy are then loaded through AppUtil.InitSkin before
 * MaterialMainWindow opens. Any unhandled exception on the UI thread ends the process at once.
 */
using System;
using System.Windows;
using System.Media;
using System.Windows.Controls;
using System.Windows.Markup;
using Drabenex.Course.CoursePictureAlbum;

namespace Drabenex.Course.WPF.CoursePictureAlbum
{
    /// <summary>
    /// App.xaml 的交互逻辑
    /// </summary>
    public partial class App : Application
    {
        private App()
        {
            // The handler kills the process, so no unhandled UI-thread exception ever reaches the
            // default crash dialog.
            this.DispatcherUnhandledException += new System.Windows.Threading.DispatcherUnhandledExceptionEventHandler(App_DispatcherUnhandledException);
        }

        void App_DispatcherUnhandledException(object sender, System.Windows.Threading.DispatcherUnhandledExceptionEventArgs e)
        {
            System.Diagnostics.Process.GetCurrentProcess().Kill();
        }

        protected override void OnStartup(System.Windows.StartupEventArgs e)
        {
            AppUtil.IsHorizontal = true;
            if (e.Args.Length > 0)
            {
                // Arguments are joined with spaces before splitting on '|', so ["800|", "1200"]
                // yields "800" and " 1200". Convert.ToInt32 accepts the leading space, and 800 <
                // 1200 makes IsHorizontal false. Equal sizes also give false, and text without '|'
                // throws IndexOutOfRangeException.
                string argStrings = "";
                foreach (string item in e.Args)
                {
                    argStrings += item + " ";
                }

                argStrings = argStrings.TrimEnd();
                string[] array = argStrings.Split('|');
                AppUtil.PageWidth = array[0];
                AppUtil.PageHeight = array[1];
                if (Convert.ToInt32(AppUtil.PageWidth) > Convert.ToInt32(AppUtil.PageHeight))
                {
                    AppUtil.IsHorizontal = true;
                }
                else
                {
                    AppUtil.IsHorizontal = false;
                }
                this.StartupUri = new Uri("MaterialMainWindow.xaml", System.UriKind.RelativeOrAbsolute);
            }
            else
            {
                this.StartupUri = new Uri("MaterialMainWindow.xaml", System.UriKind.RelativeOrAbsolute);
            }

            // Runs before base.OnStartup, so the brushes, URLs and proxy are set before the
            // Startup event and before the StartupUri window loads.
            AppUtil.InitSkin();

            base.OnStartup(e);
        }
    }
}
