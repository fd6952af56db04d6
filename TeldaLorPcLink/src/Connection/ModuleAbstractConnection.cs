using System;
using TeldaLor.PcLink.Meter;

namespace TeldaLor.PcLink.Connection
{
    internal delegate void InterruptInCB(Byte[] data);

    public struct MacInfo
    {
        public string macAds;

        public string deviceName;
    }

    /// <summary>
    /// The Module Setting Command.
    /// </summary>
    public enum ModuleSettingEnum : byte
    {
        BTDeviceName,

        APPBundleSeedID,

        APPBundleID,

        APPProtocol,

        LinkBackVisibility,

        BaudRate,

        Linkback_Times,

        Link_Back_Loop_Setting,

        Lose_Link_Linkback_Times
    }

    /// <summary>
    /// The Module Linkback Times Enum.
    /// </summary>
    public enum Linkback_Times_Enum : byte
    {
        Disable = 0,

        Default = 12
    }

    /// <summary>
    /// The Module Link back Loop setting Enum.
    /// </summary>
    public enum Link_Back_Loop_Setting_Enum : byte
    {
        Disable = 0,

        Enable = 255
    }

    /// <summary>
    /// The Module Lose Link back Loop setting Enum.
    /// </summary>
    public enum Lose_Link_Linkback_Times_Enum : byte
    {
        Disable = 0,

        Default = 255
    }
}
