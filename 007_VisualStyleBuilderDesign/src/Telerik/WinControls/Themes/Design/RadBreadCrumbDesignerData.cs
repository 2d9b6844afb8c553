/*
 * Gives the Visual Style Builder one preview entry for RadBreadCrumb: a 200 by 32 control with
 * three items, paired with the root element of a second control that holds one item.
 */
using Telerik.WinControls.UI;

namespace Telerik.WinControls.Themes.Design
{
    public class RadBreadCrumbDesignerData : RadControlDesignTimeData
    {
        public override ControlStyleBuilderInfoList GetThemeDesignedControls(System.Windows.Forms.Control previewSurface)
        {
            ControlStyleBuilderInfoList infoList = new ControlStyleBuilderInfoList();

            RadBreadCrumb previewMenu = new RadBreadCrumb();
            previewMenu.Size = new System.Drawing.Size(200, 32);
            // Each insertion selects the new item and deselects the one before it, so after these
            // three calls only "Third" has CrumbSelected set.
            previewMenu.Items.Add(new RadBreadCrumbItem("Root Item"));
            previewMenu.Items.Add(new RadBreadCrumbItem("NextItem"));
            previewMenu.Items.Add(new RadBreadCrumbItem("Third"));
            RadBreadCrumb Elements = new RadBreadCrumb();
            Elements.Items.Add(new RadBreadCrumbItem("Root Item"));            
            ControlStyleBuilderInfo info = new ControlStyleBuilderInfo(
                (RadControl)previewMenu, 
                (Telerik.WinControls.RadElement)Elements.RootElement);
            infoList.Add(info);
            
            return infoList;
        }    
    }
}
