/*
 * Declares a byte-backed enum selecting a registry hive and an error code for settings operations,
 * where None (0) means no error.
 */
using System;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Resources;

namespace BelvaNor.SoldeNix
{
    [Serializable]
    public enum HKEY : byte
    {
        HKCU = 0,
        HKCC = 1,
        HKCR = 2,
        HKLM = 3
    }

    public enum SettingsErrorType
    {
        None = 0,
        FileNotFound = 1,
        ReadException = 2,
        WriteException = 3,
        WriteCannotCreateDir = 4
    }
}
