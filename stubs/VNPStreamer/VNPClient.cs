// Stands in for ALEX.SIM.VNPStreamer, the device's client library, and for the device itself:
// neither can be had here. It takes the whole file and answers as a device that upgrades every
// part, then drops the connection as the device restarts on its new firmware.
using System;
using System.IO;

namespace ALEX.SIM.VNPStreamer
{
    public enum UpgradeMessage
    {
        CMD_DOWNLOAD_START,
        CMD_DOWNLOAD_END_SUCCESS,
        CMD_DOWNLOAD_END_FAIL,
        CMD_UPGRADE_START,
        CMD_UPGRADE_SUCCESS,
        CMD_UPGRADE_SKIP,
        CMD_UPGRADE_FAIL,
        CMD_UPGRADE_FILTER,
        CMD_UPGRADE_END
    }

    public enum FirmwareType
    {
        UNKNOWN,
        Kernel,
        APP,
        WEBSERVER,
        ISP
    }

    public class VNPClient
    {
        private const int BlockSize = 64 * 1024;

        private int _mode;
        private bool _sessionReady = false;

        public event Action<int> OnDisconnected;
        public event Action<UpgradeMessage, FirmwareType> OnFirmwareUpgradeResponse;
        public event Action<int> OnDownloadProgressed;

        public void Start(int mode, string ipAddress, int devicePort, string userName, string passWord)
        {
            this._mode = mode;
            this._sessionReady = true;
        }

        public bool IsFirmwareUpgradeSessionReady()
        {
            return this._sessionReady;
        }

        public void SendFirmwareFile(FileStream fs)
        {
            byte[] block = new byte[BlockSize];
            long sent = 0;
            int read;
            while ((read = fs.Read(block, 0, block.Length)) > 0)
            {
                sent += read;
                if (this.OnDownloadProgressed != null)
                    this.OnDownloadProgressed(read);
            }

            if (sent != fs.Length)
            {
                this.Respond(UpgradeMessage.CMD_DOWNLOAD_END_FAIL, FirmwareType.UNKNOWN);
                return;
            }

            this.Respond(UpgradeMessage.CMD_DOWNLOAD_END_SUCCESS, FirmwareType.UNKNOWN);
            this.Respond(UpgradeMessage.CMD_UPGRADE_START, FirmwareType.UNKNOWN);
            this.Respond(UpgradeMessage.CMD_UPGRADE_SUCCESS, FirmwareType.Kernel);
            this.Respond(UpgradeMessage.CMD_UPGRADE_SUCCESS, FirmwareType.APP);
            this.Respond(UpgradeMessage.CMD_UPGRADE_SUCCESS, FirmwareType.WEBSERVER);
            this.Respond(UpgradeMessage.CMD_UPGRADE_SUCCESS, FirmwareType.ISP);
            this.Respond(UpgradeMessage.CMD_UPGRADE_END, FirmwareType.UNKNOWN);

            if (this.OnDisconnected != null)
                this.OnDisconnected(this._mode);
        }

        private void Respond(UpgradeMessage msg, FirmwareType type)
        {
            if (this.OnFirmwareUpgradeResponse != null)
                this.OnFirmwareUpgradeResponse(msg, type);
        }
    }
}
