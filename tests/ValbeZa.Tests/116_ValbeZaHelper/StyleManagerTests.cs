using System.Drawing;
using System.IO;
using Nevron.UI.WinForm.Controls;
using ValbeZa.Helper.Gui;
using Xunit;

namespace ValbeZa.Tests.Helper
{
    public class StyleManagerTests
    {
        [Fact]
        public void FileSkinTakesListColoursFromTheGuiSkinAndIsNotLoadedTwice()
        {
            var path = Path.GetTempFileName();
            File.WriteAllText(path, "Name = Gui\n!Gui.Default = #102030, #405060, #708091\nGui._ListColBackColor = Red, Green, Blue\n");
            StyleManager.ResetSkin();

            Assert.True(StyleManager.SetSkin(new GuiSkin(path)));
            var brush = Document.SkinManager.GetSkin("Gui").Palettes["Gui"].Brushes["_ListColBackColor"];
            Assert.Equal(Color.FromArgb(0x10, 0x20, 0x30), brush.BackgroundColor1);
            Assert.Equal(Color.FromArgb(0x40, 0x50, 0x60), brush.ForegroundColor1);
            Assert.Equal(Color.FromArgb(0x70, 0x80, 0x91), brush.BackgroundColor2);
            Assert.False(StyleManager.SetSkin(new GuiSkin(path)));
        }
    }
}
