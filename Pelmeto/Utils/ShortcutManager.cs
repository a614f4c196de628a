/*
 * Builds a Windows shortcut (.lnk) file in memory, byte by byte, without any shell API.
 * CreateShortcut decides the link flags from its inputs, writes the fixed header, takes the
 * LinkInfo block from LinkInfo, and writes the string section with ZapiszTekst. Only when the
 * whole byte array is complete does it write the file. SciezkaWzgledna supplies the optional
 * relative path, and its result (null or not) controls both a flag bit and whether that string is
 * written.
 */
using System;
using System.IO;
using System.Text;

namespace Pelmeto.Utils
{
    /// <summary>
    /// Skróty Windows (.lnk, format MS-SHLLINK)
    /// </summary>
    public static class ShortcutManager
    {
        #region Stałe formatu
        /// <summary>
        /// These bit values are ORed into the LinkFlags field, and each set bit promises a matching
        /// block or string later in the file, so flags and written data must stay in step.
        /// </summary>
        private const uint HasLinkInfo = 0x02, HasName = 0x04, HasRelativePath = 0x08, HasWorkingDir = 0x10, HasArguments = 0x20, IsUnicode = 0x80;
        private static readonly byte[] LinkClsid = { 0x01, 0x14, 0x02, 0x00, 0x00, 0x00, 0x00, 0x00, 0xC0, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x46 };
        #endregion

        /// <summary>
        /// Zapisuje skrót uruchamiający program z parametrami
        /// </summary>
        /// <param name="plikSkrotu">Ścieżka pliku .lnk</param>
        /// <param name="program">Ścieżka programu</param>
        /// <param name="argumenty">Parametry uruchomienia</param>
        public static void CreateShortcut(string plikSkrotu, string program, string argumenty)
        {
            string cel = Path.GetFullPath(program);
            string katalogCelu = Path.GetDirectoryName(cel) ?? string.Empty;
            string katalogSkrotu = Path.GetDirectoryName(Path.GetFullPath(plikSkrotu)) ?? string.Empty;
            string wzgledna = SciezkaWzgledna(katalogSkrotu, cel);
            // A null or blank argument string becomes empty, which then leaves HasArguments unset
            // and skips writing the arguments string.
            string args = (argumenty ?? string.Empty).Trim();
            string opis = Path.GetFileNameWithoutExtension(cel);

            // HasName and HasWorkingDir are always set because the description and the target
            // directory are always written below.
            uint flagi = HasLinkInfo | HasName | HasWorkingDir | IsUnicode;
            if (wzgledna != null) flagi |= HasRelativePath;
            if (args.Length > 0) flagi |= HasArguments;

            var fi = new FileInfo(cel);
            using (var ms = new MemoryStream())
            using (var w = new BinaryWriter(ms))
            {
                // ShellLinkHeader
                w.Write(0x4C);
                w.Write(LinkClsid);
                w.Write(flagi);
                // Only the low 16 bits of the target's attributes are kept; a missing target gets
                // the fixed value 0x20, and its times and size are written as zero.
                w.Write(fi.Exists ? (uint)fi.Attributes & 0xFFFF : 0x20u);
                w.Write(fi.Exists ? fi.CreationTimeUtc.ToFileTimeUtc() : 0L);
                w.Write(fi.Exists ? fi.LastAccessTimeUtc.ToFileTimeUtc() : 0L);
                w.Write(fi.Exists ? fi.LastWriteTimeUtc.ToFileTimeUtc() : 0L);
                // The size field is 32-bit, so a larger file is clamped to uint.MaxValue.
                w.Write(fi.Exists ? (uint)Math.Min(fi.Length, uint.MaxValue) : 0u);
                w.Write(0);                 // IconIndex
                w.Write(1);                 // ShowCommand = SW_SHOWNORMAL
                // HotKey followed by three zero reserved fields (2, 4 and 4 bytes), bringing the
                // header writes to 0x4C bytes in total.
                w.Write((ushort)0);         // HotKey
                w.Write((ushort)0);
                w.Write(0);
                w.Write(0);
                // LinkInfo
                w.Write(LinkInfo(cel));
                // StringData
                ZapiszTekst(w, opis);
                // The strings must follow the flag order: name, relative path, working directory,
                // then arguments.
                if (wzgledna != null) ZapiszTekst(w, wzgledna);
                ZapiszTekst(w, katalogCelu);
                if (args.Length > 0) ZapiszTekst(w, args);
                // TerminalBlock
                w.Write(0);
                w.Flush();
                // Building the bytes in a MemoryStream means an existing shortcut is overwritten
                // only once the full content is ready.
                File.WriteAllBytes(plikSkrotu, ms.ToArray());
            }
        }

