/*
 * Checks two Excavate classes against files in a TempDir folder. Computer reads its first-run flag
 * and version from Conf/Configure.ini, and HaoieLog.Log appends to Log/Log.log. Each test writes
 * the files it needs before building the class, and then reads the same files back.
 */
using System;
using Excavate;
using Xunit;

namespace Tests
{
    public class ComputerTests
    {
        [Fact]
        public void FirstRunIsReadAndClearedInConfigureIni()
        {
            using (var dir = new TempDir())
            {
                // TheFirstRun has spaces around its equals sign and still reads as true. The Skin
                // section lets the test show that ClearFirstRun keeps the other keys.
                dir.Write("Conf/Configure.ini", "[Skin]\r\nSName=SkinDefault\r\n[Configure]\r\nTheFirstRun = True\r\nVersion=1.0.0.1\r\n");
                var com = new Computer();
                Assert.True(com.IsFirstRun());

                com.ClearFirstRun();

                Assert.False(com.IsFirstRun());
                Assert.Equal("1.0.0.1", com.GetSyvoNiaVersion());
                Assert.Contains("SName=SkinDefault", dir.Read("Conf/Configure.ini"));
            }
        }

        [Fact]
        public void FirstRunMissingOrEmptyThrows()
        {
            using (var dir = new TempDir())
            {
                var com = new Computer();
                // A missing Configure.ini and an empty TheFirstRun value must both raise
                // FormatException rather than read as false.
                Assert.Throws<FormatException>(() => com.IsFirstRun());
                dir.Write("Conf/Configure.ini", "[Configure]\r\nTheFirstRun=\r\n");
                Assert.Throws<FormatException>(() => com.IsFirstRun());
            }
        }
    }

    public class LogTests
    {
        [Fact]
        public void WriteLogAppendsDatedLines()
        {
            using (var dir = new TempDir())
            {
                System.IO.Directory.Delete(System.IO.Path.Combine(dir.Path, "Log")); // a fresh install has no Log folder
                var log = new HaoieLog.Log();
                log.WriteLog("first");
                log.WriteLog((object)42);

                var lines = dir.Read("Log/Log.log").Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
                Assert.Equal(2, lines.Length);
                // Each line is a bracketed stamp, then ||, then the message. The object overload
                // writes 42 as its text.
                Assert.Matches(@"^\[.+\]\|\|first$", lines[0]);
                Assert.EndsWith("||42", lines[1]);
            }
        }
    }
}
