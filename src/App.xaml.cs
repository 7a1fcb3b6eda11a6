/*
 * Starts a Silverlight application whose whole screen is one button captioned from the resource
 * strings. Clicking it asks the user for a file. If a file is chosen, an UpgradeStatePage is
 * opened with the file's read stream and the device's address, port, user, password and model, all
 * taken from the host page's init parameters.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace VNPFirmwareUpgrade
{
    public partial class App : Application
    {
        public App()
        {
            this.Startup += this.Application_Startup;

            InitializeComponent();
        }

        private void Application_Startup(object sender, StartupEventArgs e)
        {
            Button btnUpgrade = new Button();
            btnUpgrade.Content = VNPFirmwareUpgrade.Resources.Strings.TXT_UPGRADE_TITLE;
            btnUpgrade.Click += this.btnUpgrade_Click;
            this.RootVisual = btnUpgrade;
        }

        private void btnUpgrade_Click(object sender, RoutedEventArgs e)
        {
            // Silverlight opens a local file only through a dialog that a user's click starts.
            OpenFileDialog dialog = new OpenFileDialog();
            if (dialog.ShowDialog() == true)
            {
                IDictionary<string, string> initParams = this.Host.InitParams;
                // Each of the five keys must be present in the init parameters, since the indexer
                // throws for a missing key, and "port" must hold an integer or int.Parse throws.
                UpgradeStatePage upgradeStatePage = new UpgradeStatePage(dialog.File.OpenRead(), initParams["ip"], int.Parse(initParams["port"]),
                    initParams["user"], initParams["password"], initParams["model"]);
                upgradeStatePage.Show();
            }
        }
    }
}
