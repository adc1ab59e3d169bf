/*
 * Builds the about dialog on top of the borderless base form. Once the base and designer layouts
 * exist, it sets the title and formats the main window's version and update time into localized
 * resource templates.
 */
using System;
using System.Data;
using System.Resources;
using System.Text;
using System.Windows.Forms;
using MINENEX.Tools.NetParamsModify.IWindows;
namespace MINENEX.Tools.NetParamsModify.Dialogs
{
    public partial class FrmAbout : FrmBase
    {
        ResourceManager rm =new System.Resources.ResourceManager(typeof(FrmAbout));
        public FrmAbout(IMainWindow _mainWindow)
        {
            InitializeComponent();
            this.Title = rm.GetString("String1"); 

            this.label_version.Text = string.Format(rm.GetString("String2"), _mainWindow.Version);
            this.label_time.Text = string.Format(rm.GetString("String3"), _mainWindow.UpdateTime);
        }
    }
}
