namespace GW_VisioAddin
{
  public partial class VisioAddInLib
  {
    /// <summary>
    /// Adds the add-in's command bar to Visio with the one button that opens the graph dialog.
    /// </summary>
    private void AddToolBar()
    {
      myCommBar = visCommBars.Add("GW_VisioAddin", missing, missing, true);
      myFirstCommBtn = (Microsoft.Office.Core.CommandBarButton)myCommBar.Controls.Add(
        Microsoft.Office.Core.MsoControlType.msoControlButton, missing, missing, missing, true);
      myFirstCommBtn.Caption = "Graph";
      myCommBar.Visible = true;
    }
  }
}
