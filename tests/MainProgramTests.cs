/*
 * Checks that Conf.ReadConfiguration fills its properties from Conf/Configure.ini and
 * Conf/Recommended.ini. It also checks that keys left empty, or absent with no Recommended.ini at
 * all, keep the property defaults.
 */
using CyreZa;
using Xunit;

namespace Tests
{
    public class ConfTests
    {
        [Fact]
        public void ReadConfigurationGivesTheValuesOfBothIniFiles()
        {
            using (var dir = new TempDir())
            {
                // The doubles are joined from literals, so they are written with the current
                // culture's decimal separator. ReadConfiguration must parse them back to the same
                // values.
                dir.Write("Conf/Configure.ini", "[Skin]\r\nSName=SkinBlueGreen\r\n[Configure]\r\nHome=http://127.0.0.1/home\r\nTheFirstRun=true\r\n"
                    + "WindowState=True\r\nWindowWidth=800\r\nSyvoniaKernelMode=9\r\nEscSyvoniaPluralityTag=False\r\nJunctionCenterHyaline=" + 0.5 + "\r\n");
                dir.Write("Conf/Recommended.ini", "[RConfigure]\r\nBackground=R_2.jpg\r\nOpacity=" + 0.25 + "\r\n[RecordSearch]\r\nRSRecordSearchEngine=3\r\n");
                var con = new Conf();
                con.ReadConfiguration();

                // SkinUrl comes from SName in the Skin section, and the other values come from the
                // Configure, RConfigure and RecordSearch sections.
                Assert.Equal("SkinBlueGreen", con.SkinUrl);
                Assert.Equal("http://127.0.0.1/home", con.Home);
                Assert.True(con.TheFirstRun);
                Assert.True(con.WindowState);
                Assert.Equal(800, con.WindowWidth);
                Assert.Equal(9, con.SyvoniaKernelMode);
                Assert.False(con.EscSyvoniaPluralityTag);
                Assert.Equal(0.5, con.JunctionCenterHyaline);
                Assert.Equal("R_2.jpg", con.Background);
                Assert.Equal(0.25, con.Opacity);
                Assert.Equal(3, con.RSRecordSearchEngine);
            }
        }

        [Fact]
        public void EmptyOrMissingKeysKeepTheDefaults()
        {
            using (var dir = new TempDir())
            {
                // Only Configure.ini exists here, with empty values. The defaults expected are
                // SkinDefault, 1024, false, and 1 and 1.0 for the Recommended.ini keys.
                dir.Write("Conf/Configure.ini", "[Skin]\r\nSName=\r\n[Configure]\r\nWindowWidth=\r\nTheFirstRun=\r\n");
                var con = new Conf();
                con.ReadConfiguration();

                Assert.Equal("SkinDefault", con.SkinUrl);
                Assert.Equal(1024, con.WindowWidth);
                Assert.False(con.TheFirstRun);
                Assert.Equal(1, con.RSRecordSearchEngine);
                Assert.Equal(1.0, con.Opacity);
            }
        }
    }
}
