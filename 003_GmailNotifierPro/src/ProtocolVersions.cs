// The .NET Framework versions found installed (AppHelpers.GetInstalledDotNetVersions).
using System;

[Flags]
public enum ProtocolVersions
{
    None = 0,
    Version20 = 1,
    Version30 = 2,
    Version35 = 4,
    Version40 = 8,
    Version45 = 16,
    Version46 = 32
}
