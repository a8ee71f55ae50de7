using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdPrimaries;

namespace mm
{
    /// <summary>
    /// Commands of the model ribbon. ElevationColoring colours a selected point cloud by height or
    /// by distance from a plane or surface (PointCloudColoringDialog). Its command name is
    /// registered as non-repeating by GroundCommands.
    /// </summary>
    internal class ModelCommands : Commands
    {
        public ModelCommands(MasterForm master) : base(master)
        {
        }

        /// <summary>
        /// The dialog recolours the first selected point cloud, so the item is enabled only when
        /// the selection holds one.
        /// </summary>
        public override void MenuUpdate()
        {
            bool cloud = false;
            foreach (vdFigure figure in Master.Selection)
            {
                if (!figure.Deleted && figure is vdPointCloud)
                {
                    cloud = true;
                    break;
                }
            }
            Utility.MenuEnable(Master.ElevationColoring, Master.Idle && cloud);
        }

        public void ElevationColoring()
        {
            PointCloudColoringDialog.Execute(this);
        }
    }
}
