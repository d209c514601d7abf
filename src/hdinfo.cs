/*
 * Queries WMI for the serial number of disk index 0 and returns the first non-null value, trimmed.
 * It returns an empty string when no drive matches or none reports a serial.
 */
using System.Management;

namespace 扫码
{
    /// <summary>
    /// 本机硬盘信息，经 WMI 读取
    /// </summary>
    public class hdinfo
    {
        public string GetHardDiskID()
        {
            using (ManagementObjectSearcher searcher = new ManagementObjectSearcher("SELECT SerialNumber FROM Win32_DiskDrive WHERE Index = 0"))
            {
                foreach (ManagementObject disk in searcher.Get())
                {
                    if (disk["SerialNumber"] != null)
                    {
                        return disk["SerialNumber"].ToString().Trim();
                    }
                }
            }
            return "";
        }
    }
}
