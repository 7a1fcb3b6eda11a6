using System.Globalization;
using System.Resources;

namespace VNPFirmwareUpgrade.Resources
{
    internal class Strings
    {
        private static ResourceManager _resourceManager;
        private static CultureInfo _resourceCulture;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(_resourceManager, null))
                {
                    _resourceManager = new ResourceManager("VNPFirmwareUpgrade.Resources.Strings", typeof(Strings).Assembly);
                }
                return _resourceManager;
            }
        }

        internal static CultureInfo Culture
        {
            get
            {
                return _resourceCulture;
            }
            set
            {
                _resourceCulture = value;
            }
        }

        internal static string TXT_UPGRADE_TITLE
        {
            get
            {
                return ResourceManager.GetString("TXT_UPGRADE_TITLE", _resourceCulture);
            }
        }

        internal static string TXT_CLOSE
        {
            get
            {
                return ResourceManager.GetString("TXT_CLOSE", _resourceCulture);
            }
        }

        internal static string TXT_DEVICE_DISCONNECTED
        {
            get
            {
                return ResourceManager.GetString("TXT_DEVICE_DISCONNECTED", _resourceCulture);
            }
        }

        internal static string TXT_DOWNLOAD_START
        {
            get
            {
                return ResourceManager.GetString("TXT_DOWNLOAD_START", _resourceCulture);
            }
        }

        internal static string TXT_DOWNLOAD_SUCCESS
        {
            get
            {
                return ResourceManager.GetString("TXT_DOWNLOAD_SUCCESS", _resourceCulture);
            }
        }

        internal static string TXT_DOWNLOAD_FAIL
        {
            get
            {
                return ResourceManager.GetString("TXT_DOWNLOAD_FAIL", _resourceCulture);
            }
        }

        internal static string TXT_DOWNLOAD_END
        {
            get
            {
                return ResourceManager.GetString("TXT_DOWNLOAD_END", _resourceCulture);
            }
        }

        internal static string TXT_UPGRADE_START
        {
            get
            {
                return ResourceManager.GetString("TXT_UPGRADE_START", _resourceCulture);
            }
        }

        internal static string TXT_UPGRADE_END
        {
            get
            {
                return ResourceManager.GetString("TXT_UPGRADE_END", _resourceCulture);
            }
        }

        internal static string TXT_UPGRADE_FAIL
        {
            get
            {
                return ResourceManager.GetString("TXT_UPGRADE_FAIL", _resourceCulture);
            }
        }

        internal static string TXT_UPGRADE_KERNEL_SUCCESS
        {
            get
            {
                return ResourceManager.GetString("TXT_UPGRADE_KERNEL_SUCCESS", _resourceCulture);
            }
        }

        internal static string TXT_UPGRADE_KERNEL_SKIP
        {
            get
            {
                return ResourceManager.GetString("TXT_UPGRADE_KERNEL_SKIP", _resourceCulture);
            }
        }

        internal static string TXT_UPGRADE_KERNEL_FAIL
        {
            get
            {
                return ResourceManager.GetString("TXT_UPGRADE_KERNEL_FAIL", _resourceCulture);
            }
        }

        internal static string TXT_UPGRADE_APP_SUCCESS
        {
            get
            {
                return ResourceManager.GetString("TXT_UPGRADE_APP_SUCCESS", _resourceCulture);
            }
        }

        internal static string TXT_UPGRADE_APP_SKIP
        {
            get
            {
                return ResourceManager.GetString("TXT_UPGRADE_APP_SKIP", _resourceCulture);
            }
        }

        internal static string TXT_UPGRADE_APP_FAIL
        {
            get
            {
                return ResourceManager.GetString("TXT_UPGRADE_APP_FAIL", _resourceCulture);
            }
        }

        internal static string TXT_UPGRADE_WEB_SUCCESS
        {
            get
            {
                return ResourceManager.GetString("TXT_UPGRADE_WEB_SUCCESS", _resourceCulture);
            }
        }

        internal static string TXT_UPGRADE_WEB_SKIP
        {
            get
            {
                return ResourceManager.GetString("TXT_UPGRADE_WEB_SKIP", _resourceCulture);
            }
        }

        internal static string TXT_UPGRADE_WEB_FAIL
        {
            get
            {
                return ResourceManager.GetString("TXT_UPGRADE_WEB_FAIL", _resourceCulture);
            }
        }

        internal static string TXT_UPGRADE_ISP_START
        {
            get
            {
                return ResourceManager.GetString("TXT_UPGRADE_ISP_START", _resourceCulture);
            }
        }

        internal static string TXT_UPGRADE_ISP_SUCCESS
        {
            get
            {
                return ResourceManager.GetString("TXT_UPGRADE_ISP_SUCCESS", _resourceCulture);
            }
        }

        internal static string TXT_UPGRADE_ISP_SKIP
        {
            get
            {
                return ResourceManager.GetString("TXT_UPGRADE_ISP_SKIP", _resourceCulture);
            }
        }

        internal static string TXT_UPGRADE_ISP_FAIL
        {
            get
            {
                return ResourceManager.GetString("TXT_UPGRADE_ISP_FAIL", _resourceCulture);
            }
        }
    }
}
