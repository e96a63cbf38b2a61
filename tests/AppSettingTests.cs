using System.IO;
using System.Windows.Forms;
using Xunit;
using static ObviVo.Tests.Editor;

namespace ObviVo.Tests
{
    public class AppSettingTests
    {
        [Fact]
        public void J4_AddAnAppSettingAfterAnEmptyKeyIsShownAgain()
        {
            using (var editor = new Editor(Config(CompactString, Compact, "Debug=0"), null))
            {
                var boxes = editor.Press("btnAppSettingsServiceAdd", Fill("tbKey=", "tbValue=5"), Fill("tbKey=Timeout", "tbValue=5"));

                Assert.Equal(new[] { "Add appSetting", "Add appSetting" }, boxes);
                Assert.Equal(new[] { "Debug=0", "Timeout=5" }, editor.Rows("dgvAppSettingsService"));
            }
        }
    }
}
