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
