/*
 * Fixes the library edition, read through Version, to EndUser at compile time.
 */
using System;

namespace TeldaLor.PcLink.Config
{
    enum PcLinkLibVer { EndUser = 0, Engineer = 1 }

    class PcLinkLibSetting
    {
        public const PcLinkLibVer Version = PcLinkLibVer.EndUser;
    }
}
