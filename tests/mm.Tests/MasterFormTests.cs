/*
 * Checks, on the shared main window from Host.Run, that the ribbon shows its five tabs in order,
 * that a typed command runs, and that a command whose ribbon item is disabled leaves the entity
 * count alone and changes the prompt label.
 */
using Xunit;

namespace mm.Tests
{
    public class MasterFormTests
    {
        [Fact]
        public void StartShowsTheRibbonAndRunsATypedCommand()
        {
            Host.Run(master =>
            {
                Assert.Equal(new DevComponents.DotNetBar.BaseItem[] { master.FileTab, master.SurveyTab, master.GroundTab, master.ModelTab, master.ViewTab }, master.Ribbon.Items);
                // MenuUpdate runs before any Enabled is read, so the asserted states are those set
                // for the fresh drawing Host.Run opened.
                master.MenuUpdate();
                Assert.True(master.FileOpen.Enabled);
                Assert.False(master.FileSaveBackgroundModel.Enabled);
                bool grid = master.Document.GridMode;
                Host.Type(master, "aidgrid");
                Assert.NotEqual(grid, master.Document.GridMode);
                // A command whose ribbon item is greyed out does not run when typed either.
                int count = master.Document.ActiveLayOut.Entities.Count;
                Assert.False(master.VisualizeDialog.Enabled);
                Host.Type(master, "VisualizeDialog");
                Assert.Equal(count, master.Document.ActiveLayOut.Entities.Count);
                Assert.Equal("Komento VisualizeDialog ei ole nyt käytettävissä. Komento:", Host.Get<System.Windows.Forms.Label>(master, "promptLabel").Text);
            });
        }
    }
}
