/*
 * Runs a firmware upgrade dialog. When it loads, it starts a VNPClient session, and a worker
 * thread polls every second until that session is ready, then sends the firmware file stream.
 * Client callbacks feed a progress bar and a list of localized status lines. Every UI change goes
 * through Dispatcher.BeginInvoke, because these callbacks and the sender thread may run off the UI
 * thread. The Close button stays disabled until the upgrade-end message; clicking it unhooks the
 * handlers, disposes the stream and closes the window.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using ALEX.SIM.VNPStreamer;
using System.IO;
using System.Threading;

namespace VNPFirmwareUpgrade
{
    public partial class UpgradeStatePage : ChildWindow
    {
        private FileStream _fs;
        private string _ipAddress;
        private int _devicePort;
        private string _userName;
        private string _passWord;
        private VNPClient _VNPClient;
        /// <summary>
        /// Running byte total for the download phase, updated only inside dispatched delegates so
        /// it is never changed by two threads.
        /// </summary>
        private int _currentDownloadSize = 0;

        private String _model = "";
        /// <summary>
        /// Percent added to the bar for each kernel, app or webserver result. With the default of
        /// 25, three results take the bar from 0 to 75; with 16 they reach 48, before the upgrade
        /// end sets it to 100.
        /// </summary>
        private int _progressIncrement = 25;

        public UpgradeStatePage(FileStream fs, string ipAddress, int devicePort, string userName, string passWord, string model)
        {
            InitializeComponent();

            // Marking the right click handled keeps Silverlight's default context menu from
            // opening over the dialog.
            MouseRightButtonDown += (sender, e) => e.Handled = true;

            _fs = fs; _ipAddress = ipAddress; _devicePort = devicePort; _userName = userName; _passWord = passWord;
            _model = model;

            // Contains is a substring test, so any model name that includes one of these digit
            // groups gets the smaller step.
            if (_model.Contains("7000") || _model.Contains("7080") || _model.Contains("6000") || _model.Contains("6080"))
            {
                _progressIncrement = 16;
            }
        }

        /// <summary>
        /// DisplayMessage does the marshalling, so the client may call this from any thread.
        /// </summary>
        private void OnFirmwareUpgradeResponse(UpgradeMessage msg, FirmwareType type)
        {
            DisplayMessage(msg, type);
        }

        private void OnDisconnected(int mode)
        {
            Dispatcher.BeginInvoke(delegate()
            {
                MessageBox.Show(VNPFirmwareUpgrade.Resources.Strings.TXT_DEVICE_DISCONNECTED);
            });
        }

        /// <summary>
        /// downloadSize is a chunk size, not a running total; it is added to _currentDownloadSize.
        /// </summary>
        private void OnDownloadProgressed(int downloadSize)
        {
            Dispatcher.BeginInvoke(delegate()
            {
                _currentDownloadSize += downloadSize;
                // Example: for a 2,000,000-byte file, chunks of 500,000 and 500,000 give a total
                // of 1,000,000, and 1,000,000 / 2,000,000 * 100 = 50.
                progressBar.Value = (double)_currentDownloadSize / _fs.Length * 100;
            });
        }

        private void ChildWindow_Loaded(object sender, RoutedEventArgs e)
        {
            this.Title = VNPFirmwareUpgrade.Resources.Strings.TXT_UPGRADE_TITLE;
            this.btnOK.Content = VNPFirmwareUpgrade.Resources.Strings.TXT_CLOSE;

            // The host's culture init parameter picks smaller fonts for zh-CN.
            if (Application.Current.Host.InitParams["culture"].Equals("zh-CN"))
            {
                lbxResult.FontSize = 12;
                btnOK.FontSize = 12;
            }

            this._VNPClient = new VNPClient();
            this._VNPClient.OnDisconnected += OnDisconnected;
            this._VNPClient.OnFirmwareUpgradeResponse += OnFirmwareUpgradeResponse;
            this._VNPClient.OnDownloadProgressed += OnDownloadProgressed;
            // The handlers are attached before Start so that no early event is missed.
            this._VNPClient.Start(8, _ipAddress, _devicePort, _userName, _passWord);

            // Polling and sending on a separate thread keeps the dialog responsive during the
            // blocking Sleep and the file send.
            Thread thread = new Thread(FirmwareUpgradeHandler);
            thread.Start();

            // Re-enabled only by the CMD_UPGRADE_END branch of TranslateResponseCode.
            this.btnOK.IsEnabled = false;
        }

        private void FirmwareUpgradeHandler()
        {

            // There is no timeout; the loop ends only when the client reports the session ready.
            while (true)
            {
                if (this._VNPClient.IsFirmwareUpgradeSessionReady() == true)
                    break;

                Thread.Sleep(1000);
            }

            // The start line is queued before the send begins, so it appears ahead of any progress
            // or result lines.
            DisplayMessage(UpgradeMessage.CMD_DOWNLOAD_START, FirmwareType.UNKNOWN);
            this._VNPClient.SendFirmwareFile(_fs);
        }

        private void DisplayMessage(UpgradeMessage msg, FirmwareType type)
        {
            // The whole body runs on the UI thread, because TranslateResponseCode also changes
            // progressBar and btnOK as side effects.
            Dispatcher.BeginInvoke(delegate()
            {
                string message = this.TranslateResponseCode(msg, type);
                // Filter codes, invalid codes and suppressed ISP results give empty text, so no
                // line is added, but the last item is still reselected.
                if (message.Length > 0)
                    this.lbxResult.Items.Add(message);

                this.lbxResult.SelectedIndex = this.lbxResult.Items.Count - 1;
                // Scrolling is needed only once the list holds more than one line.
                if (this.lbxResult.Items.Count > 1)
                {
                    var lastItem = lbxResult.Items[lbxResult.Items.Count - 1];
                    lbxResult.UpdateLayout();
                    lbxResult.ScrollIntoView(lastItem);
                }
            });
        }

        /// <summary>
        /// Returns the localized line for a client code, or an empty string. It also moves the
        /// progress bar, so it must run on the UI thread.
        /// </summary>
        private string TranslateResponseCode(UpgradeMessage msg, FirmwareType type)
        {
            string text = "";

            switch (msg)
            {
                case UpgradeMessage.CMD_DOWNLOAD_START:
                    text = VNPFirmwareUpgrade.Resources.Strings.TXT_DOWNLOAD_START;
                    break;
                case UpgradeMessage.CMD_DOWNLOAD_END_SUCCESS:
                    text = VNPFirmwareUpgrade.Resources.Strings.TXT_DOWNLOAD_SUCCESS + Environment.NewLine + VNPFirmwareUpgrade.Resources.Strings.TXT_DOWNLOAD_END;
                    break;
                case UpgradeMessage.CMD_DOWNLOAD_END_FAIL:
                    text = VNPFirmwareUpgrade.Resources.Strings.TXT_DOWNLOAD_FAIL + Environment.NewLine + VNPFirmwareUpgrade.Resources.Strings.TXT_DOWNLOAD_END;
                    break;
                case UpgradeMessage.CMD_UPGRADE_START:
                    // Switches the bar from the download percentage to the upgrade phase, starting
                    // at 0.
                    this.progressBar.Value = 0;
                    text = VNPFirmwareUpgrade.Resources.Strings.TXT_UPGRADE_START;
                    break;
                case UpgradeMessage.CMD_UPGRADE_END:
                    this.btnOK.IsEnabled = true;
                    this.progressBar.Value = 100;
                    text = VNPFirmwareUpgrade.Resources.Strings.TXT_UPGRADE_END;
                    break;
                case UpgradeMessage.CMD_UPGRADE_SUCCESS:
                    if (type == FirmwareType.Kernel)
                    {
                        this.progressBar.Value += _progressIncrement;
                        text = VNPFirmwareUpgrade.Resources.Strings.TXT_UPGRADE_KERNEL_SUCCESS;
                    }
                    else if (type == FirmwareType.APP)
                    {
                        this.progressBar.Value += _progressIncrement;
                        text = VNPFirmwareUpgrade.Resources.Strings.TXT_UPGRADE_APP_SUCCESS;
                    }
                    else if (type == FirmwareType.WEBSERVER)
                    {
                        this.progressBar.Value += _progressIncrement;
                        // Reaching a webserver result also announces the ISP step that follows it.
                        text = VNPFirmwareUpgrade.Resources.Strings.TXT_UPGRADE_WEB_SUCCESS + Environment.NewLine +VNPFirmwareUpgrade.Resources.Strings.TXT_UPGRADE_ISP_START;
                    }
                    else
                    {
                        // Any type other than Kernel, APP or WEBSERVER falls here. For the listed
                        // exact model names no ISP line is shown. This is an exact match, unlike
                        // the substring test in the constructor.
                        if(!(_model.Equals("SPE-1600R") || _model.Equals("SPE-400") || _model.Equals("SPE-100") || _model.Equals("SNB-1000") || _model.Equals("SND-1010")))
                            text = VNPFirmwareUpgrade.Resources.Strings.TXT_UPGRADE_ISP_SUCCESS;
                    }
                    break;
                case UpgradeMessage.CMD_UPGRADE_SKIP:
                    if (type == FirmwareType.Kernel)
                    {
                        this.progressBar.Value += _progressIncrement;
                        text = VNPFirmwareUpgrade.Resources.Strings.TXT_UPGRADE_KERNEL_SKIP;
                    }
                    else if (type == FirmwareType.APP)
                    {
                        this.progressBar.Value += _progressIncrement;
                        text = VNPFirmwareUpgrade.Resources.Strings.TXT_UPGRADE_APP_SKIP;
                    }
                    else if (type == FirmwareType.WEBSERVER)
                    {
                        this.progressBar.Value += _progressIncrement;
                        text = VNPFirmwareUpgrade.Resources.Strings.TXT_UPGRADE_WEB_SKIP + Environment.NewLine + VNPFirmwareUpgrade.Resources.Strings.TXT_UPGRADE_ISP_START;
                    }
                    else
                    {
                        if (!(_model.Equals("SPE-1600R") || _model.Equals("SPE-400") || _model.Equals("SPE-100") || _model.Equals("SNB-1000") || _model.Equals("SND-1010")))
                            text = VNPFirmwareUpgrade.Resources.Strings.TXT_UPGRADE_ISP_SKIP;
                    }
                    break;
                case UpgradeMessage.CMD_UPGRADE_FAIL:
                    if (type == FirmwareType.Kernel)
                    {
                        this.progressBar.Value += _progressIncrement;
                        text = VNPFirmwareUpgrade.Resources.Strings.TXT_UPGRADE_KERNEL_FAIL;
                    }
                    else if (type == FirmwareType.APP)
                    {
                        this.progressBar.Value += _progressIncrement;
                        text = VNPFirmwareUpgrade.Resources.Strings.TXT_UPGRADE_APP_FAIL;
                    }
                    else if (type == FirmwareType.WEBSERVER)
                    {
                        this.progressBar.Value += _progressIncrement;
                        text = VNPFirmwareUpgrade.Resources.Strings.TXT_UPGRADE_WEB_FAIL + Environment.NewLine + VNPFirmwareUpgrade.Resources.Strings.TXT_UPGRADE_ISP_START;
                    }
                    else if (type == FirmwareType.UNKNOWN)
                    {
                        // An UNKNOWN failure ends the whole run: it reports the failure and the
                        // download end, without adding progress.
                        text = VNPFirmwareUpgrade.Resources.Strings.TXT_UPGRADE_FAIL + Environment.NewLine + VNPFirmwareUpgrade.Resources.Strings.TXT_DOWNLOAD_END;
                    }
                    else
                    {
                        if (!(_model.Equals("SPE-1600R") || _model.Equals("SPE-400") || _model.Equals("SPE-100") || _model.Equals("SNB-1000") || _model.Equals("SND-1010")))
                            text = VNPFirmwareUpgrade.Resources.Strings.TXT_UPGRADE_ISP_FAIL;
                    }
                    break;
                case UpgradeMessage.CMD_UPGRADE_FILTER:
					// Sets the bar rather than adding to it. If the type's numeric value is 40,
					// the result is 50 + 20 = 70.
					this.progressBar.Value = 50 + ((int) type / 2.0);
                    break;

                default:
                    // Unexpected codes are only logged; the returned text stays empty.
                    System.Diagnostics.Debug.WriteLine("INVALID RESCODE = {0} : {1}", msg, type);
                    break;
            }
            return text;
        }

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            // Close is enabled only after the upgrade's end, so the send no longer reads the file.
            this._VNPClient.OnDisconnected -= OnDisconnected;
            this._VNPClient.OnFirmwareUpgradeResponse -= OnFirmwareUpgradeResponse;
            this._VNPClient.OnDownloadProgressed -= OnDownloadProgressed;
            // The handlers are removed first, so no late progress callback reads _fs.Length after
            // the stream is disposed, which would throw ObjectDisposedException.
            this._fs.Dispose();
            this.Close();
        }

        private void progressBar_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // The cast truncates, so 48.7 shows as "48%"; this runs on every bar change, including
            // resets to 0.
            this.Title = VNPFirmwareUpgrade.Resources.Strings.TXT_UPGRADE_TITLE + " - " + (int)e.NewValue + "%";
        }
    }
}
