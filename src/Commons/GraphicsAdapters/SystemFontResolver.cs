/*
 * Supplies font files to PDFsharp. Install sets Windows fonts on native Windows and registers this
 * resolver everywhere else. PDFsharp then asks ResolveTypeface for a family and style; the
 * resolver runs fc-match, caches the answer per family and style (misses included), and returns
 * the font file's path as the face name. PDFsharp later hands that name to GetFont, which reads
 * the file once and caches its bytes.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using PdfSharp.Fonts;

namespace magazyn.Commons.GraphicsAdapters
{
    /// <summary>
    /// Czcionki dla PDFsharp 6 (wydanie bez GDI+), który sam nie szuka czcionek systemowych.
    /// Pod Windows korzysta z czcionek Windows; gdzie indziej (Mono) plik czcionki wskazuje
    /// fontconfig (fc-match), który podstawia czcionkę zastępczą, gdy danej rodziny nie ma.
    /// </summary>
    public class SystemFontResolver : IFontResolver
    {
        /// <summary>
        /// Static, so concurrent Install calls on any thread check and set GlobalFontSettings one
        /// at a time.
        /// </summary>
        private static readonly object s_lock = new object();
        private readonly Dictionary<string, FontResolverInfo> m_typefaces = new Dictionary<string, FontResolverInfo>();
        private readonly Dictionary<string, byte[]> m_fonts = new Dictionary<string, byte[]>();

        /// <summary>
        /// Ustawia źródło czcionek PDFsharp, o ile jeszcze żadnego nie ustawiono.
        /// </summary>
        public static void Install()
        {
            lock (s_lock)
            {
                if (GlobalFontSettings.FontResolver != null)
                    return;
                // The Mono runtime also reports Win32NT on Windows, so the Mono.Runtime type check
                // sends Mono to this resolver instead of to Windows fonts.
                if (Environment.OSVersion.Platform == PlatformID.Win32NT && Type.GetType("Mono.Runtime") == null)
                    GlobalFontSettings.UseWindowsFontsUnderWindows = true;
                else
                    GlobalFontSettings.FontResolver = new SystemFontResolver();
            }
        }

        public FontResolverInfo ResolveTypeface(string familyName, bool isBold, bool isItalic)
        {
            // Cache key for one family and style, e.g. "Arial|bi" for bold italic and "Arial|" for
            // regular.
            string key = familyName + (isBold ? "|b" : "|") + (isItalic ? "i" : "");
            lock (m_typefaces)
            {
                FontResolverInfo info;
                if (m_typefaces.TryGetValue(key, out info))
                    return info;

                // For bold italic Arial this gives "Arial:weight=bold:slant=italic".
                string pattern = familyName + ":weight=" + (isBold ? "bold" : "regular") + ":slant=" + (isItalic ? "italic" : "roman");
                string output = RunFcMatch(pattern);
                info = null;
                if (!string.IsNullOrEmpty(output))
                {
                    // Wynik: plik|waga|nachylenie; brakujący krój jest symulowany.
                    string[] parts = output.Split('|');
                    string file = parts[0];
                    int weight, slant;
                    // Fontconfig puts bold at weight 200 and upright text at slant 0, so these
                    // flags tell what the matched file already has.
                    bool fileBold = parts.Length > 1 && int.TryParse(parts[1], out weight) && weight >= 200;
                    bool fileItalic = parts.Length > 2 && int.TryParse(parts[2], out slant) && slant > 0;
                    if (File.Exists(file))
                        info = new FontResolverInfo(file, isBold && !fileBold, isItalic && !fileItalic);
                }
                // A null result is cached as well, so a family that fc-match cannot resolve is not
                // looked up again.
                m_typefaces[key] = info;
                return info;
            }
        }

        public byte[] GetFont(string faceName)
        {
            lock (m_fonts)
            {
                byte[] data;
                if (!m_fonts.TryGetValue(faceName, out data))
                {
                    // faceName is the file path set in ResolveTypeface; reading throws if the file
                    // has since gone.
                    data = File.ReadAllBytes(faceName);
                    m_fonts[faceName] = data;
                }
                return data;
            }
        }

        private static string RunFcMatch(string pattern)
        {
            try
            {
                // Double quotes are removed from the pattern so it stays within its quoted
                // argument; -f asks for file, weight and slant separated by '|'.
                ProcessStartInfo psi = new ProcessStartInfo("fc-match", "-f \"%{file}|%{weight}|%{slant}\" \"" + pattern.Replace("\"", "") + "\"");
                psi.UseShellExecute = false;
                psi.RedirectStandardOutput = true;
                psi.CreateNoWindow = true;
                using (Process process = Process.Start(psi))
                {
                    // Output is read to the end before waiting, so the child cannot block on a
                    // full pipe; the 5-second wait comes after all output is read.
                    string output = process.StandardOutput.ReadToEnd();
                    process.WaitForExit(5000);
                    return output.Trim();
                }
            }
            catch (Exception ex)
            {
                Trace.TraceWarning("SystemFontResolver: fc-match niedostępny: " + ex.Message);
                // Null here makes ResolveTypeface cache a miss and return null.
                return null;
            }
        }
    }
}
