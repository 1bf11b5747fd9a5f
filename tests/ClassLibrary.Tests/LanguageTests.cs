/*
 * Checks the language settings and the captions read from a language's ini file. Pub holds the
 * current language as static state, so each test that changes it restores id 0 and the Label
 * option before ending. A temporary language file overrides some captions, and anything it lacks
 * falls back to the captions built into the code.
 */
using System.IO;
using System.Windows.Forms;
using VELLAVO.Class;
using Xunit;
using tcmdname = VELLAVO.Class.QuanotraLs2Dll.tcmdname;

namespace ClassLibrary.Tests
{
    public class LanguageTests
    {
        [Fact]
        public void LanguagesNameTheCurrentLanguageFiles()
        {
            Assert.Equal("简体中文", Pub.language1.IndexOf(0).Caption);
            Pub.CurrentlyLanguageId = 0;
            Assert.Equal(0, Pub.CurrentlyLanguageId);
            // The language file path depends on the option: Label and PLU each have their own
            // file.
            Assert.EndsWith("Chinese_Label.ini", Pub.CurrentlyLanguage);
            Pub.SetLanguageOption(LanguageOption.loPLU);
            Assert.EndsWith("Chinese_PLU.ini", Pub.CurrentlyLanguage);
            Pub.SetLanguageOption(LanguageOption.loLabel);

            Pub.CurrentlyLanguageId = 3;
            try
            {
                Assert.Equal(3, Pub.CurrentlyLanguageId);
                // Language 3 has no file, so CurrentlyLanguage is empty.
                Assert.Equal("", Pub.CurrentlyLanguage);
            }
            finally
            {
                // Pub is static and shared with the other tests, so the default language is put
                // back even when an assertion fails.
                Pub.CurrentlyLanguageId = 0;
            }
        }

        // The language file's captions replace the code's; a caption it lacks keeps the code's.
        [Fact]
        public void CaptionsComeFromTheLanguageFile()
        {
            string file = Pub.language1.IndexOf(0).LanguageLabel;
            // Each section feeds one list; key 0 under SystemStringDefines is the caption looked
            // up as "OK".
            File.WriteAllText(file, "[ErrDefines]\n1=Busy\n[TaskItems]\n1=Articles\n[barcodeitems]\n3=Article code\n"
                + "[SystemflagItems]\n5=Print zero price,Ja,Nein\n[Elements]\n1=Barcodes\n[Element]\n1001=Barcode one\n"
                + "[SystemStringDefines]\n0=Done\n[ControlBar]\nnewbtn.Text=New\n");
            try
            {
                // Setting the option reloads the file just written, so the captions below come
                // from it.
                Pub.SetLanguageOption(LanguageOption.loLabel);
                Assert.Equal("Done", Pub.systemstringdefine1.IndexOf("OK"));
                Assert.Equal("New", Pub.systemstringdefine1.IndexOf("newbtn.Text", "ControlBar"));
                Assert.Equal("失败", Pub.systemstringdefine1.IndexOf("Fail"));
                Assert.Equal("Busy", new ErrDefines().IndexOf(1));
                Assert.Equal("程序下载失败", new ErrDefines().IndexOf(5));
                Assert.Equal("Articles", new TaskItems().IndexOf(tcmdname.downPlu).Caption);
                Assert.Equal("Article code", new barcodeitems()[3].Caption);
                // A flag line gives the caption first and then the display choices, all
                // comma-separated.
                SystemflagItem flag = new SystemflagItems().Find(f => f.Id == 5);
                Assert.Equal("Print zero price", flag.Caption);
                Assert.Equal(new[] { "Ja", "Nein" }, flag.Displays);

                Element element = new Element();
                element.LoadLanguage();
                // Elements names groups and Element names single items; item 2001 is absent from
                // the file, so it keeps the built-in "Weight".
                Assert.Equal("Barcodes", element.IndexOfItems(1001).Caption);
                Assert.Equal("Barcode one", element.IndexOf(1001).Caption);
                Assert.Equal("Weight", element.IndexOf(2001).Caption);
            }
            finally
            {
                File.Delete(file);
                // Reloading after the delete brings the built-in captions back for later tests.
                Pub.SetLanguageOption(LanguageOption.loLabel);
            }
        }

        [Fact]
        public void IniFilesReadWriteAndList()
        {
            string file = Path.GetTempFileName();
            File.WriteAllText(file, "; comment=1\n[One]\na = 1\n\n[Two]\nb=2\n");
            inifiles ini = new inifiles(file);
            // Sections and keys match regardless of case, spaces around "=" are dropped, and lines
            // starting with ";" are skipped.
            Assert.Equal("1", ini.IniReadValue("one", "A", "x"));
            Assert.Equal("x", ini.IniReadValue("One", "b", "x"));
            Assert.Equal("x", ini.IniReadValue("Three", "a", "x"));
            // A missing key, section or file returns the given default.
            Assert.Equal("x", new inifiles(file + ".missing").IniReadValue("One", "a", "x"));

            // Writes replace a value in place, add a new key to the end of its section and add a
            // new section at the end of the file; GetSects lists sections in file order.
            ini.IniWriteValue("One", "a", "10");
            ini.IniWriteValue("One", "c", "3");
            ini.IniWriteValue("Three", "d", "4");
            Assert.Equal(new[] { "One", "Two", "Three" }, ini.GetSects());
            Assert.Equal(new[] { "a", "c" }, ini.GetIdents("One"));
            Assert.Equal("10", ini.IniReadValue("One", "a", ""));
            Assert.Equal("4", ini.IniReadValue("Three", "d", ""));
            Assert.Equal("2", ini.IniReadValue("Two", "b", ""));
        }

        [Fact]
        public void ErrorCaptionsByNumber()
        {
            Assert.Equal("打印机机盖打开", new ErrDefines().IndexOf(27));
            // An error number with no caption gives an empty string.
            Assert.Equal("", new ErrDefines().IndexOf(999));
        }
    }
}
