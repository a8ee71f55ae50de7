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
                Assert.Same(master.FileTab, master.Ribbon.SelectedRibbonTabItem);
                master.MenuUpdate();
                Assert.True(master.FileOpen.Enabled);
                Assert.False(master.FileSaveBackgroundModel.Enabled);
                bool grid = master.Document.GridMode;
                Host.Type(master, "aidgrid");
                Assert.NotEqual(grid, master.Document.GridMode);
            });
        }
    }
}