        /// <summary>
        /// LinkInfo: VolumeID (dysk stały) i LocalBasePath w ANSI i Unicode
        /// </summary>
        private static byte[] LinkInfo(string cel)
        {
            byte[] etykieta = { 0 };
            byte[] volumeId = new byte[16 + etykieta.Length];
            BitConverter.GetBytes(volumeId.Length).CopyTo(volumeId, 0);
            BitConverter.GetBytes(3).CopyTo(volumeId, 4);        // DRIVE_FIXED
            BitConverter.GetBytes(0).CopyTo(volumeId, 8);        // numer seryjny
            BitConverter.GetBytes(0x10).CopyTo(volumeId, 12);    // VolumeLabelOffset
            etykieta.CopyTo(volumeId, 16);

            // The byte length of the ANSI path depends on the system code page; the offsets below
            // are computed from the actual arrays, so they stay consistent either way.
            byte[] sciezkaAnsi = Encoding.Default.GetBytes(cel + "\0");
            byte[] sufiksAnsi = { 0 };
            byte[] sciezkaUni = Encoding.Unicode.GetBytes(cel + "\0");
            byte[] sufiksUni = { 0, 0 };

            // The 0x24 header holds nine 32-bit fields, counting the two Unicode offsets. Example
            // for "C:\a.exe": volume at 36 (17 bytes), ANSI path at 53 (9 bytes), suffix at 62,
            // Unicode path at 63 (18 bytes), Unicode suffix at 81, total size 83.
            const int naglowek = 0x24;
            int offVolume = naglowek;
            int offSciezka = offVolume + volumeId.Length;
            int offSufiks = offSciezka + sciezkaAnsi.Length;
            int offSciezkaUni = offSufiks + sufiksAnsi.Length;
            int offSufiksUni = offSciezkaUni + sciezkaUni.Length;
            int rozmiar = offSufiksUni + sufiksUni.Length;

            using (var ms = new MemoryStream())
            using (var w = new BinaryWriter(ms))
            {
                w.Write(rozmiar);
                w.Write(naglowek);
                w.Write(1);                 // VolumeIDAndLocalBasePath
                w.Write(offVolume);
                w.Write(offSciezka);
                w.Write(0);                 // CommonNetworkRelativeLinkOffset
                w.Write(offSufiks);
                w.Write(offSciezkaUni);
                w.Write(offSufiksUni);
                w.Write(volumeId);
                w.Write(sciezkaAnsi);
                w.Write(sufiksAnsi);
                w.Write(sciezkaUni);
                w.Write(sufiksUni);
                w.Flush();
                return ms.ToArray();
            }
        }

        private static void ZapiszTekst(BinaryWriter w, string tekst)
        {
            // The count is in UTF-16 code units, which matches string.Length; no terminator is
            // written.
            w.Write((ushort)tekst.Length);
            w.Write(Encoding.Unicode.GetBytes(tekst));
        }

        /// <summary>
        /// Ścieżka celu względem katalogu skrótu (null, gdy na innym dysku)
        /// </summary>
        private static string SciezkaWzgledna(string katalogSkrotu, string cel)
        {
            char sep = Path.DirectorySeparatorChar;
            // The trailing separator makes Uri treat the folder as a directory, so the relative
            // path does not lose its last segment.
            string k = katalogSkrotu.TrimEnd(sep) + sep;
            if (Path.GetPathRoot(k) != Path.GetPathRoot(cel)) return null;
            Uri wzgledny = new Uri(k).MakeRelativeUri(new Uri(cel));
            // Uri escapes spaces as %20, so the result is unescaped and its slashes turned back
            // into the platform separator.
            string s = Uri.UnescapeDataString(wzgledny.ToString()).Replace('/', sep);
            // Example: a shortcut folder "C:\Users\x\Desktop" and a target "C:\Prog\a.exe" give
            // "..\..\..\Prog\a.exe"; a target inside the folder gets a ".\" prefix.
            if (!s.StartsWith(@"..")) s = @"." + sep + s;
            return s;
        }
    }
}
