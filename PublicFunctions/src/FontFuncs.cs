/*
 * Checks whether the fonts the application needs are installed and installs missing ones from a
 * "Fonts" folder next to the executable. Check_Fonts compares a fixed table of main family names
 * against the installed font collection and fills a list of files to install, returning a status
 * code with a message. Install_Fonts takes that list and copies each existing file into the
 * shell's Fonts special folder. Fonts_Items carries one font name with its file path, and
 * BradetoFonts ties a main family to all files that must be installed with it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.Runtime.InteropServices;
using LorveVik;
using System.Drawing.Text;
using System.Drawing;


namespace PublicFunctions
{
    public class FontFuncs
    {
        /// <summary>
        /// Returns 0 on error or missing folder, 1 when nothing needs installing, and 2 when
        /// lstFontsForInstall holds fonts to install; RefMessage carries the text shown to the
        /// user.
        /// </summary>
        public static Int32 Check_Fonts(ref string RefMessage, ref List<Fonts_Items> lstFontsForInstall)
        {
            try
            {
                RefMessage = "";
                // Both ref outputs are reset first, so a caller never sees results from an earlier
                // call.
                lstFontsForInstall = new List<Fonts_Items>();

                string fonts_dir = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Fonts");
                if (!Directory.Exists(fonts_dir))
                {
                    RefMessage = "فولدر مخصوص فونت ها در کنار برنامه وجود ندارد.";
                    return 0;
                }
                string[] myFonts = Directory.GetFiles(fonts_dir);
                // An empty Fonts folder returns 1 right away, so nothing is checked or reported as
                // missing.
                if (myFonts == null || myFonts.Length == 0)
                    return 1;


                InstalledFontCollection Fonts = new InstalledFontCollection();
                if (Fonts == null || Fonts.Families == null)
                {
                    RefMessage = "دریافت لیست فونت های نصب شده بر روی سیستم با خطا مواجه شد.";
                    return 0;
                }


                // Each entry's MainFontName is the family that is looked up; FontItems lists the
                // file names (without ".ttf") installed when that family is missing.
                List<BradetoFonts> lstFonts = new List<BradetoFonts>();
                lstFonts.Add(new BradetoFonts() { MainFontName = "7-Segment", FontItems = new List<string>() { "7-Segment" } });
                lstFonts.Add(new BradetoFonts() { MainFontName = "B Kamran", FontItems = new List<string>() { "B Kamran", "B Kamran_Bold" } });
                lstFonts.Add(new BradetoFonts() { MainFontName = "B Kamran Outline", FontItems = new List<string>() { "B Kamran Outline", "B Kamran_Bold" } });
                lstFonts.Add(new BradetoFonts() { MainFontName = "B Nazanin", FontItems = new List<string>() { "B Nazanin", "B Nazanin_Bold" } });
                lstFonts.Add(new BradetoFonts() { MainFontName = "B Yekan", FontItems = new List<string>() { "B Yekan" } });
                lstFonts.Add(new BradetoFonts() { MainFontName = "Dana", FontItems = new List<string>() { "Dana", "Dana_Bold" } });
                lstFonts.Add(new BradetoFonts() { MainFontName = "Dana Medium", FontItems = new List<string>() { "Dana Medium", "Dana_Bold" } });
                lstFonts.Add(new BradetoFonts() { MainFontName = "Dana-FaNum", FontItems = new List<string>() { "Dana-FaNum", "Dana_Bold" } });
                lstFonts.Add(new BradetoFonts() { MainFontName = "Dana-FaNum Medium", FontItems = new List<string>() { "Dana-FaNum Medium", "Dana_Bold" } });
                lstFonts.Add(new BradetoFonts() { MainFontName = "IDAutomationHC39M", FontItems = new List<string>() { "IDAutomationHC39M" } });
                lstFonts.Add(new BradetoFonts() { MainFontName = "IRANSans", FontItems = new List<string>() { "IRANSans", "IRANSans_Bold", "IRANSans(FaNum)_Bold" } });
                lstFonts.Add(new BradetoFonts() { MainFontName = "IRANSans(FaNum)", FontItems = new List<string>() { "IRANSans(FaNum)", "IRANSans_Bold", "IRANSans(FaNum)_Bold" } });
                lstFonts.Add(new BradetoFonts() { MainFontName = "IRANSans(FaNum) Medium", FontItems = new List<string>() { "IRANSans(FaNum) Medium", "IRANSans_Bold", "IRANSans(FaNum)_Bold" } });
                lstFonts.Add(new BradetoFonts() { MainFontName = "IRYekan", FontItems = new List<string>() { "IRYekan", "IRYekan_Bold" } });
                lstFonts.Add(new BradetoFonts() { MainFontName = "IRANYekanFN", FontItems = new List<string>() { "IRANYekanFN", "IRANYekanFN_Bold" } });
                lstFonts.Add(new BradetoFonts() { MainFontName = "IRANYekanFN Medium", FontItems = new List<string>() { "IRANYekanFN Medium", "IRANYekanFN_Bold" } });


                bool b = false;
                foreach (BradetoFonts item in lstFonts)
                {
                    b = false;
                    try
                    {
                        // The FontFamily constructor throws when the family is not installed; the
                        // empty catch leaves b false, so that font counts as missing.
                        FontFamily myFont = new FontFamily(item.MainFontName);
                        if (Fonts.Families.Contains(myFont))
                            b = true;
                    }
                    catch {}

                    if (!b)
                    {
                        foreach (string item2 in item.FontItems)
                        {
                            Fonts_Items Fitm = new Fonts_Items() { FontName = item2, FilePath = Path.Combine(fonts_dir, item2 + ".ttf") };
                            // Files shared by several entries are added once. Example: if "Dana"
                            // and "Dana Medium" are both missing, "Dana_Bold" appears only once in
                            // the list.
                            if (!lstFontsForInstall.Any(f => f.FontName == Fitm.FontName))
                                lstFontsForInstall.Add(Fitm);
                        }
                    }
                }
                if (lstFontsForInstall.Count > 0)
                {
                    RefMessage = "تعداد " + lstFontsForInstall.Count.ToString() + " فونت موردنیاز نرم افزار بر روی سیستم شما نصب نیست.\r\nنصب فونت ها شروع شود؟";
                    return 2;
                }
            }
            catch (Exception ex)
            {
                RefMessage = "خطا : " + ex.Message;
                return 0;
            }
            return 1;
        }

        public static string Install_Fonts(List<Fonts_Items> lstFonts)
        {
            string retVal = "";
            try
            {
                // Creates the shell COM object through its CLSID and casts it to IShellDispatch;
                // copying into its Fonts namespace is what installs a font.
                var objShell = (Shell32.IShellDispatch)Activator.CreateInstance(Marshal.GetTypeFromCLSID(new Guid("13709620-C279-11CE-A49E-444553540000")));
                Shell32.Folder objFolder;
                objFolder = objShell.NameSpace((object)Shell32.ShellSpecialFolderConstants.ssfFONTS);
                foreach (Fonts_Items item in lstFonts)
                {
                    try
                    {
                        FileInfo fi = new FileInfo(item.FilePath);
                        if (fi.Exists)
                        {
                            // CopyHere is given the source path; files that do not exist are not
                            // copied and are reported in the result instead.
                            objFolder.CopyHere(item.FilePath, System.Type.Missing);
                        }
                        else
                        {
                            Application_Log.Write_To_LogFile("Font file not exist.", "FontName:" + item.FontName, "FilePath:" + item.FilePath, "0", "");
                            // Returns the names of fonts that could not be installed, each
                            // followed by " - ", e.g. "Dana - IRYekan - "; an empty string means
                            // every file was handed to the shell.
                            retVal += item.FontName + " - ";
                        }
                    }
                    catch (Exception ex)
                    {
                        Application_Log.Write_To_LogFile(ex.Message, "Error in Install_Fonts. Path:" + item.FontName, ex.StackTrace, "0", "");
                        retVal += item.FontName + " - ";
                    }
                }

            }
            catch (Exception ex)
            {
                Application_Log.Write_To_LogFile(ex.Message, "Error in Install_Fonts.", ex.StackTrace, "0", "");
                // "-1" is appended when the shell object or Fonts folder could not be obtained, so
                // the result may also hold names collected before the failure.
                retVal += "-1";
            }
            return retVal;
        }
    }

    /// <summary>
    /// One font to install: the name used for de-duplication and the full path of its .ttf file
    /// under the Fonts folder.
    /// </summary>
    public class Fonts_Items
    {
        public string FilePath { get; set; }
        public string FontName { get; set; }
    }

    /// <summary>
    /// One required font family: MainFontName is checked against installed families, and FontItems
    /// names every file to install when it is missing.
    /// </summary>
    public class BradetoFonts
    {
        public string MainFontName { get; set; }
        public List<string> FontItems { get; set; }
    }
}
